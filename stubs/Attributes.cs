// Stand-in for the host framework's driver attributes: the factory keeps every argument it is given,
// an attribute holds a value and refuses one outside its range or choices, and the host's edit path
// refuses writes that the attribute's access or state forbids.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    /// <summary>One setting or result of a measurement, addressed on the instrument by identifier and selectors.</summary>
    public interface IDriverAttribute
    {
        int Identifier { get; }
        Dictionary<string, int> Selectors { get; }
        string DisplayName { get; }
        string Tag { get; }
        string Group { get; }
        AttributeAccess Access { get; }
        IStateChecker StateChecker { get; }
        IUnitsChecker UnitsChecker { get; }
        /// <summary>The enum choices (value to friendly string), or null.</summary>
        IDictionary Choices { get; }
        Func<InstrumentSession, Dictionary<string, int>, Spectrum> FetchOperation { get; }
        object Value { get; }

        /// <summary>Converts the value to the attribute's type and stores it; refuses one outside the range or choices.</summary>
        void SetValue(object value);
    }

    internal sealed class DriverAttribute : IDriverAttribute
    {
        public AttributeAccess Access { get; init; }
        public UpdateBehavior UpdateBehavior { get; init; }
        public int Identifier { get; init; }
        public int SecondIdentifier { get; init; }
        public Dictionary<string, int> Selectors { get; init; }
        public bool CalculateInMonitorMode { get; init; }
        public bool CalculateInVectorMode { get; init; }
        public string DisplayName { get; init; }
        public string Tag { get; init; }
        public string Group { get; init; }
        public IStateChecker StateChecker { get; init; }
        public IUnitsChecker UnitsChecker { get; init; }
        public object RangeChecker { get; init; }
        public IDoubleFormatter Formatter { get; init; }
        public IDictionary Choices { get; init; }
        public bool ShowValueInfo { get; init; }
        public bool Hidden { get; init; }
        public Func<InstrumentSession, Dictionary<string, int>, Spectrum> FetchOperation { get; init; }
        public object Value { get; set; }

        public void SetValue(object value)
        {
            object converted = Convert.ChangeType(value, Value.GetType(), CultureInfo.InvariantCulture);
            if (Choices != null && !Choices.Contains(converted))
                throw new ArgumentOutOfRangeException(null, $"{converted} is not one of the choices of {DisplayName}");
            bool inRange = RangeChecker switch
            {
                IDoubleRangeChecker doubleRange => doubleRange.IsInRange((double)converted),
                IIntegerRangeChecker integerRange => integerRange.IsInRange((long)converted),
                _ => true,
            };
            if (!inRange)
                throw new ArgumentOutOfRangeException(null, $"{converted} is outside the range of {DisplayName}");
            Value = converted;
        }
    }

    /// <summary>Creates driver attributes; each keeps every argument it was given, its default as its value.</summary>
    public static class AttributeFactory
    {
        public static IDriverAttribute CreateMeasurementEnabledAttribute(AttributeAccess access, UpdateBehavior updateBehavior,
            int identifier, int secondIdentifier, Dictionary<string, int> selectors, bool calculateInMonitorMode,
            bool calculateInVectorMode, string displayName, string tag, string group, IStateChecker stateChecker, bool hidden)
        {
            return new DriverAttribute
            {
                Access = access, UpdateBehavior = updateBehavior, Identifier = identifier, SecondIdentifier = secondIdentifier,
                Selectors = selectors, CalculateInMonitorMode = calculateInMonitorMode, CalculateInVectorMode = calculateInVectorMode,
                DisplayName = displayName, Tag = tag, Group = group, StateChecker = stateChecker, Hidden = hidden, Value = false,
            };
        }

        public static IDriverAttribute CreateEnumAttribute<T>(AttributeAccess access, UpdateBehavior updateBehavior,
            int identifier, Dictionary<string, int> selectors, bool calculateInMonitorMode, bool calculateInVectorMode,
            string displayName, string description, string folder, IStateChecker stateChecker,
            Dictionary<T, string> defaultValue, T choicesChangedSinceValueGet, bool showValueInfo = true, bool hidden = false)
        {
            return new DriverAttribute
            {
                Access = access, UpdateBehavior = updateBehavior, Identifier = identifier, Selectors = selectors,
                CalculateInMonitorMode = calculateInMonitorMode, CalculateInVectorMode = calculateInVectorMode,
                DisplayName = displayName, Tag = description, Group = folder, StateChecker = stateChecker,
                Choices = defaultValue, Value = choicesChangedSinceValueGet, ShowValueInfo = showValueInfo, Hidden = hidden,
            };
        }

        public static IDriverAttribute CreateBooleanEnumAttribute(AttributeAccess access, UpdateBehavior updateBehavior,
            int identifier, Dictionary<string, int> selectors, bool calculateInMonitorMode, bool calculateInVectorMode,
            string displayName, string tag, string group, IStateChecker stateChecker, bool defaultValue, bool showValueInfo)
        {
            return CreateBooleanAttribute(access, updateBehavior, identifier, selectors, calculateInMonitorMode,
                calculateInVectorMode, displayName, tag, group, stateChecker, defaultValue, showValueInfo);
        }

        public static IDriverAttribute CreateBooleanAttribute(AttributeAccess access, UpdateBehavior updateBehavior,
            int identifier, Dictionary<string, int> selectors, bool calculateInMonitorMode, bool calculateInVectorMode,
            string displayName, string tag, string group, IStateChecker stateChecker, bool defaultValue, bool showValueInfo)
        {
            return new DriverAttribute
            {
                Access = access, UpdateBehavior = updateBehavior, Identifier = identifier, Selectors = selectors,
                CalculateInMonitorMode = calculateInMonitorMode, CalculateInVectorMode = calculateInVectorMode,
                DisplayName = displayName, Tag = tag, Group = group, StateChecker = stateChecker,
                Value = defaultValue, ShowValueInfo = showValueInfo,
            };
        }

        public static IDriverAttribute CreateDoubleAttribute(AttributeAccess access, UpdateBehavior updateBehavior,
            int identifier, Dictionary<string, int> selectors, bool calculateInMonitorMode, bool calculateInVectorMode,
            string displayName, string description, string folder, IStateChecker stateChecker, double defaultValue,
            IUnitsChecker unitsChecker, IDoubleRangeChecker rangeChecker, IDoubleFormatter formatter, bool showValueInfo)
        {
            return new DriverAttribute
            {
                Access = access, UpdateBehavior = updateBehavior, Identifier = identifier, Selectors = selectors,
                CalculateInMonitorMode = calculateInMonitorMode, CalculateInVectorMode = calculateInVectorMode,
                DisplayName = displayName, Tag = description, Group = folder, StateChecker = stateChecker,
                Value = defaultValue, UnitsChecker = unitsChecker, RangeChecker = rangeChecker, Formatter = formatter,
                ShowValueInfo = showValueInfo,
            };
        }

        public static IDriverAttribute CreateIntegerAttribute(AttributeAccess access, UpdateBehavior updateBehavior,
            int identifier, Dictionary<string, int> selectors, bool calculateInMonitorMode, bool calculateInVectorMode,
            string displayName, string tag, string group, IStateChecker stateChecker, long defaultValue,
            IUnitsChecker unitsChecker, IIntegerRangeChecker rangeChecker, bool showValueInfo)
        {
            return new DriverAttribute
            {
                Access = access, UpdateBehavior = updateBehavior, Identifier = identifier, Selectors = selectors,
                CalculateInMonitorMode = calculateInMonitorMode, CalculateInVectorMode = calculateInVectorMode,
                DisplayName = displayName, Tag = tag, Group = group, StateChecker = stateChecker,
                Value = defaultValue, UnitsChecker = unitsChecker, RangeChecker = rangeChecker, ShowValueInfo = showValueInfo,
            };
        }

        public static IDriverAttribute CreateIntegerCoercibleAttribute(AttributeAccess access, UpdateBehavior updateBehavior,
            int identifier, Dictionary<string, int> selectors, bool calculateInMonitorMode, bool calculateInVectorMode,
            string displayName, string description, string folder, IStateChecker stateChecker, long defaultValue,
            IUnitsChecker unitsChecker, Range range, bool showValueInfo)
        {
            return CreateIntegerAttribute(access, updateBehavior, identifier, selectors, calculateInMonitorMode,
                calculateInVectorMode, displayName, description, folder, stateChecker, defaultValue, unitsChecker, range, showValueInfo);
        }

        public static IDriverAttribute CreateFloatSpectrumAttribute(AttributeAccess access, UpdateBehavior updateBehavior,
            int identifier, Dictionary<string, int> selectors, bool calculateInMonitorMode, string displayName, string tag,
            string group, IStateChecker stateChecker, Func<InstrumentSession, Dictionary<string, int>, Spectrum> fetchOperation,
            IUnitsChecker unitsChecker)
        {
            return new DriverAttribute
            {
                Access = access, UpdateBehavior = updateBehavior, Identifier = identifier, Selectors = selectors,
                CalculateInMonitorMode = calculateInMonitorMode, DisplayName = displayName, Tag = tag, Group = group,
                StateChecker = stateChecker, FetchOperation = fetchOperation, UnitsChecker = unitsChecker,
            };
        }
    }

    /// <summary>Lookups over attributes.</summary>
    public static class AttributeUtility
    {
        public static IDriverAttribute GetAttributeFromTag(IEnumerable<IDriverAttribute> attributes, string tag)
        {
            return attributes.FirstOrDefault(attribute => attribute.Tag == tag)
                ?? throw new KeyNotFoundException($"No attribute has the tag '{tag}'");
        }

        /// <summary>The parent's selectors with one more, name = index.</summary>
        public static Dictionary<string, int> AppendSelectorString(IDriverAttribute parent, string name, int index)
        {
            return new Dictionary<string, int>(parent.Selectors) { [name] = index };
        }
    }

    /// <summary>The host's edit path: a user's write to a setting.</summary>
    public static class AttributeEditor
    {
        public static void Write(IDriverAttribute attribute, object value, Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            if (attribute.Access == AttributeAccess.ReadOnly || attribute.Access == AttributeAccess.Output)
                throw new InvalidOperationException($"{attribute.DisplayName} is read-only");
            if (!attribute.StateChecker.IsEnabled(attributeDictionary))
                throw new InvalidOperationException($"{attribute.DisplayName} is disabled");
            attribute.SetValue(value);
        }
    }
}
