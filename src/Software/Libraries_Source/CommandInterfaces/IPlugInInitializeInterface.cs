using System;

namespace CommandInterfaces
{
    /// <summary>
    /// Lifecycle of a plug-in, called by the application with its IAppContext
    /// </summary>
    public interface IPlugInInitializeInterface
    {
        /// <summary>
        /// Called before the system runs
        /// </summary>
        void InitializeBeforeSystemRunning(Object ContextObject);

        /// <summary>
        /// Called once the system runs
        /// </summary>
        void InitializeAfterSystemRunning(Object ContextObject);

        /// <summary>
        /// Called at shutdown, while the system still runs
        /// </summary>
        void ShutDownWhileSystemRunning(Object ContextObject);

        /// <summary>
        /// Called at shutdown, once the system stopped
        /// </summary>
        void ShutDownAfterSystemStopped(Object ContextObject);
    }
}
