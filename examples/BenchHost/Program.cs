/*
 * Runs a console host that loads the plug-in classes found in the assembly holding UVBenchBase and
 * drives them through their four lifecycle calls with a HostContext, whose parameter list they may
 * fill. Between start-up and shutdown it lists the plug-ins and the parameter list, then sets
 * values on a UVBenchBase and prints its change events, its clone and its reported parameters.
 * Every lifecycle phase runs over all plug-ins before the next phase starts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using CommandInterfaces;
using NorleriaUtilities;
using UVBenchParameters;

namespace BenchHost
{
    /// <summary>
    /// Stands in for the loading application's context: its parameter list
    /// </summary>
    public class HostContext : IAppContext
    {
        /// <summary>
        /// The one dictionary that plug-ins and the host share; AppParameterList hands it out as
        /// object, so readers must cast it back to Dictionary&lt;string, object&gt;.
        /// </summary>
        private Dictionary<string, object> m_AppParameterList = new Dictionary<string, object>();

        /// <summary>
        /// the application's parameter list
        /// </summary>
        public Object AppParameterList
        {
            get { return m_AppParameterList; }
        }
    }

    /// <summary>
    /// Does the loading application's part: loads the plug-ins of UVBenchParameters and runs their lifecycle,
    /// then shows a UVBenchBase in use
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Creates each class of the assembly that is marked [NorleriaPlugin] and implements IPlugInInitializeInterface
        /// </summary>
        public static List<IPlugInInitializeInterface> LoadPlugins(Assembly assembly)
        {
            // IsDefined with inherit false accepts only classes that carry [NorleriaPlugin]
            // themselves. Activator.CreateInstance needs a public parameterless constructor and
            // throws without one.
            return assembly.GetTypes()
                .Where(t => t.IsDefined(typeof(NorleriaPluginAttribute), false) && typeof(IPlugInInitializeInterface).IsAssignableFrom(t))
                .Select(t => (IPlugInInitializeInterface)Activator.CreateInstance(t))
                .ToList();
        }

        public static void Main()
        {
            HostContext context = new HostContext();
            List<IPlugInInitializeInterface> plugins = LoadPlugins(typeof(UVBenchBase).Assembly);
            plugins.ForEach(p => p.InitializeBeforeSystemRunning(context));
            plugins.ForEach(p => p.InitializeAfterSystemRunning(context));
            Console.WriteLine("Plug-ins: " + string.Join(", ", plugins.Select(p => p.GetType().Name)));
            // The cast relies on HostContext keeping a Dictionary<string, object>; by now the
            // initialize calls have had their chance to add entries, such as the "BenchStatus"
            // entry the tests expect.
            foreach (KeyValuePair<string, object> param in (Dictionary<string, object>)context.AppParameterList)
            {
                Console.WriteLine("Parameter list: " + param.Key + " = " + param.Value.GetType().FullName);
            }

            UVBenchBase bench = new UVBenchBase();
            // The handler reads ChangeInfo when it fires, so each printed line shows the name set
            // by the change that just closed.
            bench.Changed += (sender, e) => Console.WriteLine("  change heard, ChangeInfo \"" + bench.ChangeInfo + "\"");
            Console.WriteLine("Setting parameters:");
            bench.IntegrationTime = 12.5;
            bench.Bandwidth = 2.0;
            // 3 differs from a new bench's 0, so this change is heard and the handler prints
            // "LastError"; the other setters print an empty ChangeInfo.
            bench.LastError = 3;
            // 5 lies below the lower limit of 10, so the line printed below shows 10 .. 800.
            bench.StartWavelength = 5.0;
            bench.StopWavelength = 800.0;
            bench.MeasurementWavelengths = new List<double> { 260.0, 280.0 };
            bench.ErrState = ErrorConditions.LowSignal | ErrorConditions.Saturation;
            Console.WriteLine("Scan range: " + bench.StartWavelength + " .. " + bench.StopWavelength + " nm (start 5 nm clamped)");

            UVBenchBase clone = (UVBenchBase)bench.Clone();
            Console.WriteLine("Clone: integration time " + clone.IntegrationTime + ", bandwidth " + clone.Bandwidth + ", last error " + clone.LastError
                + ", wavelengths " + string.Join("/", clone.MeasurementWavelengths) + ", error state " + clone.ErrState);

            Console.WriteLine("Report parameters:");
            // GetReportParamName returns null one past the last reported name, which ends the
            // loop; it re-reads the properties through reflection on each call.
            for (int i = 0; bench.GetReportParamName(i) != null; i++)
            {
                Console.WriteLine("  " + bench.GetReportParamName(i) + ": \"" + bench.GetReportParamDescription(i) + "\", config \""
                    + bench.GetReportParamConfigDescription(i) + "\", format " + bench.GetReportParamFormat(i));
            }

            plugins.ForEach(p => p.ShutDownWhileSystemRunning(context));
            plugins.ForEach(p => p.ShutDownAfterSystemStopped(context));
        }
    }
}
