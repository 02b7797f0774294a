// Stand-in for the WLAN mode's attribute identifiers. Values that the plug-in casts to AttributeTag
// equal that tag's value; values used as identifiers are distinct.
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan
{
    /// <summary>Identifiers of the WLAN mode's attributes.</summary>
    public enum AttributeID
    {
        SemMeasurementEnabled = (int)AttributeTag.SemMeasurementEnabled,
        StartFrequency = (int)AttributeTag.StartFrequency,
        StopFrequency = (int)AttributeTag.StopFrequency,
        Sideband = (int)AttributeTag.Sideband,
        RelativeLimitStart = (int)AttributeTag.RelativeLimitStart,
        RelativeLimitStop = (int)AttributeTag.RelativeLimitStop,
        NumberOfOffsets = (int)AttributeTag.NumberOfOffsets,
        OffsetIndex = (int)AttributeTag.OffsetIndex,

        SemOffsetCount = 10506300,
        SemOffsetStartFrequency,
        SemOffsetStopFrequency,
        SemOffsetSideband,
        SemOffsetRelativeLimitStart,
        SemOffsetRelativeLimitStop,
        SemMeasurementStatus = 10506310,
        SemAbsoluteIntegratedCarrierOfflinePower,
        SemAbsolutePeakCarrierOfflinePower,
        SemPeakFrequency,
    }

    /// <summary>The SEM result identifiers, whose values are also the results' tags.</summary>
    public enum RFmxWlanMxSemResultAttributeID
    {
        MeasurementStatus = (int)AttributeTag.SemResultsMeasurementStatus,
        AbsoluteIntegratedCarrierOfflinePower = 315,
        AbsolutePeakCarrierOfflinePower = 316,
        PeakFrequency = 317,
    }
}
