// Stand-in for the instrument: a session holding what a measurement reported (result values by
// identifier and selectors, and named spectra), read from a plain text file. It computes nothing.
//   result   <identifier> <selectors> <value>
//   spectrum <name> <selectors> <start frequency> <frequency increment> <value> <value> ...
// <selectors> is Name=Index pairs joined by commas, in any order; lines starting with # are comments.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace NationalInstruments.InstrumentFramework.RFSigAn
{
    public sealed class InstrumentSession
    {
        private readonly Dictionary<string, double> results = new Dictionary<string, double>();
        private readonly Dictionary<string, Spectrum> spectra = new Dictionary<string, Spectrum>();

        public static InstrumentSession Load(TextReader reader)
        {
            var session = new InstrumentSession();
            string line;
            while ((line = reader.ReadLine()) != null)
            {
                string[] fields = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (fields.Length == 0 || fields[0].StartsWith("#"))
                    continue;
                string key = Key(fields[1], fields[2].Split(','));
                if (fields[0] == "result")
                    session.results[key] = Number(fields[3]);
                else if (fields[0] == "spectrum")
                    session.spectra[key] = new Spectrum(Number(fields[3]), Number(fields[4]), fields.Skip(5).Select(field => (float)Number(field)).ToArray());
                else
                    throw new FormatException($"Unknown instrument entry '{fields[0]}'");
            }
            return session;
        }

        public bool TryGetResult(int identifier, Dictionary<string, int> selectors, out double value)
        {
            return results.TryGetValue(Key(identifier.ToString(CultureInfo.InvariantCulture), Pairs(selectors)), out value);
        }

        /// <summary>The named spectrum for these selectors, or null if the instrument reported none.</summary>
        public Spectrum GetSpectrum(string name, Dictionary<string, int> selectors)
        {
            return spectra.GetValueOrDefault(Key(name, Pairs(selectors)));
        }

        private static IEnumerable<string> Pairs(Dictionary<string, int> selectors) => selectors.Select(selector => $"{selector.Key}={selector.Value}");

        private static string Key(string name, IEnumerable<string> selectorPairs) => name + " " + string.Join(",", selectorPairs.OrderBy(pair => pair, StringComparer.Ordinal));

        private static double Number(string text) => double.Parse(text, CultureInfo.InvariantCulture);
    }
}

namespace NationalInstruments.InstrumentFramework.RFmx.Wlan
{
    /// <summary>The WLAN mode's fetches from the instrument.</summary>
    public static class StaticModeOperations
    {
        public static Spectrum FetchSemSpectrum(InstrumentSession session, Dictionary<string, int> selectors)
        {
            return session.GetSpectrum("SemSpectrum", selectors);
        }

        public static Spectrum FetchSemCompositeMaskTrace(InstrumentSession session, Dictionary<string, int> selectors)
        {
            return session.GetSpectrum("SemCompositeMask", selectors);
        }
    }
}
