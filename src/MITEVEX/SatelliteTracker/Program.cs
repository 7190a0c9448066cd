using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using CommandLine;
using MITEVEX.SatelliteTracker.Properties;

namespace MITEVEX.SatelliteTracker
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        internal static void Main(string[] args)
        {
            var parser = new Parser(s =>
            {
                s.CaseInsensitiveEnumValues = true;
                s.HelpWriter = Console.Out;
            });
            // --help and bad arguments print the usage and end.
            if (!(parser.ParseArguments<CliOption>(args) is Parsed<CliOption> parsed))
                return;
            var opt = parsed.Value;
            // Made absolute so that another instance, started elsewhere, finds the file.
            if (!string.IsNullOrWhiteSpace(opt.InFile))
                opt.InFile = Path.GetFullPath(opt.InFile);

            using (var pim = new ProgramInstanceManager())
            {
                if (!pim.IsFirstInstance)
                {
                    pim.SendToFirstInstance(opt);
                    return;
                }

                if (!string.IsNullOrEmpty(Settings.Default.ChosenCulture))
                    // Also the default for other threads: a second start's options arrive on the listener's.
                    CultureInfo.DefaultThreadCurrentUICulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo(Settings.Default.ChosenCulture);

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new FmMain(opt, pim));
            }
        }
    }
}
