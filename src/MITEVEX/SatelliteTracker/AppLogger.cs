/*
 * A logger that always reports itself disabled and drops every message.
 */
namespace MITEVEX.SatelliteTracker
{
    using ZenvoLix;

    class AppLogger : ILogger
    {
        public bool Enabled => false;

        public void Log(string message, params object[] args)
        {

        }
    }
}
