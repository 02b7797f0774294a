using System.Collections.Generic;

using NationalInstruments.InstrumentFramework.RFmx.Mode;
using NationalInstruments.InstrumentFramework.RFmx.Wlan.Sem.Internal;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.Sem
{
    /// <summary>
    /// This class factory exports a SEM measurement.
    /// </summary>
    [ExportMeasurementFactory("Spectral Emission Mask", "Wlan")]
    public sealed class MeasurementFactory : IMeasurementFactory
    {
        /// <summary>
        /// Gets the measurement name.  This name is globally for each mode and is visible in the measurement selector.
        /// </summary>
        public string MeasurementName
        {
            // Delegates to the measurement's static name so the selector entry and the
            // measurement's own Name always agree.
            get { return Measurement.MeasurementName; }
        }

        /// <summary>
        /// Gets the attribute identifier for the MeasurementEnabledAttribute's backing attribute.
        /// </summary>
        public int MeasurementEnabledAttributeIdentifier
        {
            // Delegates to the measurement's static identifier, which the enabled attribute is
            // created with, so the factory and the attribute cannot report different identifiers.
            get { return Measurement.MeasurementEnabledAttributeIdentifier; }
        }

        /// <summary>
        /// Creates a measurement.
        /// </summary>
        /// <param name="modeAttributes">The list of mode attributes.</param>
        /// <param name="modeMarkerCollection">The collection of visible markers in the session.</param>
        public IMeasurement CreateMeasurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection)
        {
            // Each call builds a new measurement; no instance is cached or shared between calls.
            return new Measurement(modeAttributes, modeMarkerCollection);
        }
    }
}
