using System;
using System.Collections.Generic;

using ParamObj;
using NorleriaDefines;
using CommandInterfaces;
using NorleriaUtilities;

namespace UVBenchParameters
{
    [NorleriaPlugin()]
    internal class UVBenchStatus : ParamObject, IPlugInInitializeInterface, ICreateAble
    {
        // similar to InspectorStatus, this hooks the connection (eq) status parameter into the application, so we can check for the connection status
        private IAppContext m_AppContext;

        /// <summary>
        /// Initialize function of the 'IPlugInInitializeInterface':<br/>
        /// </summary>
        /// <param name="ContextObject"></param>
        public void InitializeBeforeSystemRunning(Object ContextObject)
        {
            // A null context skips registration and leaves m_AppContext unset.
            if (ContextObject != null)
            {
                // Dictionary.Add throws if "BenchStatus" is already present, so only one instance
                // can register per parameter list; the list must be a Dictionary<string, object>
                // or the cast throws.
                m_AppContext = ContextObject as IAppContext; // ref to the app
                ((Dictionary<string, object>)m_AppContext.AppParameterList).Add("BenchStatus", this);
            }
        }

        public void InitializeAfterSystemRunning(Object ContextObject)
        {
        }

        public void ShutDownWhileSystemRunning(Object ContextObject)
        {
        }

        public void ShutDownAfterSystemStopped(Object ContextObject)
        {
        }

        #region ICreateAble Members
        /// <summary>
        /// Creates a new Clone of the current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a clone of this instance.
        /// </returns>
        /// <remarks>
        /// As this object is read-only, this is the object itself, 
        /// not clone because we don't use clone with this one. Good candidate for a Singleton.
        /// </remarks>
        public object Clone()
        {
            // Returns this same instance, so callers of Clone share its state.
            return this;
        }

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        /// <remarks>
        /// This object is read-only, rather we could then address
        /// it as singleton rather than always a new one, but <br/>
        /// this is not handled yet.
        /// </remarks>
        public override object CreateNewObject()
        {
            // A fresh instance is not registered under "BenchStatus" until its own initialize call
            // runs.
            return new UVBenchStatus();
        }
        #endregion // ICreateAble
    }
}
