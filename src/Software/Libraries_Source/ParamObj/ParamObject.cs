using System;
using System.Linq;
using System.Reflection;

namespace ParamObj
{
    /// <summary>
    /// Base of every parameter object: brackets changes, tells its listeners of them,
    /// and describes the parameters it reports
    /// </summary>
    public abstract class ParamObject
    {
        #region private parameters
        /// <summary>
        /// Depth of nested StartChange calls; only the step back to 0 can raise Changed.
        /// </summary>
        private int m_ChangeLevel;
        private bool m_HasChanged;
        private string m_ChangeInfo = "";
        #endregion

        /// <summary>
        /// Raised once when the outermost EndChange() closes a change that set HasChanged
        /// </summary>
        public event EventHandler Changed;

        #region properties
        /// <summary>
        /// Property HasChanged, marks the object as changed
        /// </summary>
        public bool HasChanged
        {
            get { return m_HasChanged; }
            set { m_HasChanged = value; }
        }

        /// <summary>
        /// Property ChangeInfo, names what changed in the current change
        /// </summary>
        public string ChangeInfo
        {
            get { return m_ChangeInfo; }
            set { m_ChangeInfo = value; }
        }
        #endregion // properties

        #region Methods
        /// <summary>
        /// Opens a change; changes may nest, the outermost one starts with an empty ChangeInfo
        /// </summary>
        public void StartChange()
        {
            // Post-increment: ChangeInfo is cleared only when 0 becomes 1, so inner changes keep
            // the outer ChangeInfo.
            if (m_ChangeLevel++ == 0)
            {
                m_ChangeInfo = "";
            }
        }

        /// <summary>
        /// Closes a change; the outermost one tells the listeners when HasChanged is set
        /// </summary>
        public void EndChange()
        {
            // Pre-decrement: only the close that brings the depth back to 0 raises Changed.
            // HasChanged is never cleared here, so once it is set, every later outermost close
            // raises Changed.
            if (--m_ChangeLevel == 0 && m_HasChanged && Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Name of the index-th public property marked [Report()], in order of name; null past the last
        /// </summary>
        public string GetReportParamName(int index)
        {
            // Reflects on every call. Ordinal order gives, for UVBenchBase, FirmwareVersion,
            // IntegrationTime, ModelNumber, Name, SerialNumber. An index past the end or negative
            // gives null, which ends caller loops.
            return GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.IsDefined(typeof(ReportAttribute), true))
                .Select(p => p.Name)
                .OrderBy(n => n, StringComparer.Ordinal)
                .ElementAtOrDefault(index);
        }

        /// <summary>
        /// Description of the index-th reported parameter: its name, where no localized text is known
        /// </summary>
        public virtual string GetReportParamDescription(int index)
        {
            return GetReportParamName(index);
        }

        /// <summary>
        /// Config description of the index-th reported parameter: its description, where no localized text is known
        /// </summary>
        public virtual string GetReportParamConfigDescription(int index)
        {
            // Goes through the virtual description, so an override of GetReportParamDescription
            // also shapes this default.
            return GetReportParamDescription(index);
        }

        /// <summary>
        /// Format (decimals shown) of the index-th reported parameter: 0, where it has no special format
        /// </summary>
        public virtual int GetReportParamFormat(int index)
        {
            return 0;
        }

        /// <summary>
        /// Creates a new blank object of the same kind
        /// </summary>
        public abstract object CreateNewObject();
        #endregion
    }
}
