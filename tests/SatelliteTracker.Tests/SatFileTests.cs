/*
 * Checks SatFileLoader on temporary files whose lines hold a time, RA and Dec. It also checks that
 * FmMain, when a second instance hands it a new file, loads that file while keeping a ticked
 * interval override.
 */
using System;
using System.IO;
using System.Windows.Forms;
using MITEVEX.SatelliteTracker;
using Xunit;
using static SatelliteTracker.Tests.FormControls;

namespace SatelliteTracker.Tests
{
    public class SatFileTests
    {
        private static string WriteTemp(string text)
        {
            var path = Path.GetTempFileName();
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void LoadReadsPointsTimesAndInterval()
        {
            // The blank line between points is skipped, which leaves three points.
            var satFile = SatFileLoader.Load(WriteTemp(
                "2026-12-24T18:30:00.000Z,120.5,-10\n\n2026-12-24T18:30:05.000Z,121,-9\n2026-12-24T18:30:10.000Z,122,-8.25\n"));

            Assert.Equal(3, satFile.RDDegPoints.Count);
            Assert.Equal(new DateTime(2026, 12, 24, 18, 30, 0, DateTimeKind.Utc), satFile.UtcFirst);
            Assert.Equal(DateTimeKind.Utc, satFile.UtcLast.Kind);
            // A DateTime built without a kind is Unspecified, and DateTime equality compares only
            // ticks, so this holds alongside the Kind check above.
            Assert.Equal(new DateTime(2026, 12, 24, 18, 30, 10), satFile.UtcLast);
            Assert.Equal(120.5, satFile.RDDegPoints[0].RA);
            Assert.Equal(-8.25, satFile.RDDegPoints[2].Dec);
            // 18:30:00 to 18:30:10 across three points gives 5000 ms, which is both the first step
            // and the span divided by two steps; the override then replaces it.
            Assert.Equal(5000, satFile.IntervalMillisec);

            satFile.IntervalMillisecOverride = 250;
            Assert.Equal(250, satFile.IntervalMillisec);
        }

        [Fact]
        public void MissingMalformedAndEmptyFilesAreRefused()
        {
            // A random file name in the temp folder does not exist; ThrowsAny accepts any
            // IOException subtype, such as FileNotFoundException.
            Assert.ThrowsAny<IOException>(() => SatFileLoader.Load(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".csv")));
            // Refused in turn: a line with only two fields, an RA that is not a number, and a file
            // of blank lines with no points at all.
            Assert.Throws<FormatException>(() => SatFileLoader.Load(WriteTemp("2026-12-24T18:30:00Z,120\n")));
            Assert.Throws<FormatException>(() => SatFileLoader.Load(WriteTemp("2026-12-24T18:30:00Z,x,1\n")));
            Assert.Throws<FormatException>(() => SatFileLoader.Load(WriteTemp("\n\n")));
        }

        [Fact]
        public void FileHandedOnWhileOverrideIsTickedTakesTheOverride()
        {
            var pass = "2026-12-24T18:30:00.000Z,120,-10\n2026-12-24T18:30:05.000Z,121,-9\n";
            // This manager takes port 11892 as the first instance, so the sender built later on
            // the same port is the second and delivers to the form.
            using var pim = new ProgramInstanceManager(11892);
            using var form = new FmMain(new CliOption { InFile = WriteTemp(pass) }, pim);
            form.Show();
            Find<CheckBox>(form, "CbOverrideInterval").Checked = true;
            Find<NumericUpDown>(form, "NudOverrideIntervalMs").Value = 2000;

            var second = WriteTemp(pass);
            using var sender = new ProgramInstanceManager(11892);
            sender.SendToFirstInstance(new CliOption { InFile = second });
            // Pumping messages lets the form handle the delivery; PumpUntil gives up after 5 s,
            // and the asserts below then fail.
            PumpUntil(() => Find<Label>(form, "LbFilePath").Text == Path.GetFullPath(second));

            Assert.Equal(Path.GetFullPath(second), Find<Label>(form, "LbFilePath").Text);
            // 2000 shows the ticked override surviving the reload, since the file's own step is
            // 5000 ms.
            Assert.Equal("2000", Find<Label>(form, "LbIntervalMs").Text);
        }
    }
}
