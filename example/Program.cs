// Starts the SEM plug-in as the host does and prints what it offers:
//   dotnet run --project example -- [INPUT] [Tag=Value ...]
// INPUT is what the instrument reported (see InstrumentSession); each Tag=Value or Tag[i]=Value is a user's edit.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using NationalInstruments.InstrumentFramework.RFSigAn;

namespace Example
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            // The first argument without '=' is the input file, and any later ones are ignored. A
            // path containing '=' would be taken as an edit.
            string input = args.FirstOrDefault(arg => !arg.Contains('='));
            InstrumentSession session = null;
            if (input != null)
            {
                using TextReader reader = File.OpenText(input);
                // The using declaration disposes the reader when this block ends, just after Load.
                session = InstrumentSession.Load(reader);
            }
            // With a null session the host still builds every setting, panel and trace. Only
            // reading results needs the session.
            var host = new Host(session);
            IMeasurement measurement = host.Measurement;
            Console.WriteLine($"Factory: {host.Factory.MeasurementName}, enabled attribute {host.Factory.MeasurementEnabledAttributeIdentifier}");
            Console.WriteLine($"Measurement: {measurement.Name} ({measurement.ShortName}), composite: {measurement.SupportsCompositeMeasurement}");

            foreach (string edit in args.Where(arg => arg.Contains('=')))
            {
                // Limit 2 keeps any further '=' in the value, so "X=a=b" sets X to "a=b". Edits
                // run in argument order, so each one sees the values left by the ones before it.
                string[] parts = edit.Split('=', 2);
                // A refused edit is reported and the rest still run. ArgumentOutOfRangeException
                // counts as an ArgumentException, while any other exception type ends the program.
                try
                {
                    host.Edit(parts[0], parts[1]);
                    Console.WriteLine($"Edit {edit}: done");
                }
                catch (Exception error) when (error is ArgumentException || error is InvalidOperationException
                    || error is FormatException || error is KeyNotFoundException)
                {
                    Console.WriteLine($"Edit {edit}: refused: {error.Message}");
                }
            }

            Console.WriteLine("Settings:");
            host.ModeAttributes.Concat(host.Attributes).ToList().ForEach(attribute => Console.WriteLine("  " + Describe(host, attribute)));
            foreach (IRepeatedAttributesCollection collection in host.AttributeCollections)
            {
                Console.WriteLine($"{collection.CountAttribute.Group} settings: {Describe(host, collection.CountAttribute)}");
                // Counting groups by index prints the same i that a user writes as Tag[i] in an
                // edit.
                for (int index = 0; index < collection.Groups.Count; index++)
                {
                    Console.WriteLine($"  {collection.CountAttribute.Group} {index}:");
                    foreach (IDriverAttribute attribute in collection.Groups[index].Attributes)
                        Console.WriteLine($"    {Describe(host, attribute)} {Selectors(attribute)}");
                }
            }
            Console.WriteLine("Data capture tags: " + string.Join(", ", measurement.GetDataCaptureConfigurationAttributesTag()));

            // This is a direct cast, so a panel without the multiple-measurements interface throws
            // InvalidCastException here.
            var panel = (IMeasurementSettingsPanelMultipleMeasurements)measurement.SettingsPanel;
            var builder = new SettingsPanelBuilder();
            Console.WriteLine("Tier 1 panel:");
            PrintViewModels(panel.CreateTier1ViewModelAttributes(builder, host.AttributeDictionary, host.CollectionDictionary), "  ");
            foreach (IInstrumentPanelsTierTwoListItem item in panel.CreateTierTwoListItems(builder, host.AttributeDictionary, host.CollectionDictionary))
            {
                Console.WriteLine($"Tier 2 panel: {item.Label} (key {item.Key})");
                PrintViewModels(item.CreateViewModelAttributes(), "  ");
            }

            // The program stops here because ReadResults would use the null session for any
            // enabled result.
            if (session == null)
            {
                Console.WriteLine("No instrument input: results and traces are not read.");
                return;
            }
            host.ReadResults();
            Console.WriteLine("Primary results:");
            // A primary result shows a value only if the same object is in Results or
            // ResultCollections, since those are the only attributes ReadResults reads.
            measurement.PrimaryResultsAttributes.ToList().ForEach(result => Console.WriteLine($"  {result.DisplayName} = {host.ShowResult(result)}"));
            Console.WriteLine("Results:");
            host.Results.ForEach(result => Console.WriteLine($"  {result.DisplayName} = {host.ShowResult(result)}"));
            foreach (IRepeatedAttributesCollection collection in host.ResultCollections)
            {
                string group = collection.CountAttribute.Group;
                Console.WriteLine($"{group} results: {collection.CountAttribute.DisplayName} = {host.ShowResult(collection.CountAttribute)}");
                for (int index = 0; index < collection.Groups.Count; index++)
                {
                    // For each group, the formatter splits the collection's results into subgroups
                    // of tag and display-name pairs. A tag missing from the group throws
                    // KeyNotFoundException, which nothing here catches.
                    foreach (string subgroup in host.Formatter.GetRepeatedAttributesSubgrouping(group))
                    {
                        IEnumerable<string> cells = host.Formatter.GetAttributeIdentifierAndDisplayNamePairListForSubGroup(subgroup).Select(column =>
                            $"{column.Item2} = {host.ShowResult(AttributeUtility.GetAttributeFromTag(collection.Groups[index].Attributes, column.Item1))}");
                        Console.WriteLine($"  {group} {index} {subgroup}: {string.Join(" | ", cells)}");
                    }
                }
            }

            foreach (ITrace trace in host.Traces)
            {
                string visible = measurement.DefaultVisibleTraces.Contains(trace) ? "visible by default" : "hidden by default";
                Console.WriteLine($"Trace \"{trace.Label}\": against {Describe(host, trace.ReferenceLevel)}, {Describe(host, trace.FrequencyAxisType)}; "
                    + $"{(host.IsAvailable(trace) ? "available" : "unavailable")}, {visible}");
                // An unavailable trace is listed, but its spectra are not fetched.
                if (!host.IsAvailable(trace))
                    continue;
                foreach (IDriverAttribute spectrum in trace.Spectra)
                {
                    Spectrum curve = host.Fetch(spectrum);
                    // A spectrum attribute must have a units checker, since its Units is read here
                    // without a null check.
                    Console.WriteLine(curve == null ? $"  {spectrum.DisplayName}: not measured"
                        : $"  {spectrum.DisplayName} ({spectrum.UnitsChecker.Units}), from {Number(curve.StartFrequency)} Hz every {Number(curve.FrequencyIncrement)} Hz: "
                            + string.Join(" ", curve.Data.Select(value => Number(value))));
                }
            }
        }

        /// <summary>
        /// Example: Reference Level at its default prints "Reference Level [ReferenceLevel] = 0 dBm
        /// (enabled)".
        /// </summary>
        private static string Describe(Host host, IDriverAttribute attribute)
        {
            return $"{attribute.DisplayName} [{attribute.Tag}] = {Host.Format(attribute)} ({(host.IsEnabled(attribute) ? "enabled" : "disabled")})";
        }

        /// <summary>
        /// Example: a selector named X with index 2 prints "{X 2}", and no selectors print "{}".
        /// </summary>
        private static string Selectors(IDriverAttribute attribute)
        {
            return "{" + string.Join(", ", attribute.Selectors.Select(selector => $"{selector.Key} {selector.Value}")) + "}";
        }

        /// <summary>
        /// Invariant culture keeps '.' as the decimal point whatever the machine's locale.
        /// </summary>
        private static string Number(double value) => value.ToString(CultureInfo.InvariantCulture);

        /// <summary>
        /// Recurses into the children, indenting two more spaces per level. Null Children count as
        /// empty, and a label with no attributes prints alone.
        /// </summary>
        private static void PrintViewModels(IEnumerable<IViewModelAttribute> viewModels, string indent)
        {
            foreach (IViewModelAttribute viewModel in viewModels)
            {
                string attributes = string.Join(", ", viewModel.Attributes.Select(attribute => $"{attribute.DisplayName} = {Host.Format(attribute)}"));
                Console.WriteLine($"{indent}{viewModel.Label}{(attributes.Length > 0 ? ": " + attributes : "")}");
                PrintViewModels(viewModel.Children ?? new List<IViewModelAttribute>(), indent + "  ");
            }
        }
    }
}
