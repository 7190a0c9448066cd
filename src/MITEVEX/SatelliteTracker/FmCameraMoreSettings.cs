/*
 * A dialog that shows and edits an ASCOM camera's binning and subframe settings. When the dialog
 * is shown, ReadSettings copies sensor size, bin limits and current values from the driver into
 * the controls, then clears each spin box's Tag. A later edit sets that Tag, and Save writes back
 * only the flagged values. Apply saves and then reads everything again, while Save saves and then
 * closes. Driver errors go to a message box instead of propagating.
 */
using ASCOM;
using System;
using System.Windows.Forms;

namespace MITEVEX.SatelliteTracker
{
    using ASCOM.Common.DeviceInterfaces;

    public partial class FmCameraMoreSettings : Form
    {
        private readonly ASCOM.Com.DriverAccess.Camera camera;

        public FmCameraMoreSettings(ASCOM.Com.DriverAccess.Camera camera)
        {
            InitializeComponent();

            this.Icon = Properties.Resources.Icon;

            this.camera = camera;
        }

        private void FmCameraMoreSettings_Shown(object sender, EventArgs e)
        {
            ReadSettings();
        }

        private void ReadSettings()
        {
            try
            {
                LbCameraXSize.Text = this.camera.CameraXSize.ToString();
                LbCameraYSize.Text = this.camera.CameraYSize.ToString();

                // Maximums are set before the values, since NumericUpDown rejects a Value outside
                // its range.
                NudBinX.Maximum = this.camera.MaxBinX;
                NudBinY.Maximum = this.camera.MaxBinY;

                NudBinX.Value = this.camera.BinX;
                NudBinY.Value = this.camera.BinY;

                // Integer division gives the widest subframe at the current binning, e.g. 4000
                // pixels at bin 2 gives 2000.
                LbAtMostNumX.Text = (this.camera.CameraXSize / this.camera.BinX).ToString();
                LbAtMostNumY.Text = (this.camera.CameraYSize / this.camera.BinY).ToString();

                NudNumX.Value = this.camera.NumX;
                NudNumY.Value = this.camera.NumY;

                NudStartX.Value = this.camera.StartX;
                NudStartY.Value = this.camera.StartY;

                // The assignments above raised nud_ValueChanged and flagged every box, so the
                // flags are cleared last. Only edits made after this count as changes.
                NudBinX.Tag = null;
                NudBinY.Tag = null;
                NudNumX.Tag = null;
                NudNumY.Tag = null;
                NudStartX.Tag = null;
                NudStartY.Tag = null;
            }
            catch (DriverException ex)
            {
                MessageBox.Show(this, ex.Message);
            }
        }

        private void nud_ValueChanged(object sender, EventArgs e)
        {
            NumericUpDown nud = (NumericUpDown)sender;
            // Any non-null Tag marks the box as edited until ReadSettings resets it.
            nud.Tag = true;
        }

        private static bool HasChange(NumericUpDown nud)
        {
            return nud.Tag != null;
        }

        private void Save()
        {
            try
            {
                // Writes happen in order: bin, then size, then start. A driver error skips the
                // remaining writes and leaves their flags set.
                if (HasChange(NudBinX))
                {
                    this.camera.BinX = (short)NudBinX.Value;
                }

                if (HasChange(NudBinY))
                {
                    this.camera.BinY = (short)NudBinY.Value;
                }

                if (HasChange(NudNumX))
                {
                    this.camera.NumX = (int)NudNumX.Value;
                }

                if (HasChange(NudNumY))
                {
                    this.camera.NumY = (int)NudNumY.Value;
                }

                if (HasChange(NudStartX))
                {
                    this.camera.StartX = (int)NudStartX.Value;
                }

                if (HasChange(NudStartY))
                {
                    this.camera.StartY = (int)NudStartY.Value;
                }
            }
            catch (DriverException ex)
            {
                MessageBox.Show(this, ex.Message);
            }
        }

        private void BtnApply_Click(object sender, EventArgs e)
        {
            // Reading again shows what the driver accepted and clears the change flags.
            Save();

            ReadSettings();
        }

        private void BtnSave_Click(object sender, EventArgs e)
        {
            // The dialog closes even after a driver error, because Save catches and reports it.
            Save();

            this.Close();
        }
    }
}
