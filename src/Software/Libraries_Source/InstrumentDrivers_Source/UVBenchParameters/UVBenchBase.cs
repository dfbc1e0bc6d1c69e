using System;
using System.Collections.Generic;
using System.Linq;

using ParamObj;
using InstrumentInterface;
using NorleriaDefines;
using UVResources;


namespace UVBenchParameters
{
    /// <summary>
    /// General UV Bench base class, combining multiple classes for
    /// spectrometers in a single class because the spectrometers in
    /// the inspector lines are pretty custom anyway, and combined
    /// resources for localization
    /// </summary>
    public class UVBenchBase : BaseDevice, ICreateAble
    {
        #region private parameters
        private double m_bandwidth;
        private int m_bandwidthEx;
        private int m_scanspeed; // in nm/min
        private double m_datainterval;
        private double m_lampchange;
        private double m_integrationtime;
        private double m_visintegrationtime;
        private SmoothingLevel m_smoothing;
        private int m_PmtGain;
        private Int32 m_pathlength;
        private Int32 m_pathlength2;
        private Int16 m_FlashDelay;
        private Int16 m_SamplingFrequency;
        private Int16 m_BoxcarSmoothingWidth;
        private Int16 m_SavitskySmoothingWidth;
        private Int16 m_NumAverages;
        private Int32 m_LastError;
        private ErrorConditions m_ErrState;
        private double m_WavelengthShift;
        private List<double> m_MeasurementWavelengths;
        private int m_FilterPosition;
        // for ANA, could be combined with filter position
        private bool m_AutoFilterMode = true;

        // these parameters are in the base class because they are relevant across ALL spectrophotometers
        protected Range m_StartWavelength = new Range(typeof(double), 10.0d, 2000.0d, true, 220.0d);
        /// <summary>
        /// Range is a struct, so each object holds its own limits and value. Start and stop are
        /// each kept within 10..2000 nm, limits included, and start at 220 and 750; nothing here
        /// keeps start below stop.
        /// </summary>
        protected Range m_StopWavelength = new Range(typeof(double), 10.0d, 2000.0d, true, 750.0d);
        #endregion
        #region LocalizedReporting
        /// <summary>
        /// Columns are the property name as GetReportParamName returns it, the config description,
        /// then the description. The name is matched exactly and case-sensitively, so renaming a
        /// reported property drops its localized text.
        /// </summary>
        internal String[,] m_reportableAliases = {
                                                     {"IntegrationTime", UVResources.Translatable.Strings.IDS_IntegrationTimeConfig, UVResources.Translatable.Strings.IDS_IntegrationTime},
                                                     {"FirmwareVersion", UVResources.Translatable.Strings.IDS_FirmwareVersion, UVResources.Translatable.Strings.IDS_FirmwareVersion},
                                                     {"ModelNumber", UVResources.Translatable.Strings.IDS_ModelNumber, UVResources.Translatable.Strings.IDS_ModelNumber},
                                                     {"Name", UVResources.Translatable.Strings.IDS_InstName, UVResources.Translatable.Strings.IDS_InstName},
                                                     {"SerialNumber", UVResources.Translatable.Strings.IDS_SerialNumber, UVResources.Translatable.Strings.IDS_SerialNumber}
                                                 };
        #endregion

        #region constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        public UVBenchBase()
        { }
        
        /// <summary>
        /// "Copy constructor" creates new object with COPY of values,
        /// likely called by the Clone() method, for making copies of config objects
        /// </summary>
        /// <param name="source">object to copy</param>
        public UVBenchBase(UVBenchBase source)
        {
            Assign(source);//make sure we call into the Assign method so our clone is getting anything new added to Assign()
        }

