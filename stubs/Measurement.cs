// Stand-in for the host framework's measurement plug-in contract: the measurement, its factory and
// the attribute the host finds the factory by, the results formatter and the marker collection.
using System;
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    /// <summary>A measurement as the host sees it.</summary>
    public interface IMeasurement
    {
        string Name { get; }
        string ShortName { get; }
        bool SupportsCompositeMeasurement { get; }
        IDriverAttribute MeasurementEnabledAttribute { get; }
        IMeasurementSettingsPanel SettingsPanel { get; }
        IEnumerable<ITrace> DefaultVisibleTraces { get; }
        IEnumerable<IDriverAttribute> PrimaryResultsAttributes { get; }
        IEnumerable<IDriverAttribute> CreateAttributes();
        IEnumerable<string> GetDataCaptureConfigurationAttributesTag();
        IEnumerable<IDriverAttribute> CreateResults();
        IMeasurementResultsFormatter CreateResultsFormatter();
        IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections();
        IEnumerable<IRepeatedAttributesCollection> CreateResultCollections();
        IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes,
            IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection);
    }

    /// <summary>Lays out a repeated results collection as a table: subgroups, each with (tag, column header) pairs.</summary>
    public interface IMeasurementResultsFormatter
    {
        IEnumerable<string> GetRepeatedAttributesSubgrouping(string groupIdentifier);
        IEnumerable<Tuple<string, string>> GetAttributeIdentifierAndDisplayNamePairListForSubGroup(string subGroupIdentifier);
    }

    /// <summary>The markers visible in the host's session.</summary>
    public interface IMarkerCollection
    {
    }

    public sealed class MarkerCollection : IMarkerCollection
    {
    }
}

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    public abstract class BaseMeasurement : IMeasurement
    {
        protected BaseMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection)
        {
        }

        public abstract string Name { get; }
        public abstract string ShortName { get; }
        public abstract bool SupportsCompositeMeasurement { get; }
        public abstract IDriverAttribute MeasurementEnabledAttribute { get; }
        public abstract IMeasurementSettingsPanel SettingsPanel { get; }
        public abstract IEnumerable<ITrace> DefaultVisibleTraces { get; }
        public abstract IEnumerable<IDriverAttribute> PrimaryResultsAttributes { get; }
        public abstract IEnumerable<IDriverAttribute> CreateAttributes();
        public abstract IEnumerable<string> GetDataCaptureConfigurationAttributesTag();
        public abstract IEnumerable<IDriverAttribute> CreateResults();
        public abstract IMeasurementResultsFormatter CreateResultsFormatter();
        public abstract IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections();
        public abstract IEnumerable<IRepeatedAttributesCollection> CreateResultCollections();
        public abstract IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes,
            IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection);
    }

    public abstract class BaseMeasurementResultsFormatter : IMeasurementResultsFormatter
    {
        public abstract IEnumerable<string> GetRepeatedAttributesSubgrouping(string groupIdentifier);
        public abstract IEnumerable<Tuple<string, string>> GetAttributeIdentifierAndDisplayNamePairListForSubGroup(string subGroupIdentifier);
    }
}

namespace NationalInstruments.InstrumentFramework.RFmx.Mode
{
    /// <summary>Creates a mode's measurement; the host finds it by <see cref="ExportMeasurementFactoryAttribute"/>.</summary>
    public interface IMeasurementFactory
    {
        string MeasurementName { get; }
        int MeasurementEnabledAttributeIdentifier { get; }
        IMeasurement CreateMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection);
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExportMeasurementFactoryAttribute : Attribute
    {
        public ExportMeasurementFactoryAttribute(string measurementName, string modeName)
        {
            MeasurementName = measurementName;
            ModeName = modeName;
        }

        public string MeasurementName { get; }

        public string ModeName { get; }
    }
}
