/*
 * These tests cover the SEM measurement's settings through a Host, editing values by tag as
 * strings. They check the thirteen defaults in order, edits refused by range, choice list,
 * read-only state or an auto switch (while the old value stays), the tags that need a new capture,
 * and the tier one and tier two panel layouts. Each test asserts through the host's attribute
 * dictionary and measurement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Example;
using NationalInstruments.InstrumentFramework;
using NationalInstruments.InstrumentFramework.RFSigAn;
using Xunit;

namespace Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// xUnit builds a new test class instance for every test, so each test starts from the
        /// defaults and edits never carry over between tests.
        /// </summary>
        private readonly Host host = new Host();

        [Fact]
        public void CreateAttributesGivesTheThirteenSemSettingsWithTheirDefaults()
        {
            // The counts and the mask type are written as long literals because a boxed 0 int does
            // not equal a boxed 0L. The comparison at 27 is ordered, so the list must also match
            // the attribute order.
            var expected = new (string, object)[]
            {
                ("SemMeasurementEnabled", true), ("SemMaskType", 0L), ("SemCarrierIntegrationBandwidth", 18e6),
                ("SemSpanAuto", true), ("SemSpan", 66e6), ("SemSweepTimeAuto", true), ("SemSweepTimeInterval", 0.001),
                ("SemAveragingEnabled", false), ("SemAveragingCount", 10L), ("SemAveragingType", 0L),
                ("SemAmplitudeCorrectionType", 0L), ("SemAllTracesEnabled", true), ("SemNumberOfAnalysisThreads", 1L),
            };

            Assert.Equal(expected, host.Attributes.Select(attribute => (attribute.Tag, attribute.Value)));
            Assert.Equal(10506240, host.Measurement.MeasurementEnabledAttribute.Identifier);
            Assert.Equal("SemMeasurementEnabled", host.Measurement.MeasurementEnabledAttribute.Tag);
            // The choices are listed in order, so a mask type of 1 selects the second entry,
            // "Custom", as the tier two test does.
            Assert.Equal(new[] { "Standard", "Custom" }, host.AttributeDictionary["SemMaskType"].Choices.Values.Cast<string>());
            Assert.Equal(Units.Second, host.AttributeDictionary["SemSweepTimeInterval"].UnitsChecker.Units);
        }

        [Fact]
        public void ValuesOutsideARangeOrTheChoicesAreRefused()
        {
            // Span defaults to auto, and while auto is on a span edit throws
            // InvalidOperationException. Turning auto off first lets the "0" edit reach the range
            // check.
            host.Edit("SemSpanAuto", "false");

            Assert.Throws<ArgumentOutOfRangeException>(() => host.Edit("SemSpan", "0"));
            Assert.Throws<ArgumentOutOfRangeException>(() => host.Edit("SemNumberOfAnalysisThreads", "11"));
            Assert.Throws<ArgumentOutOfRangeException>(() => host.Edit("SemMaskType", "2"));
            // None of the refused edits took effect: the span is still 66e6, the thread count 1
            // and the mask type 0.
            Assert.Equal((66e6, 1L, 0L), (host.AttributeDictionary["SemSpan"].Value,
                host.AttributeDictionary["SemNumberOfAnalysisThreads"].Value, host.AttributeDictionary["SemMaskType"].Value));
        }

        [Fact]
        public void TheReadOnlyCarrierIbwRefusesAWrite()
        {
            Assert.Throws<InvalidOperationException>(() => host.Edit("SemCarrierIntegrationBandwidth", "20e6"));
        }

        [Theory]
        [InlineData("SemSpanAuto", "SemSpan", "40e6")]
        [InlineData("SemSweepTimeAuto", "SemSweepTimeInterval", "0.002")]
        public void SpanAndSweepTimeAreEditableOnlyWhileTheirAutoSwitchIsOff(string autoTag, string tag, string value)
        {
            // Both auto switches default to true, so the first edit is refused before the switch
            // is turned off.
            Assert.Throws<InvalidOperationException>(() => host.Edit(tag, value));

            host.Edit(autoTag, "false");
            host.Edit(tag, value);

            // The value is parsed with the invariant culture so "0.002" gives the same double
            // whatever the thread's culture is.
            Assert.Equal(double.Parse(value, System.Globalization.CultureInfo.InvariantCulture), host.AttributeDictionary[tag].Value);
        }

        [Fact]
        public void DataCaptureTagsNameTheSettingsThatNeedANewCapture()
        {
            // Only span, sweep time and averaging enable or count are listed here. Mask, carrier
            // bandwidth and thread count are absent.
            Assert.Equal(new[] { "SemSpanAuto", "SemSpan", "SemSweepTimeAuto", "SemSweepTimeInterval", "SemAveragingEnabled", "SemAveragingCount" },
                host.Measurement.GetDataCaptureConfigurationAttributesTag());
        }

        [Fact]
        public void TierOnePanelShowsSpanAndSweepTimeWithTheirAutoSwitches()
        {
            var panel = (IMeasurementSettingsPanelMultipleMeasurements)host.Measurement.SettingsPanel;

            IEnumerable<IViewModelAttribute> viewModels = panel.CreateTier1ViewModelAttributes(new SettingsPanelBuilder(),
                host.AttributeDictionary, host.CollectionDictionary);

            // Each entry pairs the value with its auto switch, value first, as the Tags helper
            // joins them.
            Assert.Equal(new[] { "SemSpan SemSpanAuto", "SemSweepTimeInterval SemSweepTimeAuto" }, viewModels.Select(Tags));
        }

        [Fact]
        public void TierTwoPanelIsLaidOutWhenTheHostAsks()
        {
            var panel = (IMeasurementSettingsPanelMultipleMeasurements)host.Measurement.SettingsPanel;
            // Assert.Single fails unless exactly one item comes back. The edits that follow come
            // after the item exists, so the layout reflects the values read when
            // CreateViewModelAttributes runs.
            IInstrumentPanelsTierTwoListItem item = Assert.Single(panel.CreateTierTwoListItems(new SettingsPanelBuilder(),
                host.AttributeDictionary, host.CollectionDictionary));
            host.Edit("SemMaskType", "1");
            host.Edit("NumberOfOffsets", "2");

            List<IViewModelAttribute> viewModels = item.CreateViewModelAttributes().ToList();

            Assert.Equal(("SEM", "Spectral Emission Mask"), (item.Label, item.Key));
            Assert.Equal(new[] { "Reference Level Headroom", "Frequency Axis Type", "Offset", "Span", "Sweep Time", "Averaging" },
                viewModels.Select(viewModel => viewModel.Label));
            string offsetTags = "StartFrequency StopFrequency Sideband RelativeLimitStart RelativeLimitStop";
            // With NumberOfOffsets at 2, the Offset group holds two identical rows of five offset
            // settings.
            Assert.Equal(new[] { offsetTags, offsetTags }, viewModels[2].Children.Select(Tags));
            Assert.Equal(new[] { "SemSpan SemSpanAuto" }, viewModels[3].Children.Select(Tags));
            Assert.Equal(new[] { "SemSweepTimeInterval SemSweepTimeAuto" }, viewModels[4].Children.Select(Tags));
            Assert.Equal(new[] { "SemAveragingEnabled", "SemAveragingCount" }, viewModels[5].Children.Select(Tags));
        }

        /// <summary>
        /// Joins a view model's attribute tags with spaces, so a value bound with its switch reads
        /// "SemSpan SemSpanAuto".
        /// </summary>
        private static string Tags(IViewModelAttribute viewModel) => string.Join(" ", viewModel.Attributes.Select(attribute => attribute.Tag));
    }
}
