using System.Collections.Generic;

using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.Sem.Internal
{
    /// <summary>
    /// This class creates measurement attributes for SEM.
    /// </summary>
    internal static class MeasurementAttributes
    {
        /// <summary>
        /// Used as the group for every SEM attribute so they appear together.
        /// </summary>
        private const string MeasurementFolder = "Sem";

        /// <summary>
        /// Creates the SEM measurement attributes.
        /// </summary>
        public static IEnumerable<IDriverAttribute> CreateMeasurementAttributes()
        {
            List<IDriverAttribute> attributes = new List<IDriverAttribute>();

            // The second identifier, 10506263, is also the identifier of the All Traces Enabled
            // attribute below.
            attributes.Add(AttributeFactory.CreateMeasurementEnabledAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.RequiresNewMeasurement,
                Measurement.MeasurementEnabledAttributeIdentifier, // Attribute identifier = 10506240
                10506263,
                new Dictionary<string, int>()
                {
                    {"WLANSignal", 0},
                },
                true,
                false,
                Measurement.MeasurementName, // string displayName
                AttributeTag.SemMeasurementEnabled.ToString(), // string tag
                MeasurementFolder, // string group
                new DefaultStateChecker(), // IStateChecker stateChecker
                false));

            attributes.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.ReadWrite,
                UpdateBehavior.RequiresNewMeasurement,
                10506242, // Attribute identifier = 10506242
                new Dictionary<string, int>()
                {
                    {"WLANSignal", 0},
                },
                true,
                false,
                "Mask Type", // string displayName
                AttributeTag.SemMaskType.ToString(), // string tag
                MeasurementFolder, // string group
                new DefaultStateChecker(), // IStateChecker stateChecker
                new Dictionary<long, string>()
                {
                    { 0L, "Standard" }, // long value, string friendlyString
                    { 1L, "Custom" }, // long value, string friendlyString
                },
                0L, // T default value
                true,
                false));

            // Read-only, so the 18 MHz default only shows the value the measurement reports; the
            // range starts at zero, so a bandwidth of 0 Hz is accepted.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.RequiresNewMeasurement,
                10506245, // Attribute identifier = 10506245
                new Dictionary<string, int>()
                {
                    {"WLANSignal", 0},
                },
                true,
                false,
                "Carrier IBW", // string displayName
                AttributeTag.SemCarrierIntegrationBandwidth.ToString(), // string tag
                MeasurementFolder, // string group
                new DefaultStateChecker(), // IStateChecker stateChecker
                18e6, // T defaultValue
                new DefaultMetricUnitsChecker(Units.Hertz), // IUnitsChecker unitsChecker
                new DefaultDoubleRangeChecker( // IDoubleRangeChecker rangeChecker
                    0.0, // double min
                    double.PositiveInfinity), // double max
                new FrequencyFormatter(), // IDoubleFormatter formatter
                true));

            attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.RequiresNewMeasurement,
                10506252, // Attribute identifier = 10506252
                new Dictionary<string, int>()
                {
                    {"WLANSignal", 0},
                },
                true,
                false,
                "Auto Span", // string displayName
                AttributeTag.SemSpanAuto.ToString(), // string tag
                MeasurementFolder, // string group
                new DefaultStateChecker(), // IStateChecker stateChecker
                true, // bool defaultValue
                true));

            // The 66 MHz default is over three times the 18 MHz carrier bandwidth; the minimum of
            // 1 Hz excludes zero, and a custom state checker controls when the value can be
            // edited.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.RequiresNewMeasurement,
                10506253, // Attribute identifier = 10506253
                new Dictionary<string, int>()
                {
                    {"WLANSignal", 0},
                },
                true,
                false,
                "Span", // string displayName
                AttributeTag.SemSpan.ToString(), // string tag
                MeasurementFolder, // string group
                new SEMSpanAttributeStateChecker(), // IStateChecker stateChecker
                66e6, // T defaultValue
                new DefaultMetricUnitsChecker(Units.Hertz), // IUnitsChecker unitsChecker
                new DefaultDoubleRangeChecker( // IDoubleRangeChecker rangeChecker
                    1.0, // double min
                    double.PositiveInfinity), // double max
                new FrequencyFormatter(), // IDoubleFormatter formatter
                true));

            attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.RequiresNewMeasurement,
                10506257, // Attribute identifier = 10506257
                new Dictionary<string, int>()
                {
                    {"WLANSignal", 0},
                },
                true,
                false,
                "Auto Sweep Time", // string displayName
                AttributeTag.SemSweepTimeAuto.ToString(), // string tag
                MeasurementFolder, // string group
                new DefaultStateChecker(), // IStateChecker stateChecker
                true, // bool defaultValue
                true));

            // Its state depends on Auto Sweep Time; the minimum of double.Epsilon accepts any
            // positive time and rejects zero.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.RequiresNewMeasurement,
                10506258, // Attribute identifier = 10506258
                new Dictionary<string, int>()
                {
                    {"WLANSignal", 0},
                },
                true,
                false,
                "Sweep Time", // string displayName
                AttributeTag.SemSweepTimeInterval.ToString(), // string tag
                MeasurementFolder, // string group
                new AutoAttributeStateChecker(
                    AttributeTag.SemSweepTimeAuto.ToString(), // string dependentAutoAttributeKey
                    false), // bool inverted
                0.001, // T defaultValue
                new DefaultMetricUnitsChecker(Units.Second), // IUnitsChecker unitsChecker
                new DefaultDoubleRangeChecker( // IDoubleRangeChecker rangeChecker
                    double.Epsilon, // double min
                    double.PositiveInfinity), // double max
                new SecondsFormatter(), // IDoubleFormatter formatter
                true));

            attributes.Add(AttributeFactory.CreateBooleanEnumAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.RequiresNewMeasurement,
                10506259, // Attribute identifier = 10506259
                new Dictionary<string, int>()
                {
                    {"WLANSignal", 0},
                },
                true,
                false,
                "Averaging Enabled", // string displayName
                AttributeTag.SemAveragingEnabled.ToString(), // string tag
                MeasurementFolder, // string group
                new DefaultStateChecker(), // IStateChecker stateChecker
                false, // bool defaultValue
                true));

            // The upper limit is int.MaxValue, so the count still fits in a 32-bit integer; at
            // least one acquisition is always required.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.RequiresNewMeasurement,
                10506260, // Attribute identifier = 10506260
                new Dictionary<string, int>()
                {
                    {"WLANSignal", 0},
                },
                true,
                false,
                "Averaging Count", // string displayName
                AttributeTag.SemAveragingCount.ToString(), // string tag
                MeasurementFolder, // string group
                new DefaultStateChecker(), // IStateChecker stateChecker
                10L, // T defaultValue
                new DefaultMetricUnitsChecker(Units.Unknown), // IUnitsChecker unitsChecker
                new DefaultIntegerRangeChecker( // IIntegerRangeChecker rangeChecker
                    1L, // long min
                    2147483647L), // long max
                true));

            // The keys 0 to 4 are the values stored in the attribute; the strings are only display
            // text.
            attributes.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.ReadWrite,
                UpdateBehavior.RequiresNewMeasurement,
                10506261, // Attribute identifier = 10506261
                new Dictionary<string, int>()
                {
                    {"WLANSignal", 0},
                },
                true,
                false,
                "Averaging Type", // string displayName
                AttributeTag.SemAveragingType.ToString(), // string tag
                MeasurementFolder, // string group
                new DefaultStateChecker(), // IStateChecker stateChecker
                new Dictionary<long, string>()
                {
                    { 0L, "RMS" }, // long value, string friendlyString
                    { 1L, "Log" }, // long value, string friendlyString
                    { 2L, "Scalar" }, // long value, string friendlyString
                    { 3L, "Max" }, // long value, string friendlyString
                    { 4L, "Min" }, // long value, string friendlyString 
                },
                0L, // T defaultValue
                true,
                false));

            attributes.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.ReadWrite,
                UpdateBehavior.RequiresNewMeasurement,
                10506262, // Attribute identifier = 10506262
                new Dictionary<string, int>()
                {
                    {"WLANSignal", 0},
                },
                true,
                false,
                "Amplitude Correction Type", // string displayName
                AttributeTag.SemAmplitudeCorrectionType.ToString(), // string tag
                MeasurementFolder, // string group
                new DefaultStateChecker(), // IStateChecker stateChecker
                new Dictionary<long, string>()
                {
                    { 0L, "RF Center Frequency" }, // long value, string friendlyString
                    { 1L, "Spectrum Frequency Bin" }, // long value, string friendlyString
                },
                0L, // T defaultValue
                true,
                false));

            attributes.Add(AttributeFactory.CreateBooleanAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.RequiresNewMeasurement,
                10506263, // Attribute identifier = 10506263
                new Dictionary<string, int>()
                {
                    {"WLANSignal", 0},
                },
                true,
                false,
                "All Traces Enabled", // string displayName
                AttributeTag.SemAllTracesEnabled.ToString(), // string tag
                MeasurementFolder, // string group
                new DefaultStateChecker(), // IStateChecker stateChecker
                true, // bool defaultValue
                true));

            // Limited to 1 through 10 threads, starting at one.
            attributes.Add(AttributeFactory.CreateIntegerAttribute(
                AttributeAccess.ReadWrite,
                UpdateBehavior.RequiresNewMeasurement,
                10506264, // Attribute identifier = 10506264
                new Dictionary<string, int>()
                {
                    {"WLANSignal", 0},
                },
                true,
                false,
                "Num Analysis Threads", // string displayName
                AttributeTag.SemNumberOfAnalysisThreads.ToString(), // string tag
                MeasurementFolder, // string group
                new DefaultStateChecker(), // IStateChecker stateChecker
                1L, // T defaultValue
                new DefaultMetricUnitsChecker(Units.Unknown), // IUnitsChecker unitsChecker
                new DefaultIntegerRangeChecker( // IIntegerRangeChecker rangeChecker
                    1L, // long min
                    10L), // long max
                true));

            // The list keeps insertion order, which is the order in which the attributes are
            // created here.
            return attributes;
        }
    }
}
