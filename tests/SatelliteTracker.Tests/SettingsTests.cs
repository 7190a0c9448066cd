using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using MITEVEX.SatelliteTracker;
using MITEVEX.SatelliteTracker.Properties;
using Xunit;
using static SatelliteTracker.Tests.FormControls;

// Mono's Windows Forms and its native drawing library are not thread-safe, so the tests that
// open forms must not run beside each other.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SatelliteTracker.Tests
{
    internal static class FormControls
    {
        /// <summary>
        /// The control named <paramref name="name"/> anywhere on <paramref name="form"/>.
        /// </summary>
        internal static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        /// <summary>
        /// Runs the forms' messages until <paramref name="done"/> holds, for up to 5 s.
        /// </summary>
        internal static void PumpUntil(Func<bool> done)
        {
            for (int i = 0; i < 500 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }
    }

    public class SettingsTests
    {
        [Fact]
        public void MountSettingsOkSavesValuesAndCancelDropsThem()
        {
            var cs = new AppConnectionSettings(Settings.Default);
            using var form = new FmMountSettings(cs);
            // Differs from what an earlier run saved, so only this run's save can pass.
            var retries = (Settings.Default.CommRetries + 1) % 10;
            form.Show();
            Find<NumericUpDown>(form, "NudPort").Value = 12000;
            Find<NumericUpDown>(form, "NudRetries").Value = retries;
            Find<RadioButton>(form, "RbHost").Checked = true;
            Find<TextBox>(form, "TbHost").Text = "mount.local";
            Find<Button>(form, "BtnOk").PerformClick();

            // What was saved comes back from the settings file.
            Settings.Default.Reload();
            Assert.Equal(12000, cs.ServerPort);
            Assert.Equal(retries, Settings.Default.CommRetries);
            Assert.False(Settings.Default.ConnectSearchDevice);
            Assert.Equal("mount.local", Settings.Default.ConnectHost);

            form.Hide();
            form.Show();
            Assert.Equal(12000, Find<NumericUpDown>(form, "NudPort").Value);
            Find<NumericUpDown>(form, "NudPort").Value = 13000;
            Find<RadioButton>(form, "RbSearch").Checked = true;
            Find<Button>(form, "BtnCancel").PerformClick();
            Assert.Equal(12000, cs.ServerPort);
            Assert.False(Settings.Default.ConnectSearchDevice);
        }

        [Theory]
        [InlineData("en-US")]
        [InlineData("zh-Hans")]
        public void TimeMessagesFormatATimeSpanInEachLanguage(string culture)
        {
            var ui = Thread.CurrentThread.CurrentUICulture;
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
            try
            {
                var left = new TimeSpan(1, 2, 3, 4);
                Assert.Contains("1.02:03:04", string.Format(Messages.TrackingTimeStartsIn, left));
                Assert.Contains("1.02:03:04", string.Format(Messages.DataTimeLeft, left));
                Assert.Equal(culture == "en-US", Messages.Start == "Start");
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = ui;
            }
        }
    }
}