        /// <summary>
        /// assign, the equivalent to 'copy constructor'
        /// </summary>
        /// <remarks>This funcion assigns the values from one object ot another,
        /// which is ureful because we may need both cloning (create a new object as copy)
        /// and just reassinging to an existing object.</remarks>
        public void Assign(UVBenchBase source)
        {
            // Only fields this class can reach are copied. ParamObject's change state and Changed
            // listeners are not copied, so the target keeps its own, and Assign raises no Changed.
            m_Active = source.m_Active;
            m_bandwidth = source.m_bandwidth;
            m_bandwidthEx = source.m_bandwidthEx;
            m_BoxcarSmoothingWidth = source.m_BoxcarSmoothingWidth;
            m_SavitskySmoothingWidth = source.m_SavitskySmoothingWidth;
            m_datainterval = source.m_datainterval;
            m_DeviceType = source.m_DeviceType;
            m_FirmwareVersion = source.m_FirmwareVersion;
            m_FlashDelay  = source.m_FlashDelay ;
            m_integrationtime = source.m_integrationtime;
            m_visintegrationtime = source.m_visintegrationtime;
            m_lampchange = source.m_lampchange;
            m_LastError = source.m_LastError;
            m_ModelNumber = source.m_ModelNumber;
            m_Name = source.m_Name;
            m_NumAverages = source.m_NumAverages;
            m_pathlength = source.m_pathlength;
            m_pathlength2 = source.m_pathlength2;
            m_PmtGain = source.m_PmtGain;
            m_SamplingFrequency = source.m_SamplingFrequency;
            m_scanspeed = source.m_scanspeed;
            m_SerialNumber = source.m_SerialNumber;
            m_smoothing = source.m_smoothing;
            // Range is a struct, so this copies limits and value; setting one object's wavelength
            // later leaves the other unchanged.
            m_StartWavelength = source.m_StartWavelength;
            m_StopWavelength = source.m_StopWavelength;
            m_ErrState = source.m_ErrState;
            m_WavelengthShift = source.m_WavelengthShift;
            m_AutoFilterMode = source.m_AutoFilterMode;
            m_FilterPosition = source.m_FilterPosition;
            // A null list in the source leaves this object's list as it was; in a fresh clone that
            // is null.
            if (source.m_MeasurementWavelengths != null)
            {
                // A new list, so adding to or removing from the copy's wavelengths leaves the
                // source's untouched.
                m_MeasurementWavelengths = new List<double>(source.m_MeasurementWavelengths); // call the copy constructor
            }
        }
        #endregion // constructors
        #region properties
        /// <summary>
        /// Firmware version
        /// </summary>
        [Report()]
        override public string FirmwareVersion
        {
            // Overridden only to carry [Report()]. The base property is not marked, so without
            // this override GetReportParamName would not list it. The same holds for ModelNumber,
            // Name and SerialNumber.
            get { return base.FirmwareVersion; }
        }

        /// <summary>
        /// Model number of device
        /// </summary>
        [Report()]
        override public string ModelNumber
        {
            get { return base.ModelNumber; }
        }

        /// <summary>
        /// Name (not containg model number)
        /// </summary>
        [Report()]
        override  public string Name
        {
            get { return base.Name; }
        }

        /// <summary>
        /// Serial number of device
        /// </summary>
        [Report()]
        override public string SerialNumber
        {
            get { return base.SerialNumber; }
        }

        /// <summary>
        /// Property ErrState - combined errorcode of all the errors (!= NoError) found since ErrState was reset
        /// </summary>
        public ErrorConditions ErrState
        {
            get { return m_ErrState; }
            // The setter opens no change: HasChanged stays as it is and no Changed is raised.
            // Callers combine flags themselves, e.g. LowSignal | Saturation.
            set { m_ErrState = value; }
        }

        /// <summary>
        /// Property LastError
        /// </summary>
        [Param()]
        public Int32 LastError
        {
            get { return m_LastError; }
            // Only a different value opens a change, so setting the same value raises nothing.
            // ChangeInfo is set after StartChange, which clears it on the outermost change; set
            // before, it would be wiped.
            set { if (m_LastError != value) { StartChange(); m_LastError = value; HasChanged = true; this.ChangeInfo = "LastError"; EndChange(); } }
        }

