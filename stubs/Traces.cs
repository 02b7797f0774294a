// Stand-in for the host framework's traces: a trace keeps the spectra it plots, what it is plotted
// against, the attributes that decide its availability, its markers and its label.
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    /// <summary>A curve as the instrument reports it: start frequency, frequency step and one value per point.</summary>
    public sealed record Spectrum(double StartFrequency, double FrequencyIncrement, float[] Data);

    public interface ITrace
    {
        string Label { get; }
        IReadOnlyList<IDriverAttribute> Spectra { get; }
        IDriverAttribute ReferenceLevel { get; }
        IDriverAttribute FrequencyAxisType { get; }
        IReadOnlyList<IDriverAttribute> AvailabilityAttributes { get; }
        IMarkerCollection Markers { get; }
    }

    /// <summary>Names under which the host stores a trace's configuration.</summary>
    public static class ConfigurationLexicon
    {
        public const string SEMTrace = "SEMTrace";
    }
}

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    public static class TraceFactory
    {
        public static ITrace CreateSemTrace(IDriverAttribute semSpectrum, IDriverAttribute compositeMaskSpectrum,
            IDriverAttribute referenceLevel, IDriverAttribute frequencyAxisType, IEnumerable<IDriverAttribute> availabilityAttributes,
            bool hidden, IMarkerCollection markers, int traceIndex, string label, string configurationName)
        {
            return new Trace(label, new[] { semSpectrum, compositeMaskSpectrum }, referenceLevel, frequencyAxisType,
                availabilityAttributes.ToList(), markers);
        }

        private sealed record Trace(string Label, IReadOnlyList<IDriverAttribute> Spectra, IDriverAttribute ReferenceLevel,
            IDriverAttribute FrequencyAxisType, IReadOnlyList<IDriverAttribute> AvailabilityAttributes, IMarkerCollection Markers) : ITrace;
    }
}
