using System.Collections.Generic;
using System.Linq;

using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.Sem.Internal
{
    /// <summary>
    /// Several members are filled in lazily by the Create* overrides rather than by the
    /// constructor, so they stay null until the matching method has run.
    /// </summary>
    internal class Measurement : BaseMeasurement
    {
        /// <summary>
        /// Must match the tag given to the enabled attribute in MeasurementAttributes, or the
        /// lookup in CreateAttributes cannot find it.
        /// </summary>
        private readonly string measurementEnabledTag = AttributeTag.SemMeasurementEnabled.ToString();
        /// <summary>
        /// Order here is the display order in the Primary Results section; each tag must name an
        /// attribute returned by CreateResults.
        /// </summary>
        private readonly IEnumerable<string> primaryResultsTags = new List<string>
        {
            AttributeTag.SemResultsMeasurementStatus.ToString()
        };

        // This array contains the tags of the attributes that are needed for a new data to be captured.
        private static readonly AttributeTag[] AttributesForDataCaptureConfiguration = new AttributeTag[]
        {
            AttributeTag.SemSpanAuto,
            AttributeTag.SemSpan,
            AttributeTag.SemSweepTimeAuto,
            AttributeTag.SemSweepTimeInterval,
            AttributeTag.SemAveragingEnabled,
            AttributeTag.SemAveragingCount
        };

        /// <summary>
        /// Created once in the constructor and returned by SettingsPanel for the life of the
        /// measurement.
        /// </summary>
        private readonly IMeasurementSettingsPanel settingsPanel;
        /// <summary>
        /// Null until CreateAttributes has run.
        /// </summary>
        private IDriverAttribute measurementEnabledAttribute;
        /// <summary>
        /// Null until CreateTraces has run.
        /// </summary>
        private IEnumerable<ITrace> defaultVisibleTraces;
        /// <summary>
        /// Null until CreateResults has run.
        /// </summary>
        private IEnumerable<IDriverAttribute> primaryResultsAttributes;

        /// <summary>
        /// Initializes a new instance of the <see cref="Measurement"/> class.
        /// </summary>
        /// <param name="modeAttributes">The list of mode attributes.</param>
        /// <param name="modeMarkerCollection">The collection of visible markers in the session.</param>
        public Measurement(IEnumerable<IDriverAttribute> modeAttributes, IMarkerCollection modeMarkerCollection)
            : base(modeAttributes, modeMarkerCollection)
        {
            settingsPanel = new SettingsPanel();
        }

        /// <summary>
        /// Gets the name of the measurement.
        /// </summary>
        public static string MeasurementName
        {
            get { return Strings.SpectralEmissionMask; }
        }

        /// <summary>
        /// Gets the attribute identifier for the MeasurementEnabledAttribute's backing attribute.
        /// </summary>
        public static int MeasurementEnabledAttributeIdentifier
        {
            // Also passed as the enabled attribute's identifier in MeasurementAttributes; both
            // places must use this same value.
            get { return 10506240; }
        }

        /// <summary>
        /// Gets the name of the measurement for UI display.
        /// </summary>
        public override string Name { get { return MeasurementName; } }

        /// <summary>
        /// Gets the short name of the measurement for UI use.
        /// </summary>
        public override string ShortName { get { return Strings.SEM; } }

        /// <summary>
        /// Gets a value indicating whether the measurement supports composite measurement.
        /// </summary>
        public override bool SupportsCompositeMeasurement { get { return true; } }

        /// <summary>
        /// Gets the measurement enabled attribute.
        /// </summary>
        public override IDriverAttribute MeasurementEnabledAttribute { get { return measurementEnabledAttribute; } }

        /// <summary>
        /// Gets the measurement settings panel.
        /// </summary>
        public override IMeasurementSettingsPanel SettingsPanel { get { return settingsPanel; } }

        /// <summary>
        /// Gets the list of traces that should be visible by default.
        /// </summary>
        public override IEnumerable<ITrace> DefaultVisibleTraces { get { return defaultVisibleTraces; } }

        /// <summary>
        /// Gets a collection that contains the attributes that should be used as the measurement's primary results.
        /// </summary>
        /// <remarks>
        /// The MeasurementPanel's Primary Results section displays these attributes and in the order that they appear.
        /// This implies that these attributes should fetch their values during MeasurementPanel refresh.
        /// They, however, do not necessarily need to belong to the same measurement selector group.
        /// </remarks>
        public override IEnumerable<IDriverAttribute> PrimaryResultsAttributes
        {
            // Returns null if read before CreateResults has run.
            get { return primaryResultsAttributes; }
        }

        /// <summary>
        /// Creates measurement attributes for the measurement.
        /// </summary>
        public override IEnumerable<IDriverAttribute> CreateAttributes()
        {
            IEnumerable<IDriverAttribute> attributes = MeasurementAttributes.CreateMeasurementAttributes();
            // Caches the enabled attribute so MeasurementEnabledAttribute can return it; calling
            // this method again replaces the cache with the new attribute.
            measurementEnabledAttribute = AttributeUtility.GetAttributeFromTag(attributes, measurementEnabledTag);

            return attributes;
        }

        /// <summary>
        /// Gets the attribute ids that are used to configure a data capture.
        /// </summary>
        public override IEnumerable<string> GetDataCaptureConfigurationAttributesTag()
        {
            // Changing any of these settings needs a new data capture.
            return AttributesForDataCaptureConfiguration.Select(x => x.ToString());
        }

        /// <summary>
        /// Creates measurement results for the measurement.
        /// </summary>
        public override IEnumerable<IDriverAttribute> CreateResults()
        {
            IEnumerable<IDriverAttribute> results = MeasurementResults.CreateMeasurementResults();

            // ToArray evaluates the lookups now, so the cached attributes are the ones from this
            // results set and not a lazy query re-run on each read.
            primaryResultsAttributes = primaryResultsTags.Select(resultsTag => AttributeUtility.GetAttributeFromTag(results, resultsTag)).ToArray();

            return results;
        }

        /// <summary>
        /// Creates a SEM result formatter.
        /// </summary>
        public override IMeasurementResultsFormatter CreateResultsFormatter()
        {
            return new MeasurementResultsFormatter();
        }

        /// <summary>
        /// Creates measurement attribute collections.
        /// </summary>
        public override IEnumerable<IRepeatedAttributesCollection> CreateAttributeCollections()
        {
            return MeasurementRepeatedAttributesCollections.CreateRepeatedAttributesCollections();
        }

        /// <summary>
        /// Creates measurement result collections.
        /// </summary>
        public override IEnumerable<IRepeatedAttributesCollection> CreateResultCollections()
        {
            return MeasurementResultsCollections.CreateResultsCollections();
        }

        /// <summary>
        /// Creates the SEM measurement traces.
        /// </summary>
        /// <param name="modeAttributes">An enumerable object containing all the mode attributes.</param>
        /// <param name="measurementResultCollections">The enumerable object containing all the result collections in measurement.</param>
        /// <param name="markerCollection">Visible Markers.</param>
        /// <returns>SEM measurement traces.</returns>
        public override IEnumerable<ITrace> CreateTraces(IEnumerable<IDriverAttribute> modeAttributes, IEnumerable<IRepeatedAttributesCollection> measurementResultCollections, IMarkerCollection markerCollection)
        {
            // Every created trace is also recorded as visible by default; a later call replaces
            // that list.
            IEnumerable<ITrace> traces = MeasurementTraces.CreateMeasurementTraces(modeAttributes, measurementResultCollections, markerCollection);
            defaultVisibleTraces = traces;

            return traces;
        }
    }
}