        /// <summary>
        /// Property Smoothing, level of smoothing applied
        /// </summary>
        [Param()]
        public SmoothingLevel Smoothing
        {
            get { return m_smoothing; }
            // Unlike the other parameters, Smoothing opens no change and raises no Changed.
            set { m_smoothing = value; }
        }

        /// <summary>
        /// Property IntegrationTime for measurements, independent from vis integration time
        /// </summary>
        [Param()]
        [Report()]
        public double IntegrationTime
        {
            get { return m_integrationtime; }
            set
            {
                // Raises Changed even when the value is the same, with ChangeInfo left empty by
                // StartChange. The plain setters below follow this pattern.
                StartChange();
                m_integrationtime = value;
                HasChanged = true;
                EndChange();
            }
        }

        /// <summary>
        /// Property IntegrationTime for (small) steps of visible spectrum, independent from IR integration time
        /// </summary>
        [Param()]
        public double VisIntegrationTime
        {
            get { return m_visintegrationtime; }
            set
            {
                StartChange();
                m_visintegrationtime = value;
                HasChanged = true;
                EndChange();
            }
        }

        /// <summary>
        /// Property LampChange
        /// </summary>
        [Param()]
        public double LampChange
        {
            get { return m_lampchange; }
            set
            {
                StartChange();
                m_lampchange = value;
                HasChanged = true;
                EndChange();
            }
        }
        
        /// <summary>
        /// Property DataInterval if working in streaming mode
        /// </summary>
        [Param()]
        public double DataInterval
        {
            get { return m_datainterval; }
            set
            {
                StartChange();
                m_datainterval = value;
                HasChanged = true;
                EndChange();
            }
        }
        
        /// <summary>
        /// Property ScanSpeed - speed of scans in nm/min, spectrophotometer internal parameter
        /// </summary>
        [Param()]
        public int ScanSpeed
        {
            get { return m_scanspeed; }
            set
            {
                StartChange();
                m_scanspeed = value;
                HasChanged = true;
                EndChange();
            }
        }

        /// <summary>
        /// Property StartWavelength, wavelength in nm for start of scan
        /// </summary>
        [Param()]
        public double StartWavelength
        {
            get { return (double)m_StartWavelength.Get(); }
            set
            {
                StartChange();
                try
                {
                    // m_StartWavelength is a mutable struct field, so Set acts on the stored value
                    // in place. A property or readonly field would hand back a copy, and the set
                    // would be lost.
                    m_StartWavelength.Set(value);
                }
                catch (System.ArgumentOutOfRangeException)
                {
                    // Set threw before storing, so the old value is still held. Out-of-range input
                    // is clamped: 5.0 gives 10.0, and 2500.0 gives 2000.0. NaN compares below
                    // every double, so Set throws, yet neither branch matches and the old value
                    // stays.
                    if (value > (double)m_StartWavelength.max)
                    {
                        m_StartWavelength.Set(m_StartWavelength.max);

                    }
                    else if (value < (double)m_StartWavelength.min)
                    {
                        m_StartWavelength.Set(m_StartWavelength.min);
                    }
                }
                // Reached also when NaN left the value unchanged, so Changed is raised regardless.
                HasChanged = true;
                EndChange();
            }
        }

        /// <summary>
        /// Property StopWavelength, wavelength in nm for end of scan
        /// </summary>
        [Param()]
        public double StopWavelength
        {
            get { return (double)m_StopWavelength.Get(); }
            set
            {
                StartChange();
                try
                {
                    // Same in-place set and clamping as StartWavelength, against the same 10..2000
                    // limits and independent of the start value.
                    m_StopWavelength.Set(value);
                }
                catch (System.ArgumentOutOfRangeException)
                {
                    if (value > (double)m_StopWavelength.max)
                    {
                        m_StopWavelength.Set(m_StopWavelength.max);

                    }
                    else if (value < (double)m_StopWavelength.min)
                    {
                        m_StopWavelength.Set(m_StopWavelength.min);
                    }
                }
                HasChanged = true;
                EndChange();
            }
        }
        
