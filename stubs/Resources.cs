// Stand-in for the string resources of the host framework and of the WLAN mode.
namespace NationalInstruments.InstrumentFramework.RFSigAn.Resources
{
    public static class Strings
    {
        public const string SpectralEmissionMask = "Spectral Emission Mask";
        public const string SEM = "SEM";
        public const string TraceLabel = "Trace";
        public const string OffsetMeasurementStatusColumnHeaderLabel = "Measurement Status";
        public const string OffsetStartFrequencyColumnHeaderLabel = "Start Frequency";
        public const string OffsetStopFrequencyColumnHeaderLabel = "Stop Frequency";
        public const string OffsetAbsoluteIntegratedPowerColumnHeaderLabel = "Absolute Integrated Power";
        public const string OffsetRelativeIntegratedPowerColumnHeaderLabel = "Relative Integrated Power";
        public const string OffsetAbsolutePeakPowerColumnHeaderLabel = "Absolute Peak Power";
        public const string OffsetRelativePeakPowerColumnHeaderLabel = "Relative Peak Power";
        public const string OffsetPeakFrequencyColumnHeaderLabel = "Peak Frequency";
        public const string OffsetMarginColumnHeaderLabel = "Margin";
        public const string OffsetMarginAbsolutePowerColumnHeaderLabel = "Margin Absolute Power";
        public const string OffsetMarginRelativePowerColumnHeaderLabel = "Margin Relative Power";
        public const string OffsetMarginFrequencyColumnHeaderLabel = "Margin Frequency";
    }
}

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.Resources
{
    public static class Strings
    {
        public const string SEMCompositeMask = "SEM Composite Mask";
    }
}
