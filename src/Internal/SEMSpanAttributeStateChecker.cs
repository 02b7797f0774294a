using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.Sem.Internal
{
    /// <summary>
    /// Enables the Span setting only while Auto Span is off; with Auto Span on, the measurement
    /// chooses the span itself.
    /// </summary>
    internal sealed class SEMSpanAttributeStateChecker : AutoAttributeStateChecker
    {
        public SEMSpanAttributeStateChecker()
            : base(AttributeTag.SemSpanAuto.ToString(), false)
        {
        }
    }
}
