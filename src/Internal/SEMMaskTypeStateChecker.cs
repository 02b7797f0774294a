using System;
using System.Collections.Generic;

using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan.Sem.Internal
{
    /// <summary>
    /// Enables the offset settings only while Mask Type is Custom; a standard mask fixes them.
    /// </summary>
    internal sealed class SEMMaskTypeStateChecker : IStateChecker
    {
        /// <summary>
        /// The Mask Type value that MeasurementAttributes lists as "Custom".
        /// </summary>
        private const long CustomMaskType = 1L;

        private static readonly string MaskTypeTag = AttributeTag.SemMaskType.ToString();

        public bool IsEnabled(Dictionary<string, IDriverAttribute> attributeDictionary)
        {
            return Convert.ToInt64(attributeDictionary[MaskTypeTag].Value) == CustomMaskType;
        }
    }
}
