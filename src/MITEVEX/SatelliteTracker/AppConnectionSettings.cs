/*
 * Exposes the server port held in the app's settings object through IConnectionSettings, and
 * writes each change to the stored settings at once.
 */
namespace MITEVEX.SatelliteTracker
{
    using ZenvoLix;

    class AppConnectionSettings : IConnectionSettings
    {
        private Properties.Settings _Settings;

        public AppConnectionSettings(Properties.Settings settings)
        {
            _Settings = settings;
        }

        public ushort ServerPort
        {
            get => _Settings.ServerPort;

            set
            {
                _Settings.ServerPort = value;

                // Saving on every assignment keeps the new port across restarts without a separate
                // save call.
                _Settings.Save();
            }
        }
    }
}
