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
        public Range(long min, long max)
        {
            Min = min;
            Max = max;
        }

        public long Min { get; }

        public long Max { get; }

        public bool IsInRange(long value) => value >= Min && value <= Max;
    }
}
