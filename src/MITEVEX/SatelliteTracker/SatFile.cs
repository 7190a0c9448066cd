using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace MITEVEX.SatelliteTracker
{
    /// <summary>
    /// Satellite pass points loaded from a .csv file, equally spaced in time.
    /// </summary>
    public class SatFile
    {
        public string FilePath { get; set; }

        public DateTime UtcFirst { get; set; }

        public DateTime UtcLast { get; set; }

        public List<RADec> RDDegPoints { get; } = new List<RADec>();

        /// <summary>
        /// When not null, used instead of the interval given by the file.
        /// </summary>
        public int? IntervalMillisecOverride { get; set; }

        /// <summary>
        /// The file's span divided evenly between its points, unless overridden.
        /// </summary>
        public int IntervalMillisec => IntervalMillisecOverride ??
            (RDDegPoints.Count < 2 ? 0 :
              (int)Math.Round((UtcLast - UtcFirst).TotalMilliseconds / (RDDegPoints.Count - 1)));
    }

    public static class SatFileLoader
    {
        /// <summary>
        /// Reads lines of "UTC time,RA degrees,Dec degrees", e.g.
        /// "2026-12-24T18:30:00.000Z,123.456,-12.345". Blank lines are skipped.
        /// </summary>
        /// <exception cref="IOException">The file cannot be read.</exception>
        /// <exception cref="FormatException">A line is malformed or there are no points.</exception>
        public static SatFile Load(string path)
        {
            var satFile = new SatFile() { FilePath = Path.GetFullPath(path) };
            var lines = File.ReadAllLines(path);
            for (int i = 0; i < lines.Length; i++)
            {
                if (lines[i].Trim().Length == 0)
                    continue;
                var parts = lines[i].Split(',');
                if (parts.Length != 3
                    || !DateTime.TryParse(parts[0].Trim(), CultureInfo.InvariantCulture,
                         DateTimeStyles.AdjustToUniversal | DateTimeStyles.AssumeUniversal, out var utc)
                    || !double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var ra)
                    || !double.TryParse(parts[2], NumberStyles.Float, CultureInfo.InvariantCulture, out var dec))
                    throw new FormatException($"{path}: line {i + 1} is not 'UTC time,RA deg,Dec deg': {lines[i]}");

                if (satFile.RDDegPoints.Count == 0)
                    satFile.UtcFirst = utc;
                satFile.UtcLast = utc;
                satFile.RDDegPoints.Add(new RADec(ra, dec));
            }

            if (satFile.RDDegPoints.Count == 0)
                throw new FormatException($"{path}: no points.");
            return satFile;
        }
    }
}
