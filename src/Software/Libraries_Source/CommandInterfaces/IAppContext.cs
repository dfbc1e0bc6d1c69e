using System;

namespace CommandInterfaces
{
    /// <summary>
    /// The application, as its plug-ins see it
    /// </summary>
    public interface IAppContext
    {
        /// <summary>
        /// The application's parameter list, a Dictionary&lt;string, object&gt; of parameter objects by name
        /// </summary>
        Object AppParameterList { get; }
    }
}
