// Stand-in for the host framework's checkers and formatters. A state checker answers whether an
// attribute is enabled from the other attributes, looked up by tag.
using System.Collections.Generic;

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    public interface IStateChecker
    {
        bool IsEnabled(Dictionary<string, IDriverAttribute> attributeDictionary);
    }

    /// <summary>Always enabled.</summary>
    public class DefaultStateChecker : IStateChecker
    {
        public bool IsEnabled(Dictionary<string, IDriverAttribute> attributeDictionary) => true;
    }

    /// <summary>Enabled while the auto attribute is off, or while it is on when inverted.</summary>
    public class AutoAttributeStateChecker : IStateChecker
    {
        private readonly string dependentAutoAttributeKey;
        private readonly bool inverted;

        public AutoAttributeStateChecker(string dependentAutoAttributeKey, bool inverted)
        {
            this.dependentAutoAttributeKey = dependentAutoAttributeKey;
            this.inverted = inverted;
        }

        public bool IsEnabled(Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return (bool)attributeDictionary[dependentAutoAttributeKey].Value == inverted;
        }
    }

    public interface IUnitsChecker
    {
        Units Units { get; }
    }

    public class DefaultMetricUnitsChecker : IUnitsChecker
    {
        public DefaultMetricUnitsChecker(Units units)
        {
            Units = units;
        }

        public Units Units { get; }
    }

    public interface IDoubleRangeChecker
    {
        bool IsInRange(double value);
    }

    /// <summary>An inclusive range of double values.</summary>
    public class DefaultDoubleRangeChecker : IDoubleRangeChecker
    {
        private readonly double min;
        private readonly double max;

        public DefaultDoubleRangeChecker(double min, double max)
        {
            this.min = min;
            this.max = max;
        }

        public bool IsInRange(double value) => value >= min && value <= max;
    }

    public interface IIntegerRangeChecker
    {
        bool IsInRange(long value);
    }

    public class DefaultIntegerRangeChecker : Range
    {
        public DefaultIntegerRangeChecker(long min, long max) : base(min, max)
        {
        }
    }

    /// <summary>Marks how a double value is shown; the stand-in host prints plain numbers.</summary>
    public interface IDoubleFormatter
    {
    }

    public class FrequencyFormatter : IDoubleFormatter
    {
    }

    public class SecondsFormatter : IDoubleFormatter
    {
    }

    public class LogUnitsFormatter : IDoubleFormatter
    {
    }
}

namespace NationalInstruments.InstrumentFramework.RFmx.RFSigAn
{
    using NationalInstruments.InstrumentFramework.RFSigAn;

    /// <summary>Results are available while the measurement's enabled attribute is on.</summary>
    public class MeasurementResultStateChecker : IStateChecker
    {
        private readonly string measurementEnabledTag;

        public MeasurementResultStateChecker(string measurementEnabledTag)
        {
            this.measurementEnabledTag = measurementEnabledTag;
        }

        public bool IsEnabled(Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return (bool)attributeDictionary[measurementEnabledTag].Value;
        }
    }

    /// <summary>A trace is available while both the measurement and its traces are enabled.</summary>
    public class MeasurementTraceStateChecker : IStateChecker
    {
        private readonly string measurementEnabledTag;
        private readonly string traceEnabledTag;

        public MeasurementTraceStateChecker(string measurementEnabledTag, string traceEnabledTag)
        {
            this.measurementEnabledTag = measurementEnabledTag;
            this.traceEnabledTag = traceEnabledTag;
        }

        public bool IsEnabled(Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return (bool)attributeDictionary[measurementEnabledTag].Value && (bool)attributeDictionary[traceEnabledTag].Value;
        }
    }
}
