/*
 * Maps result groups and subgroups to the attribute tags and column header labels used to lay out
 * SEM offset results. GetRepeatedAttributesSubgrouping turns the "Offset" group into the subgroup
 * names "Lower" and "Upper". Those names are the keys of SubGroupDictionary, so
 * GetAttributeIdentifierAndDisplayNamePairListForSubGroup can turn each one into its ordered list
 * of (attribute tag, header label) pairs. A lookup with an unknown identifier gets an empty
 * sequence instead of an exception. Every table is static and readonly, so all instances share it,
 * and the stored array or list is returned itself rather than copied.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using NationalInstruments.InstrumentFramework;
using NationalInstruments.InstrumentFramework.RFmx.RFSigAn;
using NationalInstruments.InstrumentFramework.RFmx.Wlan.Sem.Internal;
using NationalInstruments.InstrumentFramework.RFSigAn;
using NationalInstruments.InstrumentFramework.RFSigAn.Resources;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.Sem.Internal
{
    internal class MeasurementResultsFormatter : BaseMeasurementResultsFormatter
    {
        /// <summary>
        /// Subgroup names in the order they are enumerated. Each one must also be a key of
        /// SubGroupDictionary, or its subgroup resolves to an empty pair list.
        /// </summary>
        static readonly string[] OffsetSubGroups = new string[] { "Lower", "Upper" };

        /// <summary>
        /// "Offset" is the only group with subgroups. The lookup uses the default string comparer,
        /// so it is case-sensitive, and "offset" returns an empty sequence.
        /// </summary>
        static readonly Dictionary<string, string[]> GroupDictionary =
            new Dictionary<string, string[]>()
            { 
                { "Offset", OffsetSubGroups }
            };

        /// <summary>
        /// Each pair holds an attribute tag rendered as a string and the header label shown for it,
        /// twelve pairs in all. The labels are the same ones the upper list uses, so both sides get
        /// identical headers and differ only in the tags they read.
        /// </summary>
        static readonly List<Tuple<string, string>> LowerOffsetAttributeList = new List<Tuple<string, string>>
            {
                new Tuple<string, string>(AttributeTag.OffsetLowerMeasurementStatus.ToString(), Strings.OffsetMeasurementStatusColumnHeaderLabel),
                new Tuple<string, string>(AttributeTag.OffsetLowerStartFrequency.ToString(), Strings.OffsetStartFrequencyColumnHeaderLabel),
                new Tuple<string, string>(AttributeTag.OffsetLowerStopFrequency.ToString(), Strings.OffsetStopFrequencyColumnHeaderLabel),
                new Tuple<string, string>(AttributeTag.OffsetLowerAbsolutePower.ToString(), Strings.OffsetAbsoluteIntegratedPowerColumnHeaderLabel),
                new Tuple<string, string>(AttributeTag.OffsetLowerRelativePower.ToString(), Strings.OffsetRelativeIntegratedPowerColumnHeaderLabel),
                new Tuple<string, string>(AttributeTag.OffsetLowerAbsolutePeakPower.ToString(), Strings.OffsetAbsolutePeakPowerColumnHeaderLabel),
                new Tuple<string, string>(AttributeTag.OffsetLowerRelativePeakPower.ToString(), Strings.OffsetRelativePeakPowerColumnHeaderLabel),
                new Tuple<string, string>(AttributeTag.OffsetLowerPeakFrequency.ToString(), Strings.OffsetPeakFrequencyColumnHeaderLabel),
                new Tuple<string, string>(AttributeTag.OffsetLowerMargin.ToString(), Strings.OffsetMarginColumnHeaderLabel),
                new Tuple<string, string>(AttributeTag.OffsetLowerMarginAbsolutePower.ToString(), Strings.OffsetMarginAbsolutePowerColumnHeaderLabel),
                new Tuple<string, string>(AttributeTag.OffsetLowerMarginRelativePower.ToString(), Strings.OffsetMarginRelativePowerColumnHeaderLabel),
                new Tuple<string, string>(AttributeTag.OffsetLowerMarginFrequency.ToString(), Strings.OffsetMarginFrequencyColumnHeaderLabel)
            };

        /// <summary>
        /// Mirrors the lower list position by position with the Upper tags, so column k means the
        /// same quantity on either side. Reordering one list without the other breaks that match.
        /// </summary>
        static readonly List<Tuple<string, string>> UpperOffsetAttributeList = new List<Tuple<string, string>>
            {
                new Tuple<string, string>(AttributeTag.OffsetUpperMeasurementStatus.ToString(), Strings.OffsetMeasurementStatusColumnHeaderLabel),
                new Tuple<string, string>(AttributeTag.OffsetUpperStartFrequency.ToString(), Strings.OffsetStartFrequencyColumnHeaderLabel),
                new Tuple<string, string>(AttributeTag.OffsetUpperStopFrequency.ToString(), Strings.OffsetStopFrequencyColumnHeaderLabel),
                new Tuple<string, string>(AttributeTag.OffsetUpperAbsolutePower.ToString(), Strings.OffsetAbsoluteIntegratedPowerColumnHeaderLabel),
                new Tuple<string, string>(AttributeTag.OffsetUpperRelativePower.ToString(), Strings.OffsetRelativeIntegratedPowerColumnHeaderLabel),
                new Tuple<string, string>(AttributeTag.OffsetUpperAbsolutePeakPower.ToString(), Strings.OffsetAbsolutePeakPowerColumnHeaderLabel),
                new Tuple<string, string>(AttributeTag.OffsetUpperRelativePeakPower.ToString(), Strings.OffsetRelativePeakPowerColumnHeaderLabel),
                new Tuple<string, string>(AttributeTag.OffsetUpperPeakFrequency.ToString(), Strings.OffsetPeakFrequencyColumnHeaderLabel),
                new Tuple<string, string>(AttributeTag.OffsetUpperMargin.ToString(), Strings.OffsetMarginColumnHeaderLabel),
                new Tuple<string, string>(AttributeTag.OffsetUpperMarginAbsolutePower.ToString(), Strings.OffsetMarginAbsolutePowerColumnHeaderLabel),
                new Tuple<string, string>(AttributeTag.OffsetUpperMarginRelativePower.ToString(), Strings.OffsetMarginRelativePowerColumnHeaderLabel),
                new Tuple<string, string>(AttributeTag.OffsetUpperMarginFrequency.ToString(), Strings.OffsetMarginFrequencyColumnHeaderLabel) 
            };

        /// <summary>
        /// Keys match OffsetSubGroups exactly, so each subgroup name from the first lookup resolves
        /// here. For example, "Upper" yields the twelve upper-offset pairs.
        /// </summary>
        static readonly Dictionary<string, List<Tuple<string, string>>> SubGroupDictionary =
            new Dictionary<string, List<Tuple<string, string>>>()
            {
                { "Lower", LowerOffsetAttributeList },
                { "Upper", UpperOffsetAttributeList }
            };


        /// <summary>
        /// Get an enumerable of repeated attributes subgrouping by a given identifier
        /// </summary>
        /// <param name="groupIdentifier">The group identifier</param>
        /// <returns>An enumerable of subgrouping by a given identifier</returns>
        public override IEnumerable<string> GetRepeatedAttributesSubgrouping(string groupIdentifier)
        {
            // ContainsKey throws ArgumentNullException on a null identifier, so null is not
            // treated like an unknown group.
            if (GroupDictionary.ContainsKey(groupIdentifier))
                return GroupDictionary[groupIdentifier];
            // Any group other than "Offset" has no subgroups. For example, "Carrier" falls through
            // to here.
            return Enumerable.Empty<string>();
        }


        /// <summary>
        /// Gets the attribute identifier and display name pair list for sub group.
        /// </summary>
        /// <param name="subGroupIdentifier">The sub group identifier.</param>
        /// <returns>The attribute identifier and display name pair list for sub group.</returns>
        public override IEnumerable<Tuple<string, string>> GetAttributeIdentifierAndDisplayNamePairListForSubGroup(string subGroupIdentifier)
        {
            // A null identifier throws here as in the group lookup. A known name returns the
            // shared list itself.
            if (SubGroupDictionary.ContainsKey(subGroupIdentifier))
                return SubGroupDictionary[subGroupIdentifier];

            // Unknown subgroups produce no columns rather than failing.
            return Enumerable.Empty<Tuple<string, string>>();
        }
    }
}
