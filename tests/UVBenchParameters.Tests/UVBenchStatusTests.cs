/*
 * Tests the one plug-in that LoadPlugins finds in the UVBenchParameters assembly: it enters itself
 * in the host's parameter list under "BenchStatus", accepts a null context, and as ICreateAble
 * clones to itself while creating new instances of its type.
 */
using System.Collections.Generic;
using System.Linq;

using BenchHost;
using CommandInterfaces;
using ParamObj;
using UVBenchParameters;
using Xunit;

namespace UVBenchParameters.Tests
{
    public class UVBenchStatusTests
    {
        [Fact]
        public void LoadedPluginRegistersItselfAsBenchStatus()
        {
            HostContext context = new HostContext();
            // Single() throws unless exactly one plug-in class is found.
            IPlugInInitializeInterface plugin = Program.LoadPlugins(typeof(UVBenchBase).Assembly).Single();
            plugin.InitializeBeforeSystemRunning(context);
            Assert.Same(plugin, ((Dictionary<string, object>)context.AppParameterList)["BenchStatus"]);
        }

        [Fact]
        public void NullContextRegistersNothingAndCreateAbleGivesSelfOrNew()
        {
            IPlugInInitializeInterface plugin = Program.LoadPlugins(typeof(UVBenchBase).Assembly).Single();
            plugin.InitializeBeforeSystemRunning(null);
            ICreateAble status = (ICreateAble)plugin;
            // Clone returns this same instance rather than a copy.
            Assert.Same(status, status.Clone());
            object created = status.CreateNewObject();
            Assert.NotSame(status, created);
            Assert.IsType(plugin.GetType(), created);
        }
    }
}
