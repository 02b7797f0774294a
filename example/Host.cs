// The host's part: finds the plug-in's measurement factory by its attribute, creates the WLAN mode's
// attributes and the measurement as the host does, applies a user's edits, and reads results and
// spectra from the instrument session.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using NationalInstruments.InstrumentFramework;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace Example
{
    /// <summary>
    /// Builds every plug-in object once, in the constructor, and keeps them for the run. The lists
    /// and dictionaries all hold the same attribute objects, so a value written through Edit is
    /// what state checkers, panels, results and Format see afterwards.
    /// </summary>
    public sealed class Host
    {
        /// <summary>The plug-in assembly the host searches for measurement factories.</summary>
        public const string PlugInAssembly = "WlanSem";

        /// <summary>
        /// Holds the results that Read has filled from the session. It is never cleared, so a
        /// result keeps showing its value unless it becomes disabled.
        /// </summary>
        private readonly HashSet<IDriverAttribute> measured = new HashSet<IDriverAttribute>();

        public Host(InstrumentSession session = null)
        {
            Session = session;
            Factory = FindFactory("Wlan");
            ModeAttributes = CreateModeAttributes();
            // The Markers property initializer runs before this body, so the measurement gets the
            // same non-null collection that the traces get below.
            Measurement = Factory.CreateMeasurement(ModeAttributes, Markers);
            Attributes = Measurement.CreateAttributes().ToList();
            // Selecting the measurement in the host enables it.
            Measurement.MeasurementEnabledAttribute.SetValue(true);
            AttributeCollections = Measurement.CreateAttributeCollections().ToList();
            Results = Measurement.CreateResults().ToList();
            ResultCollections = Measurement.CreateResultCollections().ToList();
            Formatter = Measurement.CreateResultsFormatter();
            Traces = Measurement.CreateTraces(ModeAttributes.Concat(Attributes), ResultCollections, Markers).ToList();
            // ToDictionary throws ArgumentException if any tag repeats, so a measurement attribute
            // must not reuse a mode tag such as ReferenceLevel.
            AttributeDictionary = ModeAttributes.Concat(Attributes).ToDictionary(attribute => attribute.Tag);
            CollectionDictionary = AttributeCollections.ToDictionary(collection => collection.CountAttribute.Group);
        }

        public InstrumentSession Session { get; }
        public IMeasurementFactory Factory { get; }
        public IMarkerCollection Markers { get; } = new MarkerCollection();
        public List<IDriverAttribute> ModeAttributes { get; }
        public IMeasurement Measurement { get; }
        public List<IDriverAttribute> Attributes { get; }
        public List<IRepeatedAttributesCollection> AttributeCollections { get; }
        public List<IDriverAttribute> Results { get; }
        public List<IRepeatedAttributesCollection> ResultCollections { get; }
        public IMeasurementResultsFormatter Formatter { get; }
        public List<ITrace> Traces { get; }
        /// <summary>The mode's and the measurement's attributes by tag, as the host hands them to panels and state checkers.</summary>
        public Dictionary<string, IDriverAttribute> AttributeDictionary { get; }
        /// <summary>The measurement's setting collections by their count attribute's group.</summary>
        public Dictionary<string, IRepeatedAttributesCollection> CollectionDictionary { get; }

        public static IMeasurementFactory FindFactory(string mode)
        {
            // Single throws InvalidOperationException unless exactly one type in the assembly
            // carries the export attribute with this mode name. Types without the attribute give
            // null, which never matches a non-null mode.
            Type factoryType = Assembly.Load(PlugInAssembly).GetTypes()
                .Single(type => type.GetCustomAttribute<ExportMeasurementFactoryAttribute>()?.ModeName == mode);
            return (IMeasurementFactory)Activator.CreateInstance(factoryType);
        }

        private static List<IDriverAttribute> CreateModeAttributes()
        {
            var selectors = new Dictionary<string, int>();
            // Each default lies inside its range: Reference Level 0 within -130 to 30 dBm,
            // Headroom 1 within 0 to 20 dB, and Frequency Axis Type 0, the Absolute choice.
            return new List<IDriverAttribute>
            {
                AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.RequiresNewMeasurement, 0, selectors,
                    true, true, "Reference Level", AttributeTag.ReferenceLevel.ToString(), "Mode", new DefaultStateChecker(), 0.0,
                    new DefaultMetricUnitsChecker(Units.dBm), new DefaultDoubleRangeChecker(-130.0, 30.0), new LogUnitsFormatter(), true),
                AttributeFactory.CreateEnumAttribute<long>(AttributeAccess.ReadWrite, UpdateBehavior.Nothing, 0, selectors,
                    true, true, "Frequency Axis Type", AttributeTag.FrequencyAxisType.ToString(), "Mode", new DefaultStateChecker(),
                    new Dictionary<long, string> { { 0L, "Absolute" }, { 1L, "Relative" } }, 0L),
                AttributeFactory.CreateDoubleAttribute(AttributeAccess.ReadWrite, UpdateBehavior.RequiresNewMeasurement, 0, selectors,
                    true, true, "Reference Level Headroom", AttributeTag.ReferenceLevelHeadroom.ToString(), "Mode", new DefaultStateChecker(), 1.0,
                    new DefaultMetricUnitsChecker(Units.DB), new DefaultDoubleRangeChecker(0.0, 20.0), new LogUnitsFormatter(), true),
            };
        }

        /// <summary>A user's edit: "Tag" names a setting or a collection's count, "Tag[i]" a setting of group i.</summary>
        public void Edit(string tag, string value)
        {
            // Example: "X[2]" gives bracket 1, index text "2" (taken up to the last character,
            // which is treated as ']') and name "X".
            int bracket = tag.IndexOf('[');
            // A plain tag is looked up among the settings first and then among the count
            // attributes. An indexed tag searches group i of every collection, so each collection
            // must have a group i. A non-numeric index throws FormatException, and an unknown name
            // throws KeyNotFoundException.
            IDriverAttribute attribute = bracket < 0
                ? AttributeDictionary.GetValueOrDefault(tag)
                    ?? AttributeUtility.GetAttributeFromTag(AttributeCollections.Select(collection => collection.CountAttribute), tag)
                : AttributeUtility.GetAttributeFromTag(AttributeCollections.SelectMany(collection =>
                    collection.Groups[int.Parse(tag[(bracket + 1)..^1], CultureInfo.InvariantCulture)].Attributes), tag[..bracket]);
            // The value stays a string here. The writer converts it and throws on a read-only,
            // disabled or out-of-range write, and Edit lets that exception reach its caller.
            AttributeEditor.Write(attribute, value, AttributeDictionary);
        }

        public bool IsEnabled(IDriverAttribute attribute) => attribute.StateChecker.IsEnabled(AttributeDictionary);

        /// <summary>After a measurement: reads each available result, and each collection's count before its groups.</summary>
        public void ReadResults()
        {
            Results.ForEach(Read);
            foreach (IRepeatedAttributesCollection collection in ResultCollections)
            {
                Read(collection.CountAttribute);
                foreach (IRepeatedAttributeGroup group in collection.Groups)
                    group.Attributes.ToList().ForEach(Read);
            }
        }

        private void Read(IDriverAttribute result)
        {
            // A disabled result is skipped without touching Session, which must be non-null
            // whenever a result is enabled. A failed TryGetResult leaves the old value and does
            // not mark the result as measured.
            if (IsEnabled(result) && Session.TryGetResult(result.Identifier, result.Selectors, out double value))
            {
                result.SetValue(value);
                measured.Add(result);
            }
        }

        public string ShowResult(IDriverAttribute result)
        {
            // A disabled result shows "unavailable" even if it was measured earlier. An enabled
            // one shows its value only once Read has succeeded for it.
            return !IsEnabled(result) ? "unavailable" : measured.Contains(result) ? Format(result) : "not measured";
        }

        public bool IsAvailable(ITrace trace)
        {
            // All is true on an empty sequence, so a trace with no spectra and no availability
            // attributes counts as available. Each availability value must be a bool, or the cast
            // throws.
            return trace.Spectra.All(IsEnabled) && trace.AvailabilityAttributes.All(attribute => (bool)attribute.Value);
        }

        public Spectrum Fetch(IDriverAttribute spectrum) => spectrum.FetchOperation(Session, spectrum.Selectors);

        public static string Format(IDriverAttribute attribute)
        {
            // Example: Frequency Axis Type holding 1L gives "1 (Relative)", and Reference Level
            // holding 0.0 gives "0 dBm".
            string text = Convert.ToString(attribute.Value, CultureInfo.InvariantCulture);
            if (attribute.Choices != null)
                text += $" ({attribute.Choices[attribute.Value]})";
            // An attribute without a units checker counts as None. None, Unknown and Unitless add
            // no suffix.
            Units units = attribute.UnitsChecker?.Units ?? Units.None;
            if (units != Units.None && units != Units.Unknown && units != Units.Unitless)
                text += " " + units;
            return text;
        }
    }
}
