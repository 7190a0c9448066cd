/*
 * Tests the pass timing in TrackingTimeInfo and runs SatelliteTrackingTask.RunAsync three ways:
 * with the ASCOM simulator camera, with a loopback mount that records commands and is cancelled,
 * and with a mount whose replies are all refused. TwoPoints and Parameters build a short two-point
 * pass with a 400 ms camera period and 100 ms exposures. Recorder collects progress reports so the
 * tests can inspect them after the run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MITEVEX.SatelliteTracker;
using Xunit;

namespace SatelliteTracker.Tests
{
    public class TrackingTests
    {
        private class Recorder : IProgress<TrackingProgress>
        {
            public readonly List<TrackingProgress> Reports = new List<TrackingProgress>();
            /// <summary>
            /// Reports are added under a lock, and the tests read them under the same lock, because
            /// Report may be called from another thread.
            /// </summary>
            public void Report(TrackingProgress value) { lock (Reports) Reports.Add(value); }
        }

        /// <summary>
        /// The pass has two RA/Dec points and lasts spanSec seconds from a fixed UTC time.
        /// </summary>
        private static SatFile TwoPoints(double spanSec)
        {
            var first = new DateTime(2026, 12, 24, 18, 30, 0, DateTimeKind.Utc);
            var satFile = new SatFile() { FilePath = "pass.csv", UtcFirst = first, UtcLast = first.AddSeconds(spanSec) };
            satFile.RDDegPoints.Add(new RADec(120, -10));
            satFile.RDDegPoints.Add(new RADec(121.5, -8));
            return satFile;
        }

        /// <summary>
        /// UserActionTime is now, so delaySec places the start that many seconds from now, as the
        /// first test shows.
        /// </summary>
        private static TrackParameters Parameters(SatFile satFile, uint delaySec) => new TrackParameters()
        {
            SatFile = satFile,
            Epoch = Epoch.JNOW,
            TrackingTimeInfo = new TrackingTimeInfo()
            {
                FirstPointTime = satFile.UtcFirst,
                LastPointTime = satFile.UtcLast,
                UserActionTime = DateTime.UtcNow,
                TestStartTimeDelaySec = delaySec
            },
            CameraPeriod = TimeSpan.FromMilliseconds(400),
            CameraExposure = TimeSpan.FromMilliseconds(100)
        };

        [Fact]
        public void TestDelayShiftsThePassAndValidityFollowsTheEnd()
        {
            var first = new DateTime(2026, 12, 24, 18, 30, 0, DateTimeKind.Utc);
            // The user acts one hour after the pass. With no delay, StartTime stays at
            // FirstPointTime, which is before the action, and the pass is not valid.
            var time = new TrackingTimeInfo() { FirstPointTime = first, LastPointTime = first.AddMinutes(5), UserActionTime = first.AddHours(1) };
            Assert.Equal(first, time.StartTime);
            Assert.False(time.IsValid);

            // The start becomes the action time plus 30 s. The end adds the 5 minute pass span, 30
            // + 300 = 330 s, which makes the pass valid.
            time.TestStartTimeDelaySec = 30;
            Assert.Equal(first.AddHours(1).AddSeconds(30), time.StartTime);
            Assert.Equal(first.AddHours(1).AddSeconds(330), time.EndTime);
            Assert.True(time.IsValid);
        }

        [Fact]
        public async Task CameraPassTakesFramesAndLogsTheRun()
        {
            using var camera = new ASCOM.Com.DriverAccess.Camera(ASCOM.Com.DriverAccess.Camera.SimulatorProgID) { Connected = true };
            // A 1.1 s pass at a 400 ms period leaves room for frames starting at 0, 0.4 and 0.8 s,
            // which matches the three frames expected in the log.
            var parameters = Parameters(TwoPoints(1.1), 0);
            parameters.Camera = camera;
            var progress = new Recorder();

            await SatelliteTrackingTask.RunAsync(parameters, CancellationToken.None, progress);

            lock (progress.Reports)
            {
                // The last report that carries Gp must show the pass complete, 1.0.
                Assert.Equal(1.0, progress.Reports.Last(r => r.Gp != null).Gp.Percent);
                Assert.Contains(progress.Reports, r => r.CameraStatus == "Frame 3: Exposing");
                var log = File.ReadAllText(progress.Reports.First(r => r.LogFilePath != null).LogFilePath);
                Assert.Contains("Frame 3: exposure of 0.1 s started", log);
                Assert.Contains("Pass ended, 3 frames", log);
            }
        }

        [Fact]
        public async Task MountGetsThePassAndIsStoppedOnCancel()
        {
            var received = new List<string>();
            using var peer = new LoopbackPeer(cmd => { lock (received) received.Add(cmd); return "Ok," + cmd.Split(',')[0]; });
            // No finder is needed because Connect is given the host directly.
            var mount = new SwMount(peer, null) { CommTimeoutMs = 500 };
            mount.Connect("127.0.0.1");
            // A 60 s pass delayed by 30 s starts well after the 1000 ms cancel fires, so the run
            // is cancelled before the pass begins.
            var parameters = Parameters(TwoPoints(60), 30);
            parameters.Mount = mount;
            using var cancel = new CancellationTokenSource(1000);

            await Assert.ThrowsAnyAsync<OperationCanceledException>(() => SatelliteTrackingTask.RunAsync(parameters, cancel.Token, new Recorder()));

            // StartTime is read after the run; UserActionTime was fixed when the parameters were
            // built, so this is the same start time the mount was sent.
            var startMs = new DateTimeOffset(parameters.TrackingTimeInfo.StartTime).ToUnixTimeMilliseconds();
            // Expected order: SatBegin with the point count, the start in ms, the 60000 ms span
            // and the epoch; one SatPoint per point as index, RA and Dec; then SatEnd; and SatStop
            // last, after the cancel.
            lock (received)
                Assert.Equal(new[] { $"SatBegin,2,{startMs},60000,JNOW", "SatPoint,0,120,-10", "SatPoint,1,121.5,-8", "SatEnd", "SatStop" }, received);
        }

        [Fact]
        public async Task RefusedDataEndsInTrackingTaskException()
        {
            // The peer answers every command with "InvalidValue" instead of an "Ok," reply.
            using var peer = new LoopbackPeer(cmd => "InvalidValue");
            var mount = new SwMount(peer, null) { CommTimeoutMs = 500 };
            mount.Connect("127.0.0.1");
            var parameters = Parameters(TwoPoints(60), 30);
            parameters.Mount = mount;

            await Assert.ThrowsAsync<TrackingTaskException>(() => SatelliteTrackingTask.RunAsync(parameters, CancellationToken.None, new Recorder()));
        }
    }
}
