using System;

namespace MITEVEX.SatelliteTracker
{
    /// <summary>
    /// When a pass runs: at the file's times, or in test mode a delay after the user's action.
    /// </summary>
    public class TrackingTimeInfo
    {
        public DateTime FirstPointTime { get; set; }

        public DateTime LastPointTime { get; set; }

        /// <summary>
        /// When the user asked for the pass, UTC.
        /// </summary>
        public DateTime UserActionTime { get; set; }

        /// <summary>
        /// Null runs the pass at the file's times. Otherwise it starts this many seconds after
        /// UserActionTime and lasts as long as the file's span.
        /// </summary>
        public uint? TestStartTimeDelaySec { get; set; }

        public DateTime StartTime => TestStartTimeDelaySec == null ?
            FirstPointTime : UserActionTime.AddSeconds(TestStartTimeDelaySec.Value);

        public DateTime EndTime => StartTime + (LastPointTime - FirstPointTime);

        /// <summary>
        /// The pass can still be run from UserActionTime: it has not ended yet.
        /// </summary>
        public bool IsValid => UserActionTime < EndTime;
    }
}
