// Stand-in for the host framework's settings panels: the builders make view models from attributes
// looked up by tag (a missing tag is an error), and the tier-2 list item calls its delegate when asked.
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    public interface IMeasurementSettingsPanel
    {
    }

    /// <summary>A settings panel laid out from dictionaries of all the measurements' attributes and collections.</summary>
    public interface IMeasurementSettingsPanelMultipleMeasurements : IMeasurementSettingsPanel
    {
        IEnumerable<IInstrumentPanelsTierTwoListItem> CreateTierTwoListItems(ITierTwoSettingsPanelBuilder tierTwoSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary);

        IEnumerable<IViewModelAttribute> CreateTier1ViewModelAttributes(ITierOneSettingsPanelBuilder tierOneSettingsPanelBuilder,
            Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary);
    }

    /// <summary>One control of a panel: a label with its attributes, or a group of other view models.</summary>
    public interface IViewModelAttribute
    {
        string Label { get; }
        IReadOnlyList<IDriverAttribute> Attributes { get; }
        IReadOnlyList<IViewModelAttribute> Children { get; }
    }

    public delegate IEnumerable<IViewModelAttribute> ViewModelAttributeListCreatorDelegate();

    public interface IInstrumentPanelsTierTwoListItem
    {
        string Label { get; }
        string Key { get; }
        IEnumerable<IViewModelAttribute> CreateViewModelAttributes();
    }

    public static class InstrumentPanelsTierTwoListItemFactory
    {
        public static IInstrumentPanelsTierTwoListItem CreateInstrumentPanelsTierTwoListItem(string label, string key,
            ViewModelAttributeListCreatorDelegate viewModelAttributeListCreator)
        {
            return new TierTwoListItem(label, key, viewModelAttributeListCreator);
        }

        private sealed record TierTwoListItem(string Label, string Key, ViewModelAttributeListCreatorDelegate Creator)
            : IInstrumentPanelsTierTwoListItem
        {
            public IEnumerable<IViewModelAttribute> CreateViewModelAttributes() => Creator();
        }
    }

    public interface ITierOneSettingsPanelBuilder
    {
        IEnumerable<IViewModelAttribute> CreateAutoCompositeViewModelAttributes(Dictionary<string, IDriverAttribute> attributeDictionary,
            List<(string primaryTag, string secondaryTag)> tagsWithAutoSwitch);
    }

    public interface ITierTwoSettingsPanelBuilder : ITierOneSettingsPanelBuilder
    {
        IEnumerable<IViewModelAttribute> CreateViewModelAttributesFromTags(IEnumerable<string> tags,
            Dictionary<string, IDriverAttribute> attributeDictionary);

        IEnumerable<IViewModelAttribute> CreateGroupWithAttributes(string label, IEnumerable<IViewModelAttribute> viewModelAttributes);

        /// <summary>One view model per group of the collection, holding the group's attributes with the given tags.</summary>
        IEnumerable<IViewModelAttribute> CreateViewModelAttributesFromCollection(string collectionKey,
            Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary, string[] tags);

        IEnumerable<IViewModelAttribute> CreateGroupViewModelAttributes(Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IList<string>> tagsByGroup);
    }

    public sealed class SettingsPanelBuilder : ITierTwoSettingsPanelBuilder
    {
        public IEnumerable<IViewModelAttribute> CreateAutoCompositeViewModelAttributes(Dictionary<string, IDriverAttribute> attributeDictionary,
            List<(string primaryTag, string secondaryTag)> tagsWithAutoSwitch)
        {
            return tagsWithAutoSwitch.Select(pair => new ViewModelAttribute(attributeDictionary[pair.primaryTag].DisplayName,
                new[] { attributeDictionary[pair.primaryTag], attributeDictionary[pair.secondaryTag] })).ToList();
        }

        public IEnumerable<IViewModelAttribute> CreateViewModelAttributesFromTags(IEnumerable<string> tags,
            Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return tags.Select(tag => new ViewModelAttribute(attributeDictionary[tag].DisplayName, new[] { attributeDictionary[tag] })).ToList();
        }

        public IEnumerable<IViewModelAttribute> CreateGroupWithAttributes(string label, IEnumerable<IViewModelAttribute> viewModelAttributes)
        {
            return new[] { new ViewModelAttribute(label, new IDriverAttribute[0], viewModelAttributes.ToList()) };
        }

        public IEnumerable<IViewModelAttribute> CreateViewModelAttributesFromCollection(string collectionKey,
            Dictionary<string, IRepeatedAttributesCollection> attributeCollectionDictionary, string[] tags)
        {
            return attributeCollectionDictionary[collectionKey].Groups.Select((group, index) => new ViewModelAttribute($"{collectionKey} {index}",
                tags.Select(tag => AttributeUtility.GetAttributeFromTag(group.Attributes, tag)).ToList())).ToList();
        }

        public IEnumerable<IViewModelAttribute> CreateGroupViewModelAttributes(Dictionary<string, IDriverAttribute> attributeDictionary,
            Dictionary<string, IList<string>> tagsByGroup)
        {
            return tagsByGroup.SelectMany(group => CreateGroupWithAttributes(group.Key,
                CreateViewModelAttributesFromTags(group.Value, attributeDictionary))).ToList();
        }

        private sealed record ViewModelAttribute(string Label, IReadOnlyList<IDriverAttribute> Attributes,
            IReadOnlyList<IViewModelAttribute> Children = null) : IViewModelAttribute;
    }
}
