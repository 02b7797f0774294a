/*
 * These tests check the single SEM trace against a session loaded from text. In each spectrum
 * line, the two numbers after the selector string are the start frequency and increment, and the
 * rest are data points. Turning off either the measurement or its traces makes the trace
 * unavailable.
 */
using System.IO;
using Example;
using NationalInstruments.InstrumentFramework.RFSigAn;
using Xunit;

namespace Tests
{
    public class TraceTests
    {
        /// <summary>
        /// The two lines list their selector keys in opposite orders. Spectra[0] gets the first
        /// line's data and Spectra[1] the second's.
        /// </summary>
        private readonly Host host = new Host(InstrumentSession.Load(new StringReader(
            "spectrum SemSpectrum WLANSignal=0,WLANResult=0 -1e6 5e5 -70 -10.5 -71\n"
            + "spectrum SemCompositeMask WLANResult=0,WLANSignal=0 -1e6 5e5 -40 0 -40")));

        [Fact]
        public void TheSemTraceFetchesTheInstrumentsSpectrumAndMask()
        {
            ITrace trace = Assert.Single(host.Traces);

            Assert.Equal(host.Traces, host.Measurement.DefaultVisibleTraces);
            Assert.Equal(("ReferenceLevel", "FrequencyAxisType"), (trace.ReferenceLevel.Tag, trace.FrequencyAxisType.Tag));
            Assert.True(host.IsAvailable(trace));
            Assert.Equal(new[] { -70f, -10.5f, -71f }, host.Fetch(trace.Spectra[0]).Data);
            Assert.Equal(new[] { -40f, 0f, -40f }, host.Fetch(trace.Spectra[1]).Data);
            Assert.Equal((-1e6, 5e5), (host.Fetch(trace.Spectra[1]).StartFrequency, host.Fetch(trace.Spectra[1]).FrequencyIncrement));
        }

        [Theory]
        [InlineData("SemAllTracesEnabled")]
        [InlineData("SemMeasurementEnabled")]
        public void TheTraceIsUnavailableWhileTheMeasurementOrItsTracesAreOff(string tag)
        {
            // Either switch alone is enough to make the trace unavailable and its first spectrum
            // disabled.
            host.Edit(tag, "false");

            Assert.False(host.IsAvailable(host.Traces[0]));
            Assert.False(host.IsEnabled(host.Traces[0].Spectra[0]));
        }
    }
}
