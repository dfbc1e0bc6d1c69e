using ParamObj;

namespace InstrumentInterface
{
    /// <summary>
    /// Base of every instrument: what identifies the device
    /// </summary>
    public abstract class BaseDevice : ParamObject
    {
        #region protected parameters
        /// <summary>
        /// These fields have no setters here; subclasses fill them, and UVBenchBase.Assign copies
        /// them.
        /// </summary>
        protected bool m_Active;
        protected string m_DeviceType;
        protected string m_FirmwareVersion;
        protected string m_ModelNumber;
        protected string m_Name;
        protected string m_SerialNumber;
        #endregion

        #region properties
        /// <summary>
        /// Firmware version
        /// </summary>
        public virtual string FirmwareVersion
        {
            // The properties are virtual and read-only, so a subclass can override them to add
            // attributes such as [Report()] without storing the value twice.
            get { return m_FirmwareVersion; }
        }

        /// <summary>
        /// Model number of device
        /// </summary>
        public virtual string ModelNumber
        {
            get { return m_ModelNumber; }
        }

        /// <summary>
        /// Name of device
        /// </summary>
        public virtual string Name
        {
            get { return m_Name; }
        }

        /// <summary>
        /// Serial number of device
        /// </summary>
        public virtual string SerialNumber
        {
            get { return m_SerialNumber; }
        }
        #endregion // properties
    }
}
