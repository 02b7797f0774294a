/*
 * Supplies the view-model attributes for the SEM settings panel from static tag tables. Tier 1
 * builds its list right away. Tier 2 returns a single list item whose content comes from a
 * delegate that captures the builder and both dictionaries, so that content is built only when the
 * delegate is invoked. Both tiers use the same span and sweep time pairs of (value tag, auto tag),
 * so editing those tables changes both tiers. Tags reach the builders as strings made with
 * AttributeTag.ToString().
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.Sem.Internal
{
    /// <summary>
    /// Lays out the SEM settings. Tier 1 shows only span and sweep time; tier 2 adds the ungrouped
    /// tags, the per-offset settings, the span and sweep time groups, and the averaging group.
    /// </summary>
    internal class SettingsPanel : IMeasurementSettingsPanelMultipleMeasurements
    {
        /// <summary>
        /// Header text for the tier-2 groups. The averaging label also keys Tier2TagsByGroup.
        /// </summary>
        const string OffsetTier2GroupLabel = "Offset";
        const string SpanTier2GroupLabel = "Span";
        const string SweepTimeTier2GroupLabel = "Sweep Time";
        const string AveragingTier2GroupLabel = "Averaging";
        const string AdvancedTier2GroupLabel = "Advanced";

        /// <summary>
        /// Shown first in tier 2, ahead of every group and without a header.
        /// </summary>
        static readonly AttributeTag[] Tier2TagsWithNoGroupHeader = new AttributeTag[]
                                                                           {
                                                                               AttributeTag.ReferenceLevelHeadroom,
                                                                               AttributeTag.FrequencyAxisType
                                                                           };
        /// <summary>
        /// The per-offset settings, in the order each offset lists them. They are read from the
        /// "Offset" repeated collection, so each must exist in it.
        /// </summary>
        static readonly string[] Tier2OffsetTags = new string[]
                                                                           {
                                                                               AttributeTag.StartFrequency.ToString(),
                                                                               AttributeTag.StopFrequency.ToString(),
                                                                               AttributeTag.Sideband.ToString(),
                                                                               AttributeTag.RelativeLimitStart.ToString(),
                                                                               AttributeTag.RelativeLimitStop.ToString()
                                                                           };

        /// <summary>
        /// Each pair is (value tag, auto-switch tag) and becomes one auto composite control. With
        /// one pair here, span shows as a single composite.
        /// </summary>
        static readonly List<(string primaryTag, string secondaryTag)> SpanTagsWithAutoSwitch =
                new List<(string, string)> { (
                    AttributeTag.SemSpan.ToString(),
                    AttributeTag.SemSpanAuto.ToString()) };

        /// <summary>
        /// Same shape as the span pair, for the sweep time interval and its auto switch.
        /// </summary>
        static readonly List<(string primaryTag, string secondaryTag)> SweepTimeTagsWithAutoSwitch =
                new List<(string, string)> { (
                    AttributeTag.SemSweepTimeInterval.ToString(),
                    AttributeTag.SemSweepTimeAuto.ToString()) };

        /// <summary>
        /// The tier-2 builder below adds this group through Tier2TagsByGroup.
        /// </summary>
        static readonly AttributeTag[] Tier2AveragingTags = new AttributeTag[]
            {
                AttributeTag.SemAveragingEnabled,
                AttributeTag.SemAveragingCount,
            };

        static readonly AttributeTag[] Tier2AdvancedTags = new AttributeTag[]
           {
                AttributeTag.DetectorMethod,
                AttributeTag.DetectorResolutionBandwidth,
                AttributeTag.DetectorResolutionBandwidthUnit,
           };

        /// <summary>
        /// The keys are the group labels shown, and the values are the tag lists placed under each
        /// label. Span is not here, because the auto-composite span group is added earlier.
        /// </summary>
        static readonly Dictionary<string, IList<string>> Tier2TagsByGroup = new Dictionary<string, IList<string>>
            {
                { AveragingTier2GroupLabel, Tier2AveragingTags.Select(x => x.ToString()).ToList() },
            };

        public SettingsPanel() { }

        /// <summary>
        /// Returns one list item under the SEM label, identified by Measurement.MeasurementName.
        /// The delegate captures the dictionary references, so it sees their contents as they are
        /// when it runs, not when this method returns.
        /// </summary>
        public IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder, Dictionary<string, IDriverAttribute> attributeDictionary, Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            ViewModelAttributeListCreatorDelegate viewModelAttributeListCreatorDelegate = (() =>
            {
                // A new list on each invocation, so the panel is rebuilt every time. The order of
                // the AddRange calls below sets the display order.
                var viewModelAttributeList = new List<IViewModelAttribute>();

                // The builder takes string tags, so the enum values are converted here.
                var attributeTags = Tier2TagsWithNoGroupHeader.Select(x => x.ToString());
                viewModelAttributeList.AddRange(tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromTags(attributeTags, attributeDictionary));

                // Reads the per-offset settings from the collection keyed by
                // AttributeTag.Offset.ToString(), which must match the key used in
                // attributeCollectionDictionary.
                var phaseNoiseOffsetViewModels = tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(
                    OffsetTier2GroupLabel, 
                    tierTwoSettingsPanelBuilder.CreateViewModelAttributesFromCollection(
                        AttributeTag.Offset.ToString(), attributeCollectionDictionary, 
                        Tier2OffsetTags));
                viewModelAttributeList.AddRange(phaseNoiseOffsetViewModels);

                // The same span pair as tier 1, but here it is wrapped under the "Span" header.
                var spanViewModels = tierTwoSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, SpanTagsWithAutoSwitch);
                viewModelAttributeList.AddRange(tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(SpanTier2GroupLabel, spanViewModels));

                // Sweep time follows span and gets its own header.
                var sweepTimeViewModels = tierTwoSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, SweepTimeTagsWithAutoSwitch);
                viewModelAttributeList.AddRange(tierTwoSettingsPanelBuilder.CreateGroupWithAttributes(SweepTimeTier2GroupLabel, sweepTimeViewModels));
                // Adds the label-keyed groups last. Averaging is currently the only one, so it
                // ends the list.
                viewModelAttributeList.AddRange(tierTwoSettingsPanelBuilder.CreateGroupViewModelAttributes(attributeDictionary, Tier2TagsByGroup));
                return viewModelAttributeList;
            });

            // A single-element array, so SEM contributes one tier-2 entry.
            return new IInstrumentPanelsTierTwoListItem[]
            {
                InstrumentPanelsTierTwoListItemFactory.CreateInstrumentPanelsTierTwoListItem(
                    NationalInstruments.InstrumentFramework.RFSigAn.Resources.Strings.SEM,
                    Measurement.MeasurementName,
                    viewModelAttributeListCreatorDelegate)
            };
        }

        /// <summary>
        /// Tier 1 holds only the two auto composites, span then sweep time, with no group headers
        /// and no offset settings.
        /// </summary>
        public IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes(
            ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary, 
            Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary)
        {
            var viewModelAttributeList = new List<IViewModelAttribute>();
            viewModelAttributeList.AddRange(tierOneSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, SpanTagsWithAutoSwitch));
            viewModelAttributeList.AddRange(tierOneSettingsPanelBuilder.CreateAutoCompositeViewModelAttributes(attributeDictionary, SweepTimeTagsWithAutoSwitch));
            return viewModelAttributeList;
        }
    }
}
