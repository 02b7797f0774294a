/*
 * Checks that the factory the host finds for the Wlan mode reports the SEM measurement's name and
 * enabled-attribute identifier, and that every call creates its own measurement.
 */
using System.Collections.Generic;
using Example;
using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFSigAn;
using Xunit;

namespace Tests
{
    public class RegisterTests
    {
        [Fact]
        public void HostFindsTheWlanFactoryByItsAttributeAndEachCallCreatesANewMeasurement()
        {
            IMeasurementFactory factory = Host.FindFactory("Wlan");
            var markers = new MarkerCollection();

            IMeasurement first = factory.CreateMeasurement(new List<IDriverAttribute>(), markers);
            IMeasurement second = factory.CreateMeasurement(new List<IDriverAttribute>(), markers);

            Assert.Equal("Spectral Emission Mask", factory.MeasurementName);
            Assert.Equal(10506240, factory.MeasurementEnabledAttributeIdentifier);
            // Both calls passed the same markers and empty attribute lists, so two distinct
            // objects show the factory builds a new measurement per call.
            Assert.NotSame(first, second);
            Assert.Equal(("Spectral Emission Mask", "SEM", true), (first.Name, first.ShortName, first.SupportsCompositeMeasurement));
        }
    }
}
