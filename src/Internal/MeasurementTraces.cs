/*
 * Builds the SEM spectrum trace for the mode. It makes two read-only float spectrum attributes,
 * the measured spectrum and the composite mask, each fetched by its own static operation. It pairs
 * them with the reference level and frequency axis type attributes looked up by tag in the mode
 * attributes. The same two enable tags drive both the state checker on each spectrum attribute and
 * the list of attributes that decide when the trace is available.
 */
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.Sem.Internal
{
    internal sealed class MeasurementTraces
    {
        /// <summary>
        /// These tags are shared by the state checkers and the availability lookup, so fetching and
        /// availability stay tied to the same two settings.
        /// </summary>
        static readonly string MeasurementEnabledTag = AttributeTag.SemMeasurementEnabled.ToString();
        static readonly string MeasurementTraceEnabledTag = AttributeTag.SemAllTracesEnabled.ToString();

        /// <summary>
        /// Returns a list holding exactly one SEM trace, built from the attributes created below
        /// together with the mode's marker collection.
        /// </summary>
        public static IEnumerable<ITrace> CreateMeasurementTraces(IEnumerable<IDriverAttribute> modeAttributes,
            IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection modeMarkerCollection)
        {
            // The reference level and frequency axis attributes are taken from modeAttributes
            // rather than created, so the trace reflects the mode's own settings.
            return new List<ITrace>()
            {
                TraceFactory.CreateSemTrace(
                    CreateSemSpectrumAttribute(),
                    CreateCompositeMaskSpectrumAttribute(),
                    AttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.ReferenceLevel.ToString()),
                    AttributeUtility.GetAttributeFromTag(modeAttributes, AttributeTag.FrequencyAxisType.ToString()),
                    CreateAttributesDeterminingTraceAvailability(modeAttributes),
                    false, modeMarkerCollection, -1,
                    NationalInstruments.InstrumentFramework.RFSigAn.Resources.Strings.TraceLabel,
                    ConfigurationLexicon.SEMTrace)
            };
        }

        /// <summary>
        /// Measured SEM spectrum in decibels. It is fetched through
        /// StaticModeOperations.FetchSemSpectrum, and only when the state checker's two tags allow
        /// it.
        /// </summary>
        static IDriverAttribute CreateSemSpectrumAttribute()
        {
            // These arguments match the composite mask attribute except for the display name, the
            // tag and the fetch operation.
            return AttributeFactory.CreateFloatSpectrumAttribute(
                AttributeAccess.ReadOnly,
                UpdateBehavior.Fetch,
                0,
                new Dictionary<string, int> { { "WLANSignal", 0 }, { "WLANResult", 0 } },
                true,
                "SEM Trace",
                AttributeTag.SemTraceData.ToString(), string.Empty,
                new MeasurementTraceStateChecker(MeasurementEnabledTag, MeasurementTraceEnabledTag),
                StaticModeOperations.FetchSemSpectrum,
                new DefaultMetricUnitsChecker(Units.Decibels)
            );
        }

        /// <summary>
        /// Create composite mask spectrum attribute
        /// </summary>
        static IDriverAttribute CreateCompositeMaskSpectrumAttribute()
        {
            // Built like the measured spectrum, but it reads the SemCompositeMaskTrace tag through
            // FetchSemCompositeMaskTrace, so the mask can be drawn over the same axes.
            return
                AttributeFactory.CreateFloatSpectrumAttribute(
                    AttributeAccess.ReadOnly,
                    UpdateBehavior.Fetch,
                    0,
                    new Dictionary<string, int> { { "WLANSignal", 0 }, { "WLANResult", 0 } },
                    true,
                    Wlan.Resources.Strings.SEMCompositeMask,
                    AttributeTag.SemCompositeMaskTrace.ToString(),
                    string.Empty,
                    new MeasurementTraceStateChecker(MeasurementEnabledTag, MeasurementTraceEnabledTag),
                    StaticModeOperations.FetchSemCompositeMaskTrace,
                    new DefaultMetricUnitsChecker(Units.Decibels));
        }

        /// <summary>
        /// Create the attributes that determine the availability of the trace.
        /// </summary>
        static IEnumerable<IDriverAttribute> CreateAttributesDeterminingTraceAvailability(IEnumerable<IDriverAttribute> modeAttributes)
        {
            // Holds the measurement-enabled attribute first, then the all-traces-enabled
            // attribute, both found by the same tags the state checkers use.
            return new List<IDriverAttribute>() {
                AttributeUtility.GetAttributeFromTag(modeAttributes, MeasurementEnabledTag),
                AttributeUtility.GetAttributeFromTag(modeAttributes, MeasurementTraceEnabledTag) };
        }
    }
}
