/*
 * Drives a Host built over an instrument session parsed from inline text lines, then checks the
 * SEM offset settings collection, when it may be edited, the results read back from the session
 * and how the formatter lays out the offset results table. xUnit makes a new class instance for
 * each test, so every test gets its own host and session and edits never leak between tests.
 * Results carry values only after ReadResults, so tests that inspect them call it first.
 */
using System;
using System.IO;
using System.Linq;
using Example;
using NationalInstruments.InstrumentFramework.RFSigAn;
using Xunit;

namespace Tests
{
    public class ResultsTests
    {
        /// <summary>
        /// The session sorts selector pairs ordinally when it builds keys, so their written order
        /// is free: the last entry puts SEMOffsetResult=1 first yet still gets the key 10506283
        /// SEMOffsetResult=1,WLANChainResult=0,WLANResult=0,WLANSegmentResult=0,WLANSignal=0.
        /// </summary>
        private const string Carrier = "WLANSignal=0,WLANResult=0,WLANSegmentResult=0,WLANChainResult=0";

        /// <summary>
        /// No entry carries identifier 10506312, the enum value of
        /// SemAbsolutePeakCarrierOfflinePower, and the offset entries exist only for
        /// SEMOffsetResult=1, which is why some cells are expected to read not measured.
        /// </summary>
        private readonly Host host = new Host(InstrumentSession.Load(new StringReader(string.Join("\n",
            "result 10506310 WLANSignal=0,WLANResult=0 1",
            $"result 10506311 {Carrier} -12.5",
            $"result 10506313 {Carrier} 125000",
            "result 10506246 WLANSignal=0,WLANSegment=0 2",
            $"result 10506274 {Carrier},SEMOffsetResult=1 -52.25",
            $"result 10506283 SEMOffsetResult=1,{Carrier} 0"))));

        [Fact]
        public void OffsetSettingsAreOneGroupPerOffsetWithItsSelectors()
        {
            IRepeatedAttributesCollection offsets = Assert.Single(host.AttributeCollections);
            IRepeatedAttributeGroup group = Assert.Single(offsets.Groups);

            // The count is written as 1L because the value is compared as a boxed object, and a
            // boxed int 1 does not equal a boxed long 1; the collection stub also unboxes it as
            // long.
            Assert.Equal(("Offset", "NumberOfOffsets", 1L), (offsets.CountAttribute.Group, offsets.CountAttribute.Tag, offsets.CountAttribute.Value));
            Assert.Equal(new object[] { 9e6, 11e6, 2L, 0d, -20d }, group.Attributes.Select(attribute => attribute.Value));
            Assert.Equal(new[] { "StartFrequency", "StopFrequency", "Sideband", "RelativeLimitStart", "RelativeLimitStop" },
                group.Attributes.Select(attribute => attribute.Tag));
            Assert.All(group.Attributes, attribute => Assert.Equal("WLANSignal=0 WLANSegment=0 SEMOffset=0", Selectors(attribute)));
        }

        [Fact]
        public void OffsetSettingsAreEditableOnlyWithACustomMaskAndTheirGroupsFollowTheCount()
        {
            // Taken before any edit; Groups is rebuilt from the count on each read, so later
            // assertions on this same object see the new counts.
            IRepeatedAttributesCollection offsets = host.CollectionDictionary["Offset"];
            // Until the mask type is set to 1, both the count and an offset setting reject edits,
            // so the mask type edit must come first.
            Assert.Throws<InvalidOperationException>(() => host.Edit("NumberOfOffsets", "2"));
            Assert.Throws<InvalidOperationException>(() => host.Edit("StartFrequency[0]", "12e6"));

            host.Edit("SemMaskType", "1");
            host.Edit("NumberOfOffsets", "3");
            // The bracketed index picks the offset group, which exists only because the count was
            // raised to 3 just before.
            host.Edit("StartFrequency[2]", "12e6");

            Assert.Equal("WLANSignal=0 WLANSegment=0 SEMOffset=2", Selectors(offsets.Groups[2].Attributes[0]));
            Assert.Equal(12e6, offsets.Groups[2].Attributes[0].Value);
            host.Edit("NumberOfOffsets", "1");
            Assert.Single(offsets.Groups);
        }

