/*
 * Checks that applying the camera settings form to the connected simulated camera keeps a subframe
 * width set together with a new binning, and that the form then shows the camera's new limits.
 */
using System.Windows.Forms;
using MITEVEX.SatelliteTracker;
using Xunit;
using static SatelliteTracker.Tests.FormControls;

namespace SatelliteTracker.Tests
{
    public class CameraSettingsTests
    {
        [Fact]
        public void ApplyWritesBinningBeforeSubframeAndRereads()
        {
            using var camera = new ASCOM.Com.DriverAccess.Camera(ASCOM.Com.DriverAccess.Camera.SimulatorProgID) { Connected = true };
            using var form = new FmCameraMoreSettings(camera);
            form.Show();
            Application.DoEvents();
            // 1280 is the simulated sensor's full width at binning 1, which the form shows once it
            // opens.
            Assert.Equal(1280, Find<NumericUpDown>(form, "NudNumX").Value);

            Find<NumericUpDown>(form, "NudBinX").Value = 2;
            Find<NumericUpDown>(form, "NudNumX").Value = 320;
            Find<Button>(form, "BtnApply").PerformClick();

            // Binning resets the subframe, so the width survives only when written after it.
            Assert.Equal(2, camera.BinX);
            Assert.Equal(320, camera.NumX);
            // 960 is the full height at BinY 1, which this test leaves unchanged.
            Assert.Equal(960, camera.NumY);
            // 640 is the 1280-pixel width divided by the new BinX of 2.
            Assert.Equal("640", Find<Label>(form, "LbAtMostNumX").Text);
        }
    }
}
