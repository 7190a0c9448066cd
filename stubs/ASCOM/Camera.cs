// Stand-in for the ASCOM camera library. The real library reaches Windows COM camera drivers,
// which cannot run here. It holds only the members the program calls and lists one simulated
// camera that keeps its state and checks values as a camera driver does.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ASCOM.Common.DeviceInterfaces;

namespace ASCOM
{
    public class DriverException : Exception
    {
        public DriverException(string message) : base(message)
        {
        }
    }
}

namespace ASCOM.Common.DeviceInterfaces
{
    /// <summary>
    /// Only two states here: the library's CameraState also has Waiting, Reading, Download and
    /// Error, and this stub goes straight from Exposing back to Idle.
    /// </summary>
    public enum CameraState
    {
        Idle,
        Exposing
    }
}

namespace ASCOM.Com
{
    /// <summary>
    /// An installed driver: its display name and the id it is created with.
    /// </summary>
    public class DriverRegistration
    {
        public string Name { get; set; }
        public string ProgID { get; set; }
    }
}

namespace ASCOM.Com.DriverAccess
{
    public class Camera : IDisposable
    {
        public const string SimulatorProgID = "Simulator.Camera";

        public static List<ASCOM.Com.DriverRegistration> Cameras => new List<ASCOM.Com.DriverRegistration>
        {
            new ASCOM.Com.DriverRegistration { Name = "Simulated camera", ProgID = SimulatorProgID }
        };

        private bool connected;
        private short binX = 1, binY = 1;
        private int numX, numY, startX, startY;
        private DateTime exposureEnd;
        private bool exposing;

        public Camera(string progId)
        {
            if (progId != SimulatorProgID)
                throw new DriverException($"No camera driver is registered as '{progId}'.");
            ResetSubframe();
        }

        public bool Connected
        {
            get => connected;
            set => connected = value;
        }

        /// <summary>
        /// Shows a message box only, where the library opens the driver's own setup dialog.
        /// </summary>
        public void SetupDialog()
        {
            MessageBox.Show($"Simulated camera {CameraXSizeRaw} x {CameraYSizeRaw} pixels, binning up to {MaxBinXRaw} x {MaxBinYRaw}. It has no settings.", "Simulated camera");
        }

        public void Dispose()
        {
            connected = false;
        }

        private const int CameraXSizeRaw = 1280, CameraYSizeRaw = 960;
        private const short MaxBinXRaw = 4, MaxBinYRaw = 4;

        private T Checked<T>(T value)
        {
            if (!connected)
                throw new DriverException("The camera is not connected.");
            return value;
        }

        public double ExposureMin => Checked(0.001);
        public double ExposureMax => Checked(3600.0);
        public double ExposureResolution => Checked(0.001);
        public int CameraXSize => Checked(CameraXSizeRaw);
        public int CameraYSize => Checked(CameraYSizeRaw);
        public short MaxBinX => Checked(MaxBinXRaw);
        public short MaxBinY => Checked(MaxBinYRaw);

        public short BinX
        {
            get => Checked(binX);
            set { binX = CheckBin(value, MaxBinXRaw, "BinX"); ResetSubframe(); }
        }

        public short BinY
        {
            get => Checked(binY);
            set { binY = CheckBin(value, MaxBinYRaw, "BinY"); ResetSubframe(); }
        }

        private short CheckBin(short value, short max, string name)
        {
            Checked(value);
            if (value < 1 || value > max)
                throw new DriverException($"{name} {value} is outside 1..{max}.");
            return value;
        }

        /// <summary>
        /// A binning change makes the subframe the whole binned sensor.
        /// </summary>
        private void ResetSubframe()
        {
            numX = CameraXSizeRaw / binX;
            numY = CameraYSizeRaw / binY;
            startX = startY = 0;
        }

        // Subframe values are in binned pixels and must lie inside the binned sensor.
        public int NumX
        {
            get => Checked(numX);
            set => numX = CheckSubframe(value, startX, value, CameraXSizeRaw / binX, "NumX");
        }

        public int NumY
        {
            get => Checked(numY);
            set => numY = CheckSubframe(value, startY, value, CameraYSizeRaw / binY, "NumY");
        }

        public int StartX
        {
            get => Checked(startX);
            set => startX = CheckSubframe(value, value, numX, CameraXSizeRaw / binX, "StartX");
        }

        public int StartY
        {
            get => Checked(startY);
            set => startY = CheckSubframe(value, value, numY, CameraYSizeRaw / binY, "StartY");
        }

        private int CheckSubframe(int value, int start, int num, int size, string name)
        {
            Checked(value);
            if (start < 0 || num < 1 || start + num > size)
                throw new DriverException($"{name} {value} puts the subframe outside the binned sensor of {size} pixels.");
            return value;
        }

        public CameraState CameraState => Checked(exposing && DateTime.UtcNow < exposureEnd ? CameraState.Exposing : CameraState.Idle);

        /// <summary>
        /// The light argument is ignored here, while in the library it chooses between a light
        /// frame and a dark frame.
        /// </summary>
        public void StartExposure(double duration, bool light)
        {
            if (CameraState != CameraState.Idle)
                throw new DriverException("An exposure is already in progress.");
            if (duration < ExposureMin || duration > ExposureMax)
                throw new DriverException($"Exposure {duration} s is outside {ExposureMin}..{ExposureMax} s.");
            exposing = true;
            exposureEnd = DateTime.UtcNow.AddSeconds(duration);
        }

        public void AbortExposure()
        {
            Checked(exposing = false);
        }
    }
}
