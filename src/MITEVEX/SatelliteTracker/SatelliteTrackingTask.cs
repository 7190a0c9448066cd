/*
 * Runs one satellite pass. The public RunAsync starts a background task that opens a log file in
 * the temp folder, reports its path, and calls the private RunAsync. That method uploads the pass
 * to the mount if one is given, waits for the start time, then polls every 100 ms until the end,
 * starting a camera exposure once per period. Progress goes out as TrackingProgress objects whose
 * null members mean "unchanged". On cancellation the outer method stops the mount and aborts the
 * exposure, then rethrows. Mount and camera driver errors are logged and wrapped in
 * TrackingTaskException. Every mount call is made under a lock on the SwMount object.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using ZenvoLix.SSMConversation;

namespace MITEVEX.SatelliteTracker
{
    public class TrackParameters
    {
        /// <summary>
        /// Null when the mount is not driven.
        /// </summary>
        public SwMount Mount { get; set; }

        /// <summary>
        /// Null when the camera is not driven.
        /// </summary>
        public ASCOM.Com.DriverAccess.Camera Camera { get; set; }

        public SatFile SatFile { get; set; }

        public Epoch Epoch { get; set; }

        /// <summary>
        /// StartTime and EndTime are compared against DateTime.UtcNow, so they must be UTC.
        /// </summary>
        public TrackingTimeInfo TrackingTimeInfo { get; set; }

        /// <summary>
        /// Must be positive: the catch-up loop in the tracking loop adds it until nextFrameTime
        /// passes now, so a zero period would never end.
        /// </summary>
        public TimeSpan CameraPeriod { get; set; }

        public TimeSpan CameraExposure { get; set; }
    }

    /// <summary>
    /// Progress through the pass: 0..1, or null while it has not started.
    /// </summary>
    public class GeneralProgress
    {
        public string Status { get; }

        public double? Percent { get; }

        public GeneralProgress(string status, double? percent)
        {
            Status = status;
            Percent = percent;
        }

        /// <summary>
        /// Lets progress.Report take a GeneralProgress directly. The result has only Gp set, so the
        /// camera status and log path shown stay as they were.
        /// </summary>
        public static implicit operator TrackingProgress(GeneralProgress gp) =>
            new TrackingProgress() { Gp = gp };
    }

    /// <summary>
    /// A progress report; members left null are unchanged.
    /// </summary>
    public class TrackingProgress
    {
        public GeneralProgress Gp { get; set; }

        public string CameraStatus { get; set; }

        public string LogFilePath { get; set; }
    }

    public class TrackingTaskException : Exception
    {
        public TrackingTaskException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    public static class SatelliteTrackingTask
    {
        /// <summary>
        /// Sends the pass to the mount, then waits for its start and takes one camera exposure
        /// every CameraPeriod until its end, logging to a file in the temp folder.
        /// </summary>
        /// <exception cref="OperationCanceledException">Cancelled; the mount and camera are stopped.</exception>
        /// <exception cref="TrackingTaskException">The mount or the camera failed.</exception>
        public static Task RunAsync(TrackParameters parameters, CancellationToken cancellationToken,
            IProgress<TrackingProgress> progress)
        {
            // Because the token is also passed here, a run cancelled before it starts never
            // executes the delegate, so no log file is created.
            return Task.Run(async () =>
            {
                var logFilePath = Path.Combine(Path.GetTempPath(),
                    $"SatelliteTracker-{DateTime.Now:yyyyMMdd-HHmmss}.log");
                // AutoFlush puts each line on disk at once, so the log is complete even if the
                // process stops mid-pass.
                using (var log = new StreamWriter(logFilePath) { AutoFlush = true })
                {
                    void Log(string message) => log.WriteLine($"{DateTime.UtcNow:yyyy-MM-dd HH:mm:ss.fff} {message}");
                    // The path is reported before anything can fail, so a failed run still points
                    // to its log.
                    progress.Report(new TrackingProgress() { LogFilePath = logFilePath });
                    try
                    {
                        await RunAsync(parameters, cancellationToken, progress, Log);
                    }
                    catch (OperationCanceledException)
                    {
                        Log("Cancelled");
                        // Stopping is best effort. A driver error here is only logged, so the
                        // original cancellation still propagates.
                        try
                        {
                            if (parameters.Mount != null)
                                lock (parameters.Mount)
                                    parameters.Mount.StopSatellite();
                            parameters.Camera?.AbortExposure();
                        }
                        catch (Exception ex) when (ex is ConversationException || ex is ASCOM.DriverException)
                        {
                            Log("Stopping failed: " + ex.Message);
                        }
                        // Rethrowing the OperationCanceledException, which carries this token from
                        // Task.Delay, makes the returned task end Canceled rather than Faulted.
                        throw;
                    }
                    catch (Exception ex) when (ex is ConversationException || ex is ASCOM.DriverException)
                    {
                        Log("Error: " + ex.Message);
                        // Only mount conversation and ASCOM driver errors are wrapped. Other
                        // exceptions leave the task unlogged and unchanged.
                        throw new TrackingTaskException(ex.Message, ex);
                    }
                }
            }, cancellationToken);
        }

        private static async Task RunAsync(TrackParameters parameters, CancellationToken cancellationToken,
            IProgress<TrackingProgress> progress, Action<string> log)
        {
            var satFile = parameters.SatFile;
            var time = parameters.TrackingTimeInfo;
            var start = time.StartTime;
            var end = time.EndTime;
            log($"File {satFile.FilePath}: {satFile.RDDegPoints.Count} points, interval {satFile.IntervalMillisec} ms, epoch {parameters.Epoch}");
            log($"Pass from {start:yyyy-MM-dd HH:mm:ss.fff} to {end:yyyy-MM-dd HH:mm:ss.fff} UTC");

            if (parameters.Mount != null)
            {
                progress.Report(new GeneralProgress("Sending data to mount", null));
                // The same lock is taken when stopping on cancel, so a stop cannot interleave with
                // the upload.
                lock (parameters.Mount)
                    parameters.Mount.SendSatelliteData(satFile.RDDegPoints, start, satFile.IntervalMillisec, parameters.Epoch);
                log("Sent the pass to the mount");
            }

            for (var now = DateTime.UtcNow; now < start; now = DateTime.UtcNow)
            {
                progress.Report(new GeneralProgress($"Waiting for start: {start - now:hh\\:mm\\:ss}", null));
                // Waits at most 500 ms, and less when the start is near. For example, with 200 ms
                // left it waits exactly 200 ms, so the loop exits close to the start.
                await Task.Delay(TimeSpan.FromMilliseconds(Math.Min(500, (start - now).TotalMilliseconds)), cancellationToken);
            }
            log("Pass started");

            var camera = parameters.Camera;
            var frame = 0;
            var nextFrameTime = start;
            // If end is not after start, this loop never runs and zero frames are logged. Percent
            // is elapsed over duration: for a 10:00–10:10 pass at 10:02:30 it is 150000 / 600000 =
            // 0.25.
            for (var now = DateTime.UtcNow; now < end; now = DateTime.UtcNow)
            {
                var report = new TrackingProgress()
                {
                    Gp = new GeneralProgress($"Tracking: {end - now:hh\\:mm\\:ss} left",
                        (now - start).TotalMilliseconds / (end - start).TotalMilliseconds)
                };
                if (camera != null)
                {
                    // nextFrameTime begins at start, so the first poll takes frame 1 at once.
                    if (now >= nextFrameTime)
                    {
                        camera.StartExposure(parameters.CameraExposure.TotalSeconds, true);
                        frame++;
                        // Advances by whole periods past now, so late frames are skipped rather
                        // than queued. With a 2 s period and a frame due at start+4 s but taken at
                        // start+5.1 s, the next frame is at start+6 s.
                        while (nextFrameTime <= now)
                            nextFrameTime += parameters.CameraPeriod;
                        log($"Frame {frame}: exposure of {parameters.CameraExposure.TotalSeconds} s started");
                    }
                    // The camera state is read on every poll, not only when an exposure starts.
                    report.CameraStatus = $"Frame {frame}: {camera.CameraState}";
                }
                progress.Report(report);
                // Cancellation ends the pass here or in the wait loop, by throwing from
                // Task.Delay.
                await Task.Delay(100, cancellationToken);
            }

            log($"Pass ended, {frame} frames");
            progress.Report(new GeneralProgress("Done", 1));
        }
    }
}
