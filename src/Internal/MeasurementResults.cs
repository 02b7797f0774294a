/*
 * Defines the read-only result attributes of the SEM measurement: a pass/fail status, the
 * carrier's absolute integrated and peak power in dBm, and the carrier peak frequency in Hz.
 * CreateMeasurementResults builds a new list of these four on every call. All four are filed under
 * one folder and each is gated by a result state checker keyed to the measurement-enabled tag. The
 * two static fields supply that folder name and tag.
 */
using System;
using System.Collections.Generic;
using NationalInstruments;
using NationalInstruments.InstrumentFramework;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.Sem.Internal
{
    /// <summary>
    /// Only static members are shown, so callers use CreateMeasurementResults without creating an
    /// instance.
    /// </summary>
    internal sealed class MeasurementResults
    {
        #region Measurement Result Attribute Creation Methods

        /// <summary>
        /// The returned order is status, integrated power, peak power, peak frequency. Each is
        /// read-only and calculated in both monitor and vector mode.
        /// </summary>
        public static IEnumerable<IDriverAttribute> CreateMeasurementResults()
        {
            List<IDriverAttribute> attributes = new List<IDriverAttribute>();

            // Status has only the WLANSignal and WLANResult selector keys, two fewer than the
            // numeric results, which add WLANSegmentResult and WLANChainResult. Its choices are 0
            // Fail and 1 Pass, and it is hidden. Its description comes from
            // RFmxWlanMxSemResultAttributeID, while its id comes from AttributeID.
            attributes.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Nothing,
                (int)AttributeID.SemMeasurementStatus,
                new Dictionary<string, int>
                {
                    {"WLANSignal", 0},
                    {"WLANResult", 0}
                },
                calculateInMonitorMode: true,
                calculateInVectorMode: true,
                displayName: "Measurement Status",
                description: ((AttributeTag)RFmxWlanMxSemResultAttributeID.MeasurementStatus).ToString(),
                folder: MeasurementFolder,
                stateChecker: new MeasurementResultStateChecker(MeasurementEnabledTag),
                defaultValue: new Dictionary<long, string>
                {
                    { 0L, "Fail" },
                    { 1L, "Pass" },
                },
                choicesChangedSinceValueGet: 0L,
                hidden: true));

            // Numeric results default to NaN rather than 0. NaN compares unequal even to itself,
            // so test for it with double.IsNaN, not ==. The range checker accepts any double.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Nothing,
                (int)AttributeID.SemAbsoluteIntegratedCarrierOfflinePower,
                new Dictionary<string, int>
                {
                    {"WLANSignal", 0},
                    {"WLANResult", 0},
                    {"WLANSegmentResult", 0},
                    {"WLANChainResult", 0}
                },
                calculateInMonitorMode: true,
                calculateInVectorMode: true,
                displayName: "Carrier Absolute Integrated Power",
                description: ((AttributeTag)RFmxWlanMxSemResultAttributeID.AbsoluteIntegratedCarrierOfflinePower).ToString(),
                folder: MeasurementFolder,
                stateChecker: new RFmx.RFSigAn.MeasurementResultStateChecker(MeasurementEnabledTag),
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(NationalInstruments.InstrumentFramework.Units.dBm),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                formatter: new LogUnitsFormatter(),
                showValueInfo: true));

            // Uses the same selectors, units, checker and formatter as the integrated power; only
            // the id, name and description differ.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Nothing,
                (int)AttributeID.SemAbsolutePeakCarrierOfflinePower,
                new Dictionary<string, int>
                {
                    {"WLANSignal", 0},
                    {"WLANResult", 0},
                    {"WLANSegmentResult", 0},
                    {"WLANChainResult", 0}
                },
                calculateInMonitorMode: true,
                calculateInVectorMode: true,
                displayName: "Carrier Absolute Peak Power",
                description: ((AttributeTag)RFmxWlanMxSemResultAttributeID.AbsolutePeakCarrierOfflinePower).ToString(),
                folder: MeasurementFolder,
                stateChecker: new RFmx.RFSigAn.MeasurementResultStateChecker(MeasurementEnabledTag),
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(NationalInstruments.InstrumentFramework.Units.dBm),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                formatter: new LogUnitsFormatter(),
                showValueInfo: true));

            // Uses Hertz and FrequencyFormatter in place of dBm and LogUnitsFormatter, and keeps
            // the NaN default and the four-key selector.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Nothing,
                (int)AttributeID.SemPeakFrequency,
                new Dictionary<string, int>
                {
                    {"WLANSignal", 0},
                    {"WLANResult", 0},
                    {"WLANSegmentResult", 0},
                    {"WLANChainResult", 0}
                },
                calculateInMonitorMode: true,
                calculateInVectorMode: true,
                displayName: "Carrier Peak Frequency",
                description: ((AttributeTag)RFmxWlanMxSemResultAttributeID.PeakFrequency).ToString(),
                folder: MeasurementFolder,
                stateChecker: new RFmx.RFSigAn.MeasurementResultStateChecker(MeasurementEnabledTag),
                defaultValue: double.NaN,
                unitsChecker: new DefaultMetricUnitsChecker(NationalInstruments.InstrumentFramework.Units.Hertz),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                formatter: new FrequencyFormatter(),
                showValueInfo: true));

            return attributes;
        }
        #endregion

        #region Private Members

        /// <summary>
        /// Static readonly initializers run when the type is initialized, before
        /// CreateMeasurementResults first reads them.
        /// </summary>
        private static readonly string MeasurementFolder = "SEM";
        /// <summary>
        /// Built once from the measurement-enabled AttributeID cast to AttributeTag; the same
        /// string is handed to each of the four state checkers.
        /// </summary>
        private static readonly string MeasurementEnabledTag = ((AttributeTag)AttributeID.SemMeasurementEnabled).ToString();

        #endregion
    }
}