        [Param()]
        public double Bandwidth
        {
            get { return m_bandwidth; }
            set
            {
                StartChange();
                // Set after StartChange, which clears ChangeInfo at the outermost level.
                ChangeInfo = "Bandwidth";
                m_bandwidth = value;
                HasChanged = true;
                EndChange();
            }
        }

        /// <summary>
        /// needed for ANA, enum index, sort of:
        /// Necessary if width is an enum.
        /// Otherwise, this can just be another alias for Bandwidth.
        /// </summary>
        [Param()]
        public int BandwidthEx
        {
            get { return m_bandwidthEx; }
            // Opens a change only for a different value, like LastError.
            set { if (m_bandwidthEx != value) { StartChange(); ChangeInfo = "BandwidthEx"; m_bandwidthEx = value; HasChanged = true; EndChange(); } }
        }

        /// <summary>
        /// Property PmtGain, HV supply for Photomultiplier PMT
        /// </summary>
        [Param()]
        public int PmtGain
        {
            get { return m_PmtGain;  }
            set
            {
                StartChange();
                m_PmtGain = value;
                HasChanged = true;
                EndChange();
            }
        }
        
        /// <summary>
        /// Property FlashDelay, internal spectrophotometer parameter
        /// </summary>
        [Param()]
        public Int16 FlashDelay
        {
            get { return m_FlashDelay; }
            set
            {
                StartChange();
                m_FlashDelay = value;
                HasChanged = true;
                EndChange();
            }
        }

        /// <summary>
        /// Property SamplingFrequency, internal spectrophotometer parameter
        /// </summary>
        [Param()]
        public Int16 SamplingFrequency
        {
            get { return m_SamplingFrequency; }
            set
            {
                StartChange();
                m_SamplingFrequency = value;
                HasChanged = true;
                EndChange();
            }
        }

        /// <summary>
        /// Property BoxcarSmoothingWidth
        /// </summary>
        [Param()]
        public Int16 BoxcarSmoothingWidth
        {
            get { return m_BoxcarSmoothingWidth; }
            set
            {
                StartChange();
                m_BoxcarSmoothingWidth = value;
                HasChanged = true;
                EndChange();
            }
        }

        /// <summary>
        /// Property Savitsk-Golay Smoothing Width
        /// </summary>
        [Param()]
        public Int16 SavitskySmoothingWidth
        {
            get { return m_SavitskySmoothingWidth; }
            set
            {
                StartChange();
                m_SavitskySmoothingWidth = value;
                HasChanged = true;
                EndChange();
            }
        }

        /// <summary>
        /// Property NumAverages for internal purposes in spectrophotometer repeat measurements
        /// </summary>
        [Param()]
        public Int16 NumAverages
        {
            get { return m_NumAverages; }
            set
            {
                StartChange();
                m_NumAverages = value;
                HasChanged = true;
                EndChange();
            }
        }

        /// <summary>
        /// Property Pathlength for Column, but internal setting of spectrophotometer can just have 1 path length
        /// </summary>
        [Param()]
        public Int32 Pathlength
        {
            get { return m_pathlength; }
            set
            {
                StartChange();
                m_pathlength = value;
                HasChanged = true;
                EndChange();
            }
        }

        /// <summary>
        /// Property Pathlength2, second path length
        /// </summary>
        [Param()]
        public Int32 Pathlength2
        {
            get { return m_pathlength2; }
            set
            {
                StartChange();
                m_pathlength2 = value;
                HasChanged = true;
                EndChange();
            }
        }

