/*
 * Unit tests for UVBenchBase, covering change tracking, the scan range, copying, blank creation
 * and reported parameters. A setter raises Changed once, or only when the outermost bracket
 * closes. LastError names itself in ChangeInfo and the scan wavelengths are clamped to 10..2000.
 * Clone gives an independent deep copy, and CreateNewObject gives a bench at its defaults.
 * TestBench adds device fields and a reported property with no resource text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using ParamObj;
using UVBenchParameters;
using UVResources.Translatable;
using Xunit;

namespace UVBenchParameters.Tests
{
    /// <summary>
    /// A bench as a driver makes it: device fields set, and one reported parameter with no localized text
    /// </summary>
    public class TestBench : UVBenchBase
    {
        /// <summary>
        /// Sets the protected BaseDevice fields so that the clone test compares real device values
        /// rather than nulls.
        /// </summary>
        public TestBench()
        {
            m_Active = true;
            m_DeviceType = "UV";
            m_FirmwareVersion = "1.2";
            m_ModelNumber = "M-7";
            m_Name = "Bench";
            m_SerialNumber = "S-42";
        }

        /// <summary>
        /// Found by GetReportParamName only on TestBench instances, because it reflects over
        /// GetType(); no resource text exists for it, so the base fallbacks describe it.
        /// </summary>
        [Report()]
        public int Extra
        {
            get { return 1; }
        }
    }

    public class UVBenchBaseTests
    {
        #region set parameters
        [Fact]
        public void SetterStoresValueMarksChangeAndTellsListenerOnce()
        {
            UVBenchBase bench = new UVBenchBase();
            int heard = 0;
            bench.Changed += (sender, e) => heard++;
            // A setter called with no change open is heard at once, and only once.
            bench.IntegrationTime = 12.5;
            Assert.Equal(12.5, bench.IntegrationTime);
            Assert.True(bench.HasChanged);
            Assert.Equal(1, heard);
        }

        [Fact]
        public void LastErrorChangesOnlyForAnotherValueAndNamesItself()
        {
            UVBenchBase bench = new UVBenchBase();
            int heard = 0;
            bench.Changed += (sender, e) => heard++;
            // 0 equals the starting value, so nothing is marked and no event fires.
            bench.LastError = 0;
            Assert.False(bench.HasChanged);
            Assert.Equal(0, heard);
            bench.LastError = 5;
            Assert.Equal("LastError", bench.ChangeInfo);
            Assert.Equal(1, heard);
            // Opening a new outermost change clears ChangeInfo, and IntegrationTime does not name
            // itself, so it reads "" afterwards.
            bench.IntegrationTime = 1.0;
            Assert.Equal("", bench.ChangeInfo);
        }

        [Fact]
        public void NestedChangesAreHeardOnceAtTheOutermostEnd()
        {
            UVBenchBase bench = new UVBenchBase();
            int heard = 0;
            bench.Changed += (sender, e) => heard++;
            // With the outer level open, the setters' own changes never bring the level back to 0,
            // so both are heard once, at the EndChange below.
            bench.StartChange();
            bench.IntegrationTime = 1.0;
            bench.Bandwidth = 2.0;
            Assert.Equal(0, heard);
            bench.EndChange();
            Assert.Equal(1, heard);
        }
        #endregion

        #region scan range
        [Fact]
        public void ScanRangeDefaultsAndClampsToItsLimits()
        {
            UVBenchBase bench = new UVBenchBase();
            Assert.Equal(220.0, bench.StartWavelength);
            Assert.Equal(750.0, bench.StopWavelength);
            bench.StartWavelength = 5.0;
            bench.StopWavelength = 2500.0;
            Assert.Equal(10.0, bench.StartWavelength);
            Assert.Equal(2000.0, bench.StopWavelength);
            // Each end is clamped on its own: start 3000 becomes 2000 even though stop then
            // becomes 10, so start and stop are not kept in order.
            bench.StartWavelength = 3000.0;
            bench.StopWavelength = 1.0;
            Assert.Equal(2000.0, bench.StartWavelength);
            Assert.Equal(10.0, bench.StopWavelength);
            bench.StartWavelength = 300.0;
            Assert.Equal(300.0, bench.StartWavelength);
        }

        [Fact]
        public void RangeKeepsItsLimitsAndRefusesValuesOutside()
        {
            ParamObj.Range range = new ParamObj.Range(typeof(double), 10.0d, 2000.0d, true, 220.0d);
            range.Set(10.0d);
            Assert.Equal(10.0d, range.Get());
            // 9.5 fails the check before m_Value is written, so the earlier 10.0 survives the
            // exception.
            Assert.Throws<ArgumentOutOfRangeException>(() => range.Set(9.5d));
            Assert.Equal(10.0d, range.Get());
        }
        #endregion

        #region copy
        [Fact]
        public void CloneCopiesEveryValueIndependently()
        {
            TestBench source = new TestBench();
            source.IntegrationTime = 1.5;
            source.VisIntegrationTime = 2.5;
            source.LampChange = 3.5;
            source.DataInterval = 4.5;
            source.ScanSpeed = 600;
            source.Bandwidth = 2.0;
            source.BandwidthEx = 3;
            source.PmtGain = 7;
            source.FlashDelay = 8;
            source.SamplingFrequency = 9;
            source.BoxcarSmoothingWidth = 10;
            source.SavitskySmoothingWidth = 11;
            source.NumAverages = 12;
            source.Pathlength = 13;
            source.Pathlength2 = 14;
            source.WavelengthShift = 0.5;
            source.FilterPosition = 2;
            source.AutoFilterMode = false;
            source.LastError = 15;
            source.Smoothing = SmoothingLevel.High;
            source.ErrState = ErrorConditions.LowSignal | ErrorConditions.Saturation;
            source.StartWavelength = 250.0;
            source.StopWavelength = 700.0;
            source.MeasurementWavelengths = new List<double> { 260.0, 280.0 };

            UVBenchBase clone = (UVBenchBase)source.Clone();
            // Properties declared by ParamObject (HasChanged, ChangeInfo) track change state
            // rather than bench values, so they are left out; TestBench.Extra is left out too,
            // since only UVBenchBase's properties are listed.
            foreach (PropertyInfo property in typeof(UVBenchBase).GetProperties().Where(p => p.DeclaringType != typeof(ParamObject)))
            {
                Assert.Equal(property.GetValue(source), property.GetValue(clone));
            }

            // Changing the clone's list and start must leave the source alone, which shows the
            // list is not shared.
            clone.MeasurementWavelengths.Add(300.0);
            clone.StartWavelength = 400.0;
            Assert.Equal(new List<double> { 260.0, 280.0 }, source.MeasurementWavelengths);
            Assert.Equal(250.0, source.StartWavelength);
        }

        [Fact]
        public void CreateNewObjectGivesABlankBench()
        {
            TestBench source = new TestBench();
            source.IntegrationTime = 1.5;
            source.StartWavelength = 300.0;
            UVBenchBase blank = (UVBenchBase)source.CreateNewObject();
            Assert.Equal(0.0, blank.IntegrationTime);
            Assert.Equal(220.0, blank.StartWavelength);
            Assert.Equal(750.0, blank.StopWavelength);
            // Device fields set by the TestBench constructor are not carried over: the blank
            // bench's Name stays null.
            Assert.Null(blank.Name);
            Assert.False(blank.HasChanged);
        }
        #endregion

        #region report descriptions
        [Fact]
        public void ReportParametersHaveResourceDescriptionsAndFormats()
        {
            UVBenchBase bench = new UVBenchBase();
            Dictionary<string, string[]> expected = new Dictionary<string, string[]>
            {
                { "FirmwareVersion", new[] { Strings.IDS_FirmwareVersion, Strings.IDS_FirmwareVersion } },
                { "IntegrationTime", new[] { Strings.IDS_IntegrationTime, Strings.IDS_IntegrationTimeConfig } },
                { "ModelNumber", new[] { Strings.IDS_ModelNumber, Strings.IDS_ModelNumber } },
                { "Name", new[] { Strings.IDS_InstName, Strings.IDS_InstName } },
                { "SerialNumber", new[] { Strings.IDS_SerialNumber, Strings.IDS_SerialNumber } },
            };
            Assert.Equal("Integration time", Strings.IDS_IntegrationTime);
            int i = 0;
            // An unexpected name makes the dictionary lookup throw, and the count check after the
            // loop catches any expected name that never appears.
            for (; bench.GetReportParamName(i) != null; i++)
            {
                string[] texts = expected[bench.GetReportParamName(i)];
                Assert.Equal(texts[0], bench.GetReportParamDescription(i));
                Assert.Equal(texts[1], bench.GetReportParamConfigDescription(i));
                // Only IntegrationTime has its own format (2 decimals) and its own config text;
                // the other names fall back to 0 and to their plain description.
                Assert.Equal(bench.GetReportParamName(i) == "IntegrationTime" ? 2 : 0, bench.GetReportParamFormat(i));
            }
            Assert.Equal(expected.Count, i);
        }

        [Fact]
        public void ReportParameterWithoutLocalizedTextIsDescribedByItsName()
        {
            TestBench bench = new TestBench();
            // In ordinal order "Extra" sorts before FirmwareVersion, IntegrationTime, ModelNumber,
            // Name and SerialNumber, so it is found at index 0. The six indices cover all names,
            // and First throws if it is absent.
            int index = Enumerable.Range(0, 6).First(i => bench.GetReportParamName(i) == "Extra");
            Assert.Equal("Extra", bench.GetReportParamDescription(index));
            Assert.Equal("Extra", bench.GetReportParamConfigDescription(index));
            Assert.Equal(0, bench.GetReportParamFormat(index));
        }
        #endregion
    }
}
