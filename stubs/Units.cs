// Stand-in for the host framework's units and integer range types; only the members the plug-in names.
namespace NationalInstruments.InstrumentFramework
{
    /// <summary>The units an attribute's value is shown in.</summary>
    public enum Units
    {
        Unknown,
        None,
        Unitless,
        Hertz,
        Second,
        Decibels,
        DB,
        DBm,
        dBm,
        DecibelRelativeToCarrier,
    }

    /// <summary>An inclusive range of integer values.</summary>
    public class Range : RFSigAn.IIntegerRangeChecker
    {
        private readonly long min;
        private readonly long max;

        public Range(long min, long max)
        {
            this.min = min;
            this.max = max;
        }

        public bool IsInRange(long value) => value >= min && value <= max;
    }
}
