namespace MITEVEX.SatelliteTracker
{
    using System.Resources;

    /// <summary>
    /// Strongly typed access to Messages.resx; the UI culture picks the language.
    /// </summary>
    internal static class Messages
    {
        internal static ResourceManager ResourceManager { get; } =
            new ResourceManager("MITEVEX.SatelliteTracker.Messages", typeof(Messages).Assembly);

        internal static string Cancel => ResourceManager.GetString(nameof(Cancel));

        internal static string Cancelled => ResourceManager.GetString(nameof(Cancelled));

        internal static string CannotConnectToSynScanApp => ResourceManager.GetString(nameof(CannotConnectToSynScanApp));

        internal static string Connect => ResourceManager.GetString(nameof(Connect));

        internal static string DataExpired => ResourceManager.GetString(nameof(DataExpired));

        internal static string DataTimeLeft => ResourceManager.GetString(nameof(DataTimeLeft));

        internal static string Disconnect => ResourceManager.GetString(nameof(Disconnect));

        internal static string Error => ResourceManager.GetString(nameof(Error));

        internal static string FailedToSetMountClock => ResourceManager.GetString(nameof(FailedToSetMountClock));

        internal static string RestartProgramToApplySetting => ResourceManager.GetString(nameof(RestartProgramToApplySetting));

        internal static string Start => ResourceManager.GetString(nameof(Start));

        internal static string TrackingTimeStartsIn => ResourceManager.GetString(nameof(TrackingTimeStartsIn));

        internal static string UsingTestStartTrackingTime => ResourceManager.GetString(nameof(UsingTestStartTrackingTime));
    }
}
