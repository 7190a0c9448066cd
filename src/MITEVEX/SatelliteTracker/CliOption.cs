using System.Collections.Generic;

using CommandLine;
using CommandLine.Text;

namespace MITEVEX.SatelliteTracker
{
    /// <summary>
    /// Command line option class.
    /// </summary>
    /// <remarks>
    /// Instance of this class is lazily constructed with the specified command line arguments
    ///     and then only provides read-only view of it.
    /// All setters are for less typing, don't use them.
    /// </remarks>
    public class CliOption
    {
        [Option(Required = false, HelpText = "Specifies the .csv file to load.")]
        public string InFile { get; set; }

        /// <summary>
        /// Nullable, so an omitted option can be told apart from a given one and the last value set
        /// in the UI is used instead.
        /// </summary>
        [Option(Required = false, HelpText = "Epoch of RA Dec points in .csv file. Either 'J2000' or 'JNow'. If not specified, use last value that was set in UI.")]
        public Epoch? Epoch { get; set; }

        /// <summary>
        /// Nullable: when absent, tracking follows the times in the .csv file.
        /// </summary>
        [Option(Required = false, HelpText = "Set test countdown seconds. Without this argument, tracking starts at the time specified in the .csv file. With this argument, tracking starts countdown seconds after the time sending data to SynScan app began. This means that mount has about countdown seconds to slewTo the first point.")]
        public uint? Countdown { get; set; }

        [Option(Required = false, Default = false, HelpText = "Send satellite data to mount at program launch. This implies first connecting to SynScan app and sending a set mount clock command. When using this argument, the 'infile' argument is required.")]
        public bool Start { get; set; }

        /// <summary>
        /// Shown in the generated help text as a sample invocation.
        /// </summary>
        [Usage]
        public static IEnumerable<Example> Examples =>
            new List<Example>() {
                new Example("Load 'my sat.csv' and start sending data at program launch", new CliOption() { InFile = "my sat.csv", Start = true })
            };
    }
}