        /// <summary>
        /// Property describing wavelength shift that has been performed
        /// </summary>
        public double WavelengthShift
        {
            get { return m_WavelengthShift; }
            set
            {
                // Not marked [Param()], yet setting it still raises Changed.
                StartChange();
                m_WavelengthShift = value;
                HasChanged = true;
                EndChange();
            }
        }

        [Param()]
        public List<double> MeasurementWavelengths
        {
            get { return m_MeasurementWavelengths; }
            set
            {
                StartChange();
                // Stores the caller's list itself, not a copy, so later edits to that list change
                // this object without raising Changed. The list is null until first set.
                m_MeasurementWavelengths = value;
                HasChanged = true;
                EndChange();
            }
        }

        [NorleriaDefines.AccessOnlyAttribute()]
        public bool AutoFilterMode
        {
            get { return m_AutoFilterMode; }
            set
            {
                // Access-only, not [Param()], but setting it still raises Changed; it starts true.
                StartChange();
                m_AutoFilterMode = value;
                HasChanged = true;
                EndChange();
            }
        }

        [NorleriaDefines.AccessOnlyAttribute()]
        public int FilterPosition
        {
            get { return m_FilterPosition; }
            set
            {
                StartChange();
                m_FilterPosition = value;
                HasChanged = true;
                EndChange();
            }
        }
        #endregion // properties

        #region Methods

        // gets descriptions of reported values
        public override string GetReportParamDescription(int index)
        {
            // see http://msdn.microsoft.com/en-us/library/ms172732(VS.80).aspx
            // workaround, since resources are not typo'd parameters(yet)
            string rep = GetReportParamName(index);
            for (int i = 0; i < m_reportableAliases.GetLength(0); ++i)
            {
                // Exact match on the property name; column 2 holds the description.
                if (rep == m_reportableAliases[i, 0])
                {
                    return m_reportableAliases[i, 2];
                }
            }
            // Not in the table, so the base returns the property name itself.
            return base.GetReportParamDescription(index);
        }

        // gets descriptions of reported values
        public override string GetReportParamConfigDescription(int index)
        {
            // see http://msdn.microsoft.com/en-us/library/ms172732(VS.80).aspx
            // workaround, since resources are not typo'd parameters(yet)
            string rep = GetReportParamName(index);
            for (int i = 0; i < m_reportableAliases.GetLength(0); ++i)
            {
                if (rep == m_reportableAliases[i, 0])
                {
                    // Column 1 holds the config description.
                    return m_reportableAliases[i, 1];
                }
            }
            // For a name not in the table this gives the property name, the same as the base
            // config description would.
            return base.GetReportParamDescription(index);
        }

        public override int GetReportParamFormat(int index)
        {
            // IntegrationTime is shown with 2 decimals, e.g. 12.5 as 12.50; every other reported
            // parameter keeps the base format of 0.
            if (GetReportParamName(index) == "IntegrationTime")
            {
                return 2;
            }
            return base.GetReportParamFormat(index);
        }

        #endregion

        #region ICreateAble Members
        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public object Clone()
        {
            // Goes through Assign, so anything added there is cloned too. The clone starts with no
            // Changed listeners and HasChanged false.
            return new UVBenchBase(this);
        }

        /// <summary>
        /// Creates a new uninitialized object
        /// </summary>
        /// <returns>
        /// A new object that is NOT a copy of this instance.
        /// </returns>
        /// <remarks>Slight translation from cpp 'virtual constructor' to .Net: 
        /// We need an object with values, but at the same time need a way to distinguish
        /// it from the clone, thus we need a name for the object but clone requires the same
        /// methods as the original - so we arrive at the parameterless constructor providing
        /// a vanilla blank slate.</remarks>
        public override object CreateNewObject()
        {
            // A blank object: wavelengths 220..750, AutoFilterMode true, no measurement
            // wavelengths, and numeric parameters zero.
            return new UVBenchBase();
        }
        #endregion // ICreateAble
    }

}
