using System;
using System.Linq;

namespace UVBenchParameters
{
    /// <summary>
    /// Enumeration of Error Flags for Spectral Evalutor, easier to understand than the numeric value
    /// we can convert back to int where needed
    /// </summary>
    [Flags]
    public enum ErrorConditions:ulong
    {
        /// <summary>
        /// "not bad" - no flag set, so that the other values can be combined with bit operations
        /// </summary>
        NoError                        = 0x00000000, // all is good  independent downsteam measurement

        /// <summary>
        /// instrument could not perform the measurement
        /// </summary>
        NoBenchComm                    = 0X00000001, // refused communication with bench

        /// <summary>
        /// Low signal (i.e. measurement error) flag number, good for bitshifting
        /// </summary>
        LowSignal                      = 0X00000002, //measurement error

        /// <summary>
        /// Absolut Signal too low, independent from integration time
        /// </summary>
        LowAbsoluteSignal              = 0X00000004, //measurement error absolute value

        /// <summary>
        /// Device reported saturation
        /// </summary>
        Saturation                     = 0X00000008, // measurement error overflow

        /// <summary>
        /// Reference for Bench couldn't be found in valid range 
        /// </summary>
        WavelengthShiftOutOfRange      = 0X00000010, // wavelength correction

        /// <summary>
        /// Path length calibration out of range
        /// </summary>
        PathLengthCalibrationOutOfRange= 0X00000020, // calibration error

        /// <summary>
        /// Lamp is unstable
        /// </summary>
        UnstableLamp                   = 0X00000040, // lamp error

        /// <summary>
        /// Not calibrated
        /// </summary>
        NotCalibrated                  = 0X00000080, //no evalution possible

        /// <summary>
        /// Visible intensity too low during measurement
        /// </summary>
        VisIntensityLow                = 0X00000100, //visible intensity too low

        /// <summary>
        /// UV intensity too low during measurement
        /// </summary>
        UVIntensityLow                 = 0X00000200, //UV intensity too low

        /// <summary>
        /// Internal command error
        /// </summary>
        InternalError                  = 0X00000400, // Command error  

        /// <summary>
        /// The device does not support the requested mode of operation
        /// </summary>
        MeasureModeNotSupported        = 0X00000800, // measure mode not supported by Bench   

        /// <summary>
        /// Lamp peaks found during evaluation of spectrum
        /// </summary>
        LampPeaks                      = 0X00001000, // Lamp Peaks found during evaluation of spectrum

        /// <summary>
        /// The optical switch reported an error
        /// </summary>
        OpticalSwitch                  = 0X00002000, // Optical Switch Error 

        /// <summary>
        /// Pedestal check failed
        /// </summary>
        Pedestal                       = 0X00004000, // Pedestal check error

        /// <summary>
        /// Internal bench error
        /// </summary>
        BenchInternal                  = 0X00008000, 

        /// <summary>
        /// The detected wavelength could not be verified
        /// </summary>
        WavelengthVerification         = 0X00010000,
    }
}