        [Fact]
        public void ResultsAreReadFromTheInstrumentByIdentifierAndSelectors()
        {
            host.ReadResults();

            Assert.Equal(new[] { "Measurement Status", "Carrier Absolute Integrated Power", "Carrier Absolute Peak Power", "Carrier Peak Frequency" },
                host.Results.Select(result => result.DisplayName));
            Assert.Equal(new[] { host.Results[0] }, host.Measurement.PrimaryResultsAttributes);
            Assert.Equal(new[] { "1 (Pass)", "-12.5 dBm", "not measured", "125000 Hertz" }, host.Results.Select(host.ShowResult));
        }

        [Fact]
        public void ResultsAreUnavailableWhileTheMeasurementIsDisabled()
        {
            host.Edit("SemMeasurementEnabled", "false");
            host.ReadResults();

            Assert.All(host.Results, result => Assert.Equal("unavailable", host.ShowResult(result)));
            Assert.Equal("unavailable", host.ShowResult(host.ResultCollections[0].CountAttribute));
        }

        [Fact]
        public void OffsetResultsTableShowsEachOffsetsLowerAndUpperColumns()
        {
            host.ReadResults();
            IRepeatedAttributesCollection offsets = Assert.Single(host.ResultCollections);
            // Finds the column tag whose header matches in the subgroup, then that tag's attribute
            // in the chosen offset group; Single fails if the header is missing or repeated.
            string Cell(int offset, string subgroup, string header)
            {
                string tag = host.Formatter.GetAttributeIdentifierAndDisplayNamePairListForSubGroup(subgroup).Single(column => column.Item2 == header).Item1;
                return host.ShowResult(AttributeUtility.GetAttributeFromTag(offsets.Groups[offset].Attributes, tag));
            }

            Assert.Equal(new[] { "Lower", "Upper" }, host.Formatter.GetRepeatedAttributesSubgrouping(offsets.CountAttribute.Group));
            Assert.Equal(2, offsets.Groups.Count);
            // Offset 1 takes -52.25 and status 0 from the SEMOffsetResult=1 entries, while offset
            // 0 has no entries and stays not measured.
            Assert.Equal("-52.25 DBm", Cell(1, "Lower", "Absolute Integrated Power"));
            Assert.Equal("0 (Fail)", Cell(1, "Upper", "Measurement Status"));
            Assert.Equal("not measured", Cell(0, "Upper", "Measurement Status"));
        }

        [Fact]
        public void FormatterTagsNameAResultInEachOffsetGroupAndUnknownNamesGiveNothing()
        {
            host.ReadResults();
            var lower = host.Formatter.GetAttributeIdentifierAndDisplayNamePairListForSubGroup("Lower").ToList();
            var upper = host.Formatter.GetAttributeIdentifierAndDisplayNamePairListForSubGroup("Upper").ToList();

            Assert.Equal(12, lower.Count);
            Assert.Equal(lower.Select(column => column.Item2), upper.Select(column => column.Item2));
            foreach (IRepeatedAttributeGroup group in host.ResultCollections[0].Groups)
            {
                // Twelve columns per side make 24 attributes, and equal sorted tag lists mean the
                // formatter names every attribute of a group and nothing else.
                Assert.Equal(24, group.Attributes.Count);
                Assert.Equal(group.Attributes.Select(attribute => attribute.Tag).OrderBy(tag => tag),
                    lower.Concat(upper).Select(column => column.Item1).OrderBy(tag => tag));
            }
            // A group or subgroup name the formatter does not know gives an empty list, not an
            // error.
            Assert.Empty(host.Formatter.GetRepeatedAttributesSubgrouping("Carrier"));
            Assert.Empty(host.Formatter.GetAttributeIdentifierAndDisplayNamePairListForSubGroup("Middle"));
        }

        private static string Selectors(IDriverAttribute attribute) => string.Join(" ", attribute.Selectors.Select(selector => $"{selector.Key}={selector.Value}"));
    }
}
