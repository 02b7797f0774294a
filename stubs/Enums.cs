// Stand-in for the host framework's attribute enumerations: tags, access and update behaviour.
// Every tag value is distinct, so a tag names one attribute wherever it is produced.
namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    /// <summary>The tags that name attributes; ToString() of a member is the attribute's tag.</summary>
    public enum AttributeTag
    {
        ReferenceLevel = 1,
        ReferenceLevelHeadroom,
        FrequencyAxisType,
        DetectorMethod,
        DetectorResolutionBandwidth,
        DetectorResolutionBandwidthUnit,
        Offset,

        SemMaskType = 300,
        SemCarrierIntegrationBandwidth,
        SemSpanAuto,
        SemSpan,
        SemSweepTimeAuto,
        SemSweepTimeInterval,
        SemAveragingEnabled,
        SemAveragingCount,
        SemAveragingType,
        SemAmplitudeCorrectionType,
        SemAllTracesEnabled,
        SemNumberOfAnalysisThreads,
        SemResultsMeasurementStatus,
        SemTraceData,
        SemCompositeMaskTrace,
        SemMeasurementEnabled = 318,

        StartFrequency = 320,
        StopFrequency,
        Sideband,
        RelativeLimitStart,
        RelativeLimitStop,

        OffsetLowerAbsolutePower = 330,
        OffsetLowerAbsolutePeakPower,
        OffsetLowerMargin,
        OffsetLowerMarginAbsolutePower,
        OffsetLowerMarginFrequency,
        OffsetLowerMarginRelativePower,
        OffsetLowerMeasurementStatus,
        OffsetLowerPeakFrequency,
        OffsetLowerRelativePower,
        OffsetLowerRelativePeakPower,
        OffsetLowerStartFrequency,
        OffsetLowerStopFrequency,
        NumberOfOffsets = 343,
        OffsetIndex,
        OffsetUpperAbsolutePower,
        OffsetUpperAbsolutePeakPower,
        OffsetUpperMargin,
        OffsetUpperMarginAbsolutePower,
        OffsetUpperMarginFrequency,
        OffsetUpperMarginRelativePower,
        OffsetUpperMeasurementStatus,
        OffsetUpperPeakFrequency,
        OffsetUpperRelativePower,
        OffsetUpperRelativePeakPower,
        OffsetUpperStartFrequency,
        OffsetUpperStopFrequency,
    }

    /// <summary>Who may write an attribute.</summary>
    public enum AttributeAccess
    {
        ReadWrite,
        ReadOnly,
        VectorModeReadOnly,
        MonitorModeReadOnly,
        Output,
    }

    /// <summary>What a change of the attribute asks of the host.</summary>
    public enum UpdateBehavior
    {
        Nothing,
        RequiresNewMeasurement,
        Selector,
        InitiateOnly,
        OnCommit,
        Fetch,
    }
}
