/*
 * Builds the output result attributes for spectral emission mask offsets, grouped as one repeated
 * collection. CreateResultsCollections returns a single collection. Its count and index attributes
 * set how many offset entries exist and which one is selected. It also hands over
 * CreateOffsetResultsInstance as the callback that builds the group for a given offset index. That
 * callback gets its attributes from CreateOffsetResults: twelve for the lower side of the offset
 * and then twelve for the upper side. Every attribute is keyed by the same selector string set and
 * shares the MeasurementEnabledTag string for its result state checker.
 */
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn;
using System;
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.Sem.Internal
{
    /// <summary>
    /// Builds the repeated result attribute collections for the SEM offsets.
    /// </summary>
    static class MeasurementResultsCollections
    {
        /// <summary>
        /// Folder name passed to every attribute built here, both the collection's count and index
        /// attributes and each per-offset result, so they all appear under one group.
        /// </summary>
        public const string OffsetMeasurementFolder = "Offset";

        /// <summary>
        /// This tag is used to hide results in cases where measurements are not enabled.
        /// </summary>
        static readonly string MeasurementEnabledTag = ((AttributeTag)318).ToString();

        /// <summary>
        /// Returns a new list on each call, holding exactly one repeated collection. Callers get
        /// fresh attribute objects every time rather than a shared cached instance.
        /// </summary>
        public static IEnumerable<IRepeatedAttributesCollection> CreateResultsCollections()
        {
            // The factory gets three arguments in order: the count attribute ("Number of Offsets",
            // range 0 to Int32.MaxValue, unitless), the index attribute ("Offset Index"), and
            // CreateOffsetResultsInstance as the per-index group builder. The count uses
            // InitiateOnly while the index uses OnCommit, so the index follows committed values
            // rather than measurement initiation. The index enum lists only the single entry 0 →
            // "0". Both selector dictionaries carry just WLANSignal and WLANSegment, both at 0.
            // Unlike the per-offset results, they have no SEMOffsetResult key.
            List<IRepeatedAttributesCollection> resultsCollections = new List<IRepeatedAttributesCollection>()
            {
                RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
            AttributeFactory.CreateIntegerCoercibleAttribute(AttributeAccess.Output, UpdateBehavior.InitiateOnly, 10506246,
                new Dictionary<string, int>()
                {
                    { "WLANSignal", 0 },
                    { "WLANSegment", 0 },
                }, true, true,
                "Number of Offsets", ((AttributeTag)343).ToString(), OffsetMeasurementFolder, new MeasurementResultStateChecker(MeasurementEnabledTag), 1, new DefaultMetricUnitsChecker(Units.Unitless), new Range(0, Int32.MaxValue), true),
                AttributeFactory.CreateEnumAttribute<Int64>(AttributeAccess.Output, UpdateBehavior.OnCommit, 0,
                new Dictionary<string, int>()
                {
                    { "WLANSignal", 0 },
                    { "WLANSegment", 0 },
                }, false, true,
                "Offset Index", ((AttributeTag)344).ToString(), OffsetMeasurementFolder, new MeasurementResultStateChecker(MeasurementEnabledTag),
                new Dictionary<Int64, string>{
                    {0, "0"},
                }, 0, true, false), CreateOffsetResultsInstance)
            };

            // The list is returned as IEnumerable, so callers can enumerate it but should not rely
            // on adding to it through this type.
            return resultsCollections;
        }

        /// <summary>
        /// Matches the callback shape the collection factory takes: a parent collection and an
        /// integer index. Only the index is used. It is forwarded to CreateOffsetResults so every
        /// attribute in the new group is keyed to that offset.
        /// </summary>
        public static IRepeatedAttributeGroup CreateOffsetResultsInstance(IRepeatedAttributesCollection parent, int index)
        {
            // A fresh list of 24 attributes is built for this index. Groups for different indices
            // therefore never share attribute objects.
            List<IDriverAttribute> attributes = CreateOffsetResults(index);
            // The per-offset group has no nested repeated collections, so an empty list is passed
            // rather than null.
            List<IRepeatedAttributesCollection> collectionFolders = new List<IRepeatedAttributesCollection>();
            // The factory combines the flat attribute list with the empty folder list into the
            // group returned to the collection.
            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributes, collectionFolders);
        }

        /// <summary>
        /// Every attribute added here uses the same five-key selector. WLANSignal, WLANResult,
        /// WLANSegmentResult and WLANChainResult are fixed at 0, and SEMOffsetResult is set to the
        /// given index. For example, index 3 yields selectors of 0, 0, 0, 0 and 3. Any new
        /// attribute must repeat this selector set and index, or it will not line up with its
        /// offset.
        /// </summary>
        private static List<IDriverAttribute> CreateOffsetResults(int index)
        {
            // The list order is insertion order: twelve lower-side attributes first, then the
            // twelve matching upper-side ones in the same sequence. The numeric identifiers do not
            // follow that order, so do not sort by them.
            List<IDriverAttribute> headerResultAttributes = new List<IDriverAttribute>();
            // Lower-side pass/fail status, an enum mapping 0 to "Fail" and 1 to "Pass". 0 ("Fail")
            // is passed as the value after the mapping.
            headerResultAttributes.Add(AttributeFactory.CreateEnumAttribute<Int64>(AttributeAccess.Output, UpdateBehavior.InitiateOnly, 10506273,
                new Dictionary<string, int>()
                {
                    { "WLANSignal", 0 },
                    { "WLANResult", 0 },
                    { "WLANSegmentResult", 0 },
                    { "WLANChainResult", 0 },
                    { "SEMOffsetResult", index },
                }, true, true,
                "Lower Offset Measurement Status", ((AttributeTag)336).ToString(), OffsetMeasurementFolder, new MeasurementResultStateChecker(MeasurementEnabledTag),
                new Dictionary<Int64, string>{
                    {0, "Fail"},
                    {1, "Pass"},
                }, 0, true, false));
            // Lower-side start frequency in hertz with a FrequencyFormatter. It defaults to NaN,
            // and its range checker spans negative to positive infinity, so any finite or infinite
            // value passes.
            headerResultAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Output, UpdateBehavior.InitiateOnly, 10506293,
                new Dictionary<string, int>()
                {
                    { "WLANSignal", 0 },
                    { "WLANResult", 0 },
                    { "WLANSegmentResult", 0 },
                    { "WLANChainResult", 0 },
                    { "SEMOffsetResult", index },
                }, true, true,
         "Lower Offset Start Frequency", ((AttributeTag)340).ToString(), OffsetMeasurementFolder,
         new MeasurementResultStateChecker(MeasurementEnabledTag), Double.NaN, new DefaultMetricUnitsChecker(Units.Hertz),
         new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
         new FrequencyFormatter(), true));
            // Lower-side stop frequency. It has the same NaN default, unbounded range, hertz units
            // and formatter as the start frequency above. Only the identifier, name and tag
            // differ.
            headerResultAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Output, UpdateBehavior.InitiateOnly, 10506294,
                new Dictionary<string, int>()
                {
                    { "WLANSignal", 0 },
                    { "WLANResult", 0 },
                    { "WLANSegmentResult", 0 },
                    { "WLANChainResult", 0 },
                    { "SEMOffsetResult", index },
                }, true, true,
         "Lower Offset Stop Frequency", ((AttributeTag)341).ToString(), OffsetMeasurementFolder,
         new MeasurementResultStateChecker(MeasurementEnabledTag), Double.NaN, new DefaultMetricUnitsChecker(Units.Hertz),
         new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
         new FrequencyFormatter(), true));
            // Lower-side absolute integrated power in dBm with a LogUnitsFormatter. NaN stands in
            // until a value is produced.
            headerResultAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Output, UpdateBehavior.InitiateOnly, 10506274,
                new Dictionary<string, int>()
                {
                    { "WLANSignal", 0 },
                    { "WLANResult", 0 },
                    { "WLANSegmentResult", 0 },
                    { "WLANChainResult", 0 },
                    { "SEMOffsetResult", index },
                }, true, true,
         "Lower Offset Absolute Integrated Power", ((AttributeTag)330).ToString(), OffsetMeasurementFolder,
         new MeasurementResultStateChecker(MeasurementEnabledTag), Double.NaN, new DefaultMetricUnitsChecker(Units.DBm),
         new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
         new LogUnitsFormatter(), true));
            // Lower-side relative integrated power. It uses dB rather than dBm, which marks a
            // ratio rather than an absolute level, and it keeps the same log formatter.
            headerResultAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Output, UpdateBehavior.InitiateOnly, 10506275,
                new Dictionary<string, int>()
                {
                    { "WLANSignal", 0 },
                    { "WLANResult", 0 },
                    { "WLANSegmentResult", 0 },
                    { "WLANChainResult", 0 },
                    { "SEMOffsetResult", index },
                }, true, true,
         "Lower Offset Relative Integrated Power", ((AttributeTag)338).ToString(), OffsetMeasurementFolder,
         new MeasurementResultStateChecker(MeasurementEnabledTag), Double.NaN, new DefaultMetricUnitsChecker(Units.DB),
         new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
         new LogUnitsFormatter(), true));
            // Lower-side absolute peak power in dBm. Units, formatter, range and NaN default
            // mirror the integrated-power attribute.
            headerResultAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Output, UpdateBehavior.InitiateOnly, 10506276,
                new Dictionary<string, int>()
                {
                    { "WLANSignal", 0 },
                    { "WLANResult", 0 },
                    { "WLANSegmentResult", 0 },
                    { "WLANChainResult", 0 },
                    { "SEMOffsetResult", index },
                }, true, true,
         "Lower Offset Absolute Peak Power", ((AttributeTag)331).ToString(), OffsetMeasurementFolder,
         new MeasurementResultStateChecker(MeasurementEnabledTag), Double.NaN, new DefaultMetricUnitsChecker(Units.DBm),
         new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
         new LogUnitsFormatter(), true));
            // Lower-side relative peak power in dB, the peak counterpart of the relative
            // integrated power.
            headerResultAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Output, UpdateBehavior.InitiateOnly, 10506277,
                new Dictionary<string, int>()
                {
                    { "WLANSignal", 0 },
                    { "WLANResult", 0 },
                    { "WLANSegmentResult", 0 },
                    { "WLANChainResult", 0 },
                    { "SEMOffsetResult", index },
                }, true, true,
         "Lower Offset Relative Peak Power", ((AttributeTag)339).ToString(), OffsetMeasurementFolder,
         new MeasurementResultStateChecker(MeasurementEnabledTag), Double.NaN, new DefaultMetricUnitsChecker(Units.DB),
         new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
         new LogUnitsFormatter(), true));
            // Lower-side frequency at which the peak occurs, in hertz with a FrequencyFormatter
            // instead of the log formatter used for the power results.
            headerResultAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Output, UpdateBehavior.InitiateOnly, 10506278,
                new Dictionary<string, int>()
                {
                    { "WLANSignal", 0 },
                    { "WLANResult", 0 },
                    { "WLANSegmentResult", 0 },
                    { "WLANChainResult", 0 },
                    { "SEMOffsetResult", index },
                }, true, true,
         "Lower Offset Peak Frequency", ((AttributeTag)337).ToString(), OffsetMeasurementFolder,
         new MeasurementResultStateChecker(MeasurementEnabledTag), Double.NaN, new DefaultMetricUnitsChecker(Units.Hertz),
         new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
         new FrequencyFormatter(), true));
            // Lower-side margin in dB. It is unbounded in both directions, so negative margins are
            // accepted by the range checker.
            headerResultAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Output, UpdateBehavior.InitiateOnly, 10506279,
                new Dictionary<string, int>()
                {
                    { "WLANSignal", 0 },
                    { "WLANResult", 0 },
                    { "WLANSegmentResult", 0 },
                    { "WLANChainResult", 0 },
                    { "SEMOffsetResult", index },
                }, true, true,
         "Lower Offset Margin", ((AttributeTag)332).ToString(), OffsetMeasurementFolder,
         new MeasurementResultStateChecker(MeasurementEnabledTag), Double.NaN, new DefaultMetricUnitsChecker(Units.DB),
         new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
         new LogUnitsFormatter(), true));
            // Lower-side absolute power at the margin point, in dBm.
            headerResultAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Output, UpdateBehavior.InitiateOnly, 10506280,
                new Dictionary<string, int>()
                {
                    { "WLANSignal", 0 },
                    { "WLANResult", 0 },
                    { "WLANSegmentResult", 0 },
                    { "WLANChainResult", 0 },
                    { "SEMOffsetResult", index },
                }, true, true,
         "Lower Offset Margin Absolute Power", ((AttributeTag)333).ToString(), OffsetMeasurementFolder,
         new MeasurementResultStateChecker(MeasurementEnabledTag), Double.NaN, new DefaultMetricUnitsChecker(Units.DBm),
         new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
         new LogUnitsFormatter(), true));
            // Lower-side relative power at the margin point, in dB.
            headerResultAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Output, UpdateBehavior.InitiateOnly, 10506281,
                new Dictionary<string, int>()
                {
                    { "WLANSignal", 0 },
                    { "WLANResult", 0 },
                    { "WLANSegmentResult", 0 },
                    { "WLANChainResult", 0 },
                    { "SEMOffsetResult", index },
                }, true, true,
         "Lower Offset Margin Relative Power", ((AttributeTag)335).ToString(), OffsetMeasurementFolder,
         new MeasurementResultStateChecker(MeasurementEnabledTag), Double.NaN, new DefaultMetricUnitsChecker(Units.DB),
         new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
         new LogUnitsFormatter(), true));
            // Lower-side frequency of the margin point, in hertz. This is the last of the twelve
            // lower-side attributes.
            headerResultAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Output, UpdateBehavior.InitiateOnly, 10506282,
                new Dictionary<string, int>()
                {
                    { "WLANSignal", 0 },
                    { "WLANResult", 0 },
                    { "WLANSegmentResult", 0 },
                    { "WLANChainResult", 0 },
                    { "SEMOffsetResult", index },
                }, true, true,
         "Lower Offset Margin Frequency", ((AttributeTag)334).ToString(), OffsetMeasurementFolder,
         new MeasurementResultStateChecker(MeasurementEnabledTag), Double.NaN, new DefaultMetricUnitsChecker(Units.Hertz),
         new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
         new FrequencyFormatter(), true));

            // Upper-side pass/fail status begins the upper block. It has the same 0 → "Fail" and 1
            // → "Pass" mapping and the same value of 0 as the lower status.
            headerResultAttributes.Add(AttributeFactory.CreateEnumAttribute<Int64>(AttributeAccess.Output, UpdateBehavior.InitiateOnly, 10506283,
                new Dictionary<string, int>()
                {
                    { "WLANSignal", 0 },
                    { "WLANResult", 0 },
                    { "WLANSegmentResult", 0 },
                    { "WLANChainResult", 0 },
                    { "SEMOffsetResult", index },
                }, true, true,
                "Upper Offset Measurement Status", ((AttributeTag)351).ToString(), OffsetMeasurementFolder, new MeasurementResultStateChecker(MeasurementEnabledTag),
                new Dictionary<Int64, string>{
                    {0, "Fail"},
                    {1, "Pass"},
                }, 0, true, false));
            // Upper-side start frequency in hertz, mirroring the lower start frequency apart from
            // identifier, name and tag.
            headerResultAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Output, UpdateBehavior.InitiateOnly, 10506295,
                new Dictionary<string, int>()
                {
                    { "WLANSignal", 0 },
                    { "WLANResult", 0 },
                    { "WLANSegmentResult", 0 },
                    { "WLANChainResult", 0 },
                    { "SEMOffsetResult", index },
                }, true, true,
         "Upper Offset Start Frequency", ((AttributeTag)355).ToString(), OffsetMeasurementFolder,
         new MeasurementResultStateChecker(MeasurementEnabledTag), Double.NaN, new DefaultMetricUnitsChecker(Units.Hertz),
         new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
         new FrequencyFormatter(), true));
            // Upper-side stop frequency, paired with the upper start frequency above. NaN default,
            // unbounded range.
            headerResultAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Output, UpdateBehavior.InitiateOnly, 10506296,
                new Dictionary<string, int>()
                {
                    { "WLANSignal", 0 },
                    { "WLANResult", 0 },
                    { "WLANSegmentResult", 0 },
                    { "WLANChainResult", 0 },
                    { "SEMOffsetResult", index },
                }, true, true,
         "Upper Offset Stop Frequency", ((AttributeTag)356).ToString(), OffsetMeasurementFolder,
         new MeasurementResultStateChecker(MeasurementEnabledTag), Double.NaN, new DefaultMetricUnitsChecker(Units.Hertz),
         new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
         new FrequencyFormatter(), true));
            // Upper-side absolute integrated power in dBm with a LogUnitsFormatter.
            headerResultAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Output, UpdateBehavior.InitiateOnly, 10506284,
                new Dictionary<string, int>()
                {
                    { "WLANSignal", 0 },
                    { "WLANResult", 0 },
                    { "WLANSegmentResult", 0 },
                    { "WLANChainResult", 0 },
                    { "SEMOffsetResult", index },
                }, true, true,
         "Upper Offset Absolute Integrated Power", ((AttributeTag)345).ToString(), OffsetMeasurementFolder,
         new MeasurementResultStateChecker(MeasurementEnabledTag), Double.NaN, new DefaultMetricUnitsChecker(Units.DBm),
         new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
         new LogUnitsFormatter(), true));
            // Upper-side relative integrated power in dB.
            headerResultAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Output, UpdateBehavior.InitiateOnly, 10506285,
                new Dictionary<string, int>()
                {
                    { "WLANSignal", 0 },
                    { "WLANResult", 0 },
                    { "WLANSegmentResult", 0 },
                    { "WLANChainResult", 0 },
                    { "SEMOffsetResult", index },
                }, true, true,
         "Upper Offset Relative Integrated Power", ((AttributeTag)353).ToString(), OffsetMeasurementFolder,
         new MeasurementResultStateChecker(MeasurementEnabledTag), Double.NaN, new DefaultMetricUnitsChecker(Units.DB),
         new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
         new LogUnitsFormatter(), true));
            // Upper-side absolute peak power in dBm.
            headerResultAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Output, UpdateBehavior.InitiateOnly, 10506286,
                new Dictionary<string, int>()
                {
                    { "WLANSignal", 0 },
                    { "WLANResult", 0 },
                    { "WLANSegmentResult", 0 },
                    { "WLANChainResult", 0 },
                    { "SEMOffsetResult", index },
                }, true, true,
         "Upper Offset Absolute Peak Power", ((AttributeTag)346).ToString(), OffsetMeasurementFolder,
         new MeasurementResultStateChecker(MeasurementEnabledTag), Double.NaN, new DefaultMetricUnitsChecker(Units.DBm),
         new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
         new LogUnitsFormatter(), true));
            // Upper-side relative peak power in dB.
            headerResultAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Output, UpdateBehavior.InitiateOnly, 10506287,
                new Dictionary<string, int>()
                {
                    { "WLANSignal", 0 },
                    { "WLANResult", 0 },
                    { "WLANSegmentResult", 0 },
                    { "WLANChainResult", 0 },
                    { "SEMOffsetResult", index },
                }, true, true,
         "Upper Offset Relative Peak Power", ((AttributeTag)354).ToString(), OffsetMeasurementFolder,
         new MeasurementResultStateChecker(MeasurementEnabledTag), Double.NaN, new DefaultMetricUnitsChecker(Units.DB),
         new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
         new LogUnitsFormatter(), true));
            // Upper-side peak frequency in hertz with a FrequencyFormatter.
            headerResultAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Output, UpdateBehavior.InitiateOnly, 10506288,
                new Dictionary<string, int>()
                {
                    { "WLANSignal", 0 },
                    { "WLANResult", 0 },
                    { "WLANSegmentResult", 0 },
                    { "WLANChainResult", 0 },
                    { "SEMOffsetResult", index },
                }, true, true,
         "Upper Offset Peak Frequency", ((AttributeTag)352).ToString(), OffsetMeasurementFolder,
         new MeasurementResultStateChecker(MeasurementEnabledTag), Double.NaN, new DefaultMetricUnitsChecker(Units.Hertz),
         new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
         new FrequencyFormatter(), true));
            // Upper-side margin in dB. Negative values are inside the unbounded range.
            headerResultAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Output, UpdateBehavior.InitiateOnly, 10506289,
                new Dictionary<string, int>()
                {
                    { "WLANSignal", 0 },
                    { "WLANResult", 0 },
                    { "WLANSegmentResult", 0 },
                    { "WLANChainResult", 0 },
                    { "SEMOffsetResult", index },
                }, true, true,
         "Upper Offset Margin", ((AttributeTag)347).ToString(), OffsetMeasurementFolder,
         new MeasurementResultStateChecker(MeasurementEnabledTag), Double.NaN, new DefaultMetricUnitsChecker(Units.DB),
         new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
         new LogUnitsFormatter(), true));
            // Upper-side absolute power at the margin point, in dBm.
            headerResultAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Output, UpdateBehavior.InitiateOnly, 10506290,
                new Dictionary<string, int>()
                {
                    { "WLANSignal", 0 },
                    { "WLANResult", 0 },
                    { "WLANSegmentResult", 0 },
                    { "WLANChainResult", 0 },
                    { "SEMOffsetResult", index },
                }, true, true,
         "Upper Offset Margin Absolute Power", ((AttributeTag)348).ToString(), OffsetMeasurementFolder,
         new MeasurementResultStateChecker(MeasurementEnabledTag), Double.NaN, new DefaultMetricUnitsChecker(Units.DBm),
         new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
         new LogUnitsFormatter(), true));
            // Upper-side relative power at the margin point, in dB.
            headerResultAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Output, UpdateBehavior.InitiateOnly, 10506291,
                new Dictionary<string, int>()
                {
                    { "WLANSignal", 0 },
                    { "WLANResult", 0 },
                    { "WLANSegmentResult", 0 },
                    { "WLANChainResult", 0 },
                    { "SEMOffsetResult", index },
                }, true, true,
         "Upper Offset Margin Relative Power", ((AttributeTag)350).ToString(), OffsetMeasurementFolder,
         new MeasurementResultStateChecker(MeasurementEnabledTag), Double.NaN, new DefaultMetricUnitsChecker(Units.DB),
         new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
         new LogUnitsFormatter(), true));
            // Upper-side margin frequency in hertz, the twelfth and last upper-side attribute.
            headerResultAttributes.Add(AttributeFactory.CreateDoubleAttribute(AttributeAccess.Output, UpdateBehavior.InitiateOnly, 10506292,
                new Dictionary<string, int>()
                {
                    { "WLANSignal", 0 },
                    { "WLANResult", 0 },
                    { "WLANSegmentResult", 0 },
                    { "WLANChainResult", 0 },
                    { "SEMOffsetResult", index },
                }, true, true,
         "Upper Offset Margin Frequency", ((AttributeTag)349).ToString(), OffsetMeasurementFolder,
         new MeasurementResultStateChecker(MeasurementEnabledTag), Double.NaN, new DefaultMetricUnitsChecker(Units.Hertz),
         new DefaultDoubleRangeChecker(Double.NegativeInfinity, Double.PositiveInfinity),
         new FrequencyFormatter(), true));
            // Returns all 24 attributes, each tied to the same offset index, for the group
            // factory.
            return headerResultAttributes;
        }
    }
}
