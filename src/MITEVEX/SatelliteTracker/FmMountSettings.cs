using System;
using System.Windows.Forms;
using MITEVEX.SatelliteTracker.Properties;
using ZenvoLix;

namespace MITEVEX.SatelliteTracker
{
    /// <summary>
    /// Edits how the mount-control app is reached. OK keeps the values, Cancel drops them.
    /// </summary>
    public partial class FmMountSettings : Form
    {
        private readonly IConnectionSettings connectionSettings;

        public FmMountSettings(IConnectionSettings connectionSettings)
        {
            InitializeComponent();

            this.Icon = Resources.Icon;

            this.connectionSettings = connectionSettings;
        }

        /// <summary>
        /// The form is kept and shown again, so the stored values are read each time it is shown.
        /// </summary>
        private void FmMountSettings_VisibleChanged(object sender, EventArgs e)
        {
            if (!Visible)
                return;

            NudPort.Value = this.connectionSettings.ServerPort;
            NudTimeout.Value = Settings.Default.CommTimeoutMs;
            NudRetries.Value = Settings.Default.CommRetries;
            RbSearch.Checked = Settings.Default.ConnectSearchDevice;
            RbHost.Checked = !Settings.Default.ConnectSearchDevice;
            TbHost.Text = Settings.Default.ConnectHost;
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            this.connectionSettings.ServerPort = (ushort)NudPort.Value;
            Settings.Default.CommTimeoutMs = NudTimeout.Value;
            Settings.Default.CommRetries = NudRetries.Value;
            Settings.Default.ConnectSearchDevice = RbSearch.Checked;
            Settings.Default.ConnectHost = TbHost.Text;
            Settings.Default.Save();

            this.DialogResult = DialogResult.OK;
        }
    }
}
