/*
 * Builds the attribute tree for SEM offsets: one repeated collection whose count attribute says
 * how many offsets exist and whose hidden index attribute selects among them, plus a per-index
 * builder that the collection calls back through a delegate. CreateRepeatedAttributesCollections
 * joins the count, the index and CreateOffsetInstance together. CreateOffsetInstance then gets
 * five attributes tied to one index from CreateOffsetAttributes and wraps them in a group with no
 * nested collections. Every attribute is filed under the shared offsetFolder constant.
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
    /// Holds no state; every call builds new attribute and checker objects, so each caller gets its
    /// own instances.
    /// </summary>
    internal static class MeasurementRepeatedAttributesCollections
    {
        #region Methods

        /// <summary>
        /// Returns a list holding exactly one collection, the SEM offsets, typed as IEnumerable so
        /// callers only enumerate it.
        /// </summary>
        public static IEnumerable<IRepeatedAttributesCollection> CreateRepeatedAttributesCollections()
        {
            var attributes = new List<IRepeatedAttributesCollection>();

            // The count is built first because the collection factory takes it as its first
            // argument. It defaults to 1, and its range runs from 0 to 2147483647 (int.MaxValue),
            // so zero offsets is allowed. Its selector map pins WLANSignal and WLANSegment to
            // index 0, the same map the index attribute below uses.
            var offsetCountAttribute = AttributeFactory.CreateIntegerCoercibleAttribute(
                AttributeAccess.VectorModeReadOnly,
                UpdateBehavior.Nothing,
                (int)AttributeID.SemOffsetCount,
                new Dictionary<string, int>
                {
                    {"WLANSignal", 0},
                    {"WLANSegment", 0}
                },
                calculateInMonitorMode: true,
                calculateInVectorMode: false,
                displayName: "Number of Offsets",
                description: ((AttributeTag)AttributeID.NumberOfOffsets).ToString(),
                folder: offsetFolder,
                stateChecker: new SEMMaskTypeStateChecker(),
                defaultValue: 1,
                unitsChecker: new DefaultMetricUnitsChecker(NationalInstruments.InstrumentFramework.Units.None),
                range: new Range(0, 2147483647),
                showValueInfo: true);

            // The index attribute is hidden, has the single choice 0 mapped to "0", uses attribute
            // id 0 with UpdateBehavior.Selector, and is calculated in neither mode.
            // CreateOffsetInstance is wrapped in a CreateInstanceDelegate so the collection can
            // build the group for an index by calling back into this class.
            attributes.Add(RepeatedAttributesCollectionFactory.CreateRepeatedAttributesCollection(
                offsetCountAttribute,
                AttributeFactory.CreateEnumAttribute<long>(
                    AttributeAccess.MonitorModeReadOnly,
                    UpdateBehavior.Selector,
                    0,
                    new Dictionary<string, int>
                    {
                        {"WLANSignal", 0},
                        {"WLANSegment", 0}
                    },
                    calculateInMonitorMode: false,
                    calculateInVectorMode: false,
                    displayName: "Offset Index",
                    description: ((AttributeTag)AttributeID.OffsetIndex).ToString(),
                    folder: offsetFolder,
                    stateChecker: new DefaultStateChecker(),
                    defaultValue: new Dictionary<long, string> ()
                    {
                        { 0L, "0" }
                    },
                    choicesChangedSinceValueGet: 0L,
                    hidden: true),
                new RepeatedAttributesCollectionFactory.CreateInstanceDelegate(CreateOffsetInstance)));

            return attributes;
        }

        /// <summary>
        /// Matches the CreateInstanceDelegate signature. It passes parent.IndexAttribute on, so
        /// every child selector is derived from the collection that owns it. For index 2, each of
        /// the five attributes gets the selector built from that index attribute, "SEMOffset" and
        /// 2.
        /// </summary>
        public static IRepeatedAttributeGroup CreateOffsetInstance(IRepeatedAttributesCollection parent, int index)
        {
            var attributes = CreateOffsetAttributes(parent.IndexAttribute, index);
            // Offsets have no nested repeated collections, so an empty list with capacity 0 is
            // passed.
            var subcollections = new List<IRepeatedAttributesCollection>(0);

            return RepeatedAttributeGroupFactory.CreateRepeatedAttributeGroup(attributes, subcollections);
        }

        /// <summary>
        /// Builds one offset's attributes in a fixed order: start frequency, stop frequency,
        /// sideband, relative limit start, relative limit stop. All five use the same selector
        /// string and the same SEMMaskTypeStateChecker type as the count.
        /// </summary>
        private static List<IDriverAttribute> CreateOffsetAttributes(IDriverAttribute parentIndexAttribute, int index)
        {
            List<IDriverAttribute> attributes = new List<IDriverAttribute>();

            // The default start is 9e6 Hz (9 MHz). The range checker spans negative to positive
            // infinity, so any double passes here.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.VectorModeReadOnly,
                UpdateBehavior.Nothing,
                (int)AttributeID.SemOffsetStartFrequency,
                AttributeUtility.AppendSelectorString(parentIndexAttribute, "SEMOffset", index),
                calculateInMonitorMode: true,
                calculateInVectorMode: false,
                displayName: "Start Frequency",
                description: ((AttributeTag)AttributeID.StartFrequency).ToString(),
                folder: offsetFolder,
                stateChecker: new SEMMaskTypeStateChecker(),
                defaultValue: 9e6,
                unitsChecker: new DefaultMetricUnitsChecker(NationalInstruments.InstrumentFramework.Units.Hertz),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                formatter: new FrequencyFormatter(),
                showValueInfo: true));

            // The default stop is 11e6 Hz, so the default offset runs from 9 MHz to 11 MHz and is
            // 2 MHz wide. With unbounded range checkers, this code does not compare start with
            // stop.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.VectorModeReadOnly,
                UpdateBehavior.Nothing,
                (int)AttributeID.SemOffsetStopFrequency,
                AttributeUtility.AppendSelectorString(parentIndexAttribute, "SEMOffset", index),
                calculateInMonitorMode: true,
                calculateInVectorMode: false,
                displayName: "Stop Frequency",
                description: ((AttributeTag)AttributeID.StopFrequency).ToString(),
                folder: offsetFolder,
                stateChecker: new SEMMaskTypeStateChecker(),
                defaultValue: 11e6,
                unitsChecker: new DefaultMetricUnitsChecker(NationalInstruments.InstrumentFramework.Units.Hertz),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                formatter: new FrequencyFormatter(),
                showValueInfo: true));

            // Hidden enum with choices 0 Neg, 1 Pos and 2 Both. It passes 2L as
            // choicesChangedSinceValueGet, where the index attribute passes 0L.
            attributes.Add(AttributeFactory.CreateEnumAttribute<long>(
                AttributeAccess.VectorModeReadOnly,
                UpdateBehavior.Nothing,
                (int)AttributeID.SemOffsetSideband,
                AttributeUtility.AppendSelectorString(parentIndexAttribute, "SEMOffset", index),
                calculateInMonitorMode: true,
                calculateInVectorMode: false,
                displayName: "Sideband",
                description: ((AttributeTag)AttributeID.Sideband).ToString(),
                folder: offsetFolder,
                stateChecker: new SEMMaskTypeStateChecker(),
                defaultValue: new Dictionary<long, string>
                {
                    { 0L, "Neg" },
                    { 1L, "Pos" },
                    { 2L, "Both" }
                },
                choicesChangedSinceValueGet: 2L,
                hidden: true));

            // Relative limits are in dBc and shown with LogUnitsFormatter. The start limit
            // defaults to 0 dBc.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.VectorModeReadOnly,
                UpdateBehavior.Nothing,
                (int)AttributeID.SemOffsetRelativeLimitStart,
                AttributeUtility.AppendSelectorString(parentIndexAttribute, "SEMOffset", index),
                calculateInMonitorMode: true,
                calculateInVectorMode: false,
                displayName: "Relative Limit Start",
                description: ((AttributeTag)AttributeID.RelativeLimitStart).ToString(),
                folder: offsetFolder,
                stateChecker: new SEMMaskTypeStateChecker(),
                defaultValue: 0d,
                unitsChecker: new DefaultMetricUnitsChecker(NationalInstruments.InstrumentFramework.Units.DecibelRelativeToCarrier),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                formatter: new LogUnitsFormatter(),
                showValueInfo: true));

            // The stop limit defaults to -20 dBc, 20 dB below the start limit's default.
            attributes.Add(AttributeFactory.CreateDoubleAttribute(
                AttributeAccess.VectorModeReadOnly,
                UpdateBehavior.Nothing,
                (int)AttributeID.SemOffsetRelativeLimitStop,
                AttributeUtility.AppendSelectorString(parentIndexAttribute, "SEMOffset", index),
                calculateInMonitorMode: true,
                calculateInVectorMode: false,
                displayName: "Relative Limit Stop",
                description: ((AttributeTag)AttributeID.RelativeLimitStop).ToString(),
                folder: offsetFolder,
                stateChecker: new SEMMaskTypeStateChecker(),
                defaultValue: -20d,
                unitsChecker: new DefaultMetricUnitsChecker(NationalInstruments.InstrumentFramework.Units.DecibelRelativeToCarrier),
                rangeChecker: new DefaultDoubleRangeChecker(double.NegativeInfinity, double.PositiveInfinity),
                formatter: new LogUnitsFormatter(),
                showValueInfo: true));

            return attributes;
        }
        #endregion 

        /// <summary>
        /// A single const, so changing it moves the count, the index and all five per-offset
        /// attributes to another folder together.
        /// </summary>
        private const string offsetFolder = "Offset";
    }
}
