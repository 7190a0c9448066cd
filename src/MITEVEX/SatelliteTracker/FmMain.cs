/*
 * Main window that loads a track file, connects the mount and an ASCOM camera, and runs a
 * cancellable tracking task that drives whichever of them is ready. RefreshUI rebuilds button
 * states, camera limits and file details from the current fields after each user action. A 150 ms
 * timer calls RefreshClockUI, which moves the last mount clock reading forward and decides whether
 * Start is allowed. userActionTimeUtc doubles as the running flag: TaskStartAsync sets it, and its
 * finally clears it along with the cancellation source and task. Command-line options are applied
 * at startup and again whenever another instance forwards them; they can load a file, set the
 * epoch and test countdown, and start tracking through AutoSendAsync. The direction buttons queue
 * axis moves on a background task chain so that each press and release is sent in turn.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MITEVEX.SatelliteTracker.Properties;
using ZenvoLix;
using System.Runtime.InteropServices;
using ZenvoLix.SSMConversation;
using System.Threading.Tasks;
using System.IO;

namespace MITEVEX.SatelliteTracker
{
    public partial class FmMain : Form
    {
      /// <summary>
      /// Created once in the constructor and reused by every ShowDialog call, so the dialog keeps
      /// its state between openings.
      /// </summary>
      private readonly Form _FmMountSettings;

      private SwMount             mount;
      private ASCOM.Com.DriverAccess.Camera driverCamera;
      private SatFile             satFile;
      /// <summary>
      /// Snapshot of the mount clock and the local UTC time it was read at; null until a read
      /// succeeds, and cleared by each read, set or disconnect.
      /// </summary>
      private MountClockReading?  lastMountClockReading;
      /// <summary>
      /// Makes the clock label show the set-failure message instead of "---" while no reading is
      /// held.
      /// </summary>
      private bool                mountClockSetFailed;
      /// <summary>
      /// Non-null exactly while a tracking run is in progress; it is also the action time used to
      /// compute the run's start and end in test mode.
      /// </summary>
      private DateTime?           userActionTimeUtc;
      private CancellationTokenSource  cancelSource;
      private Task                sendTask;
      /// <summary>
      /// Starts as a completed task so the first slew command can be chained onto it with
      /// ContinueWith.
      /// </summary>
      private Task                slewTask = Task.CompletedTask;

      /// <summary>
      /// One flag per direction button, indexed 0..3 by GetBtnD_Info, so repeated down or up events
      /// cause no new commands.
      /// </summary>
      private bool[] SlewBtn_IsDown = new bool[4];

      /// <summary>
      /// Ten speed multipliers; BtnSlewSpeed_Click keeps the index within 0..9 so every index is
      /// valid.
      /// </summary>
      private readonly double[] SlewSpeedX = {
        0.5,
        1,
        8,
        16,
        32,
        64,
        128,
        400,
        600,
        800
      };

      /// <summary>
      /// Starts at 1, which selects the multiplier 1.
      /// </summary>
      private int SlewSpeedX_Index09 = 1;

      public FmMain(
        CliOption opt,
        ProgramInstanceManager pim)
      {
        InitializeComponent();
        this.Icon = Resources.Icon;
        LbStatus.Text = "";
        LbCameraStatus.Text = "";
        LbLogFilePath.Text = "";
        LbSlewSpeed.Text = SlewSpeedX_Index09.ToString();

        // The same connection settings object is shared by the mount settings dialog, the device
        // finder and the mount.
        var cs = new AppConnectionSettings(Settings.Default);
        var deviceFinder = new TCPDeviceFinder(cs);
        _FmMountSettings = new FmMountSettings(cs);
        mount            = new SwMount(cs, deviceFinder);

        mount.CommTimeoutMs = (int)Settings.Default.CommTimeoutMs;
        mount.CommRetries = (uint)Settings.Default.CommRetries;

        // Runs on every settings change, not only the two comm settings, so the mount always
        // carries the current timeout and retry count.
        Settings.Default.PropertyChanged += (s, e) =>
        {
          mount.CommTimeoutMs = (int)Settings.Default.CommTimeoutMs;
          mount.CommRetries = (uint)Settings.Default.CommRetries;
        };

        this.Width = Settings.Default.Form_Width;
        this.Height = Settings.Default.Form_Height;

        // Set MAJOR.MINOR.BUILD from the assembly version.
        var version = Assembly.GetExecutingAssembly().GetName().Version;
        Text += $" - v{version.Major}.{version.Minor}.{version.Build}";

        var settings = Settings.Default;
        // OnPropertyChanged pushes each control edit into Settings at once; Settings.Default.Save
        // in FmMain_FormClosed then persists them.
        CbJ2000.DataBindings.Add(new Binding(nameof(CbJ2000.Checked), settings, nameof(settings.RADecJ2000), true, DataSourceUpdateMode.OnPropertyChanged));
        CbUseTestStartEndTime.DataBindings.Add(new Binding(nameof(CbUseTestStartEndTime.Checked), settings, nameof(settings.UseTestStartTime), true, DataSourceUpdateMode.OnPropertyChanged));
        NudExposureLength.DataBindings.Add(new Binding(nameof(NudExposureLength.Value), settings, nameof(settings.CameraExposureSec), true, DataSourceUpdateMode.OnPropertyChanged));
        NudFramePeriod.DataBindings.Add(new Binding(nameof(NudFramePeriod.Value), settings, nameof(settings.CameraPeriodSec), true, DataSourceUpdateMode.OnPropertyChanged));
        NudTestStartTime_NowDelaySec.DataBindings.Add(new Binding(nameof(NudTestStartTime_NowDelaySec.Value), settings, nameof(settings.TestStartTimeDelaySec), true, DataSourceUpdateMode.OnPropertyChanged));

        // Default control values
        CbJ2000.Checked = settings.RADecJ2000;
        CbUseTestStartEndTime.Checked = settings.UseTestStartTime;
        NudExposureLength.Value = settings.CameraExposureSec;
        NudFramePeriod.Value = settings.CameraPeriodSec;
        NudTestStartTime_NowDelaySec.Value = settings.TestStartTimeDelaySec;

        // Items are added in the same order as Cameras, and CbCameraId_SelectedIndexChanged
        // depends on that, because it maps the selected index back to a ProgID by position.
        // Selecting the saved driver fires that handler, which writes the same ID back.
        foreach (var camdr in ASCOM.Com.DriverAccess.Camera.Cameras)
        {
          CbCameraId.Items.Add(camdr.Name);
          if (camdr.ProgID == Settings.Default.CameraDriverId)
            CbCameraId.SelectedItem = camdr.Name;
        }

        // Startup options take the same path as options forwarded later, with no sender.
        HandleCliOption(null, opt);

        // Invoke marshals the forwarded options onto the UI thread, because HandleCliOption
        // touches controls and settings bound to them.
        pim.ReceivedCliOption += (sender,o) => Invoke(new MethodInvoker(() =>
          HandleCliOption(sender, o)));

        RefreshUI();
      }

      private void FmMain_FormClosed(object sender, FormClosedEventArgs e)
      {
        Settings.Default.Form_Width = this.Size.Width;
        Settings.Default.Form_Height = this.Size.Height;

        Settings.Default.Save();
      }

      /// <summary>
      /// Each language item's Tag holds a culture name, such as "en-US". Choosing the current UI
      /// culture does nothing; any other is saved and only takes effect after a restart.
      /// </summary>
      private void MenuLangItem_Click(object sender, EventArgs e)
      {
        var tsItem = (ToolStripMenuItem)sender;
        var culture = (string)tsItem.Tag;
        if (new CultureInfo(culture).Equals(Thread.CurrentThread.CurrentUICulture))
          return;
        Settings.Default.ChosenCulture = culture;
        MessageBox.Show(this,Messages.RestartProgramToApplySetting);
      }

      private void RefreshUI()
      {
        RefreshClockUI();

        // Mount
        var isCameraConnected = driverCamera != null && driverCamera.Connected;
        // The language menu is locked while either device is connected.
        MenuLanguage.Enabled = !(mount.Connected || isCameraConnected);
        BtnMountConnect.Text = !mount.Connected ?
          Messages.Connect : Messages.Disconnect;
        BtnMountConnect.ForeColor =
          !mount.Connected ? Color.Brown : Color.DarkGreen;

        // Camera
        LbDriverId.Text = Settings.Default.CameraDriverId;
        BtnCameraConnect.Text = isCameraConnected == false ?
          Messages.Connect : Messages.Disconnect;
        BtnCameraConnect.ForeColor = 
          isCameraConnected == false ? Color.Brown : Color.DarkGreen;
        BtnCameraConnect.Enabled = !string.IsNullOrEmpty(Settings.Default.CameraDriverId);
        BtnCameraProp.Enabled = !string.IsNullOrEmpty(Settings.Default.CameraDriverId);
        BtnCameraMoreSettings.Enabled = isCameraConnected; // further settings that need the camera.

        NudExposureLength.Enabled = isCameraConnected;
        // Exposure limits and step come from the camera, so they are read only while it is
        // connected; when disconnected the control keeps the last limits it was given.
        if (NudExposureLength.Enabled)
        {
          NudExposureLength.Minimum = (decimal)driverCamera.ExposureMin;
          NudExposureLength.Maximum = (decimal)driverCamera.ExposureMax;
          NudExposureLength.Increment = (decimal)driverCamera.ExposureResolution;
        }
        // The warning shows whenever exposure is not strictly shorter than the frame period.
        LbFramePeriodError.Visible = CameraParamOk == false;

        DisplaySatFile();

        BtnMountClockSet.Enabled =
          BtnMountClockRead.Enabled =
            mount.Connected;

        PanelDir.Enabled = mount.Connected;
      }

      private void RefreshClockUI()
      {
        // Mount clock - update UI
        if (lastMountClockReading == null)
          LbMountClock.Text = mountClockSetFailed ? Messages.FailedToSetMountClock : "---";
        else
        {
          // The mount time is extrapolated by the local time elapsed since the reading, so the
          // label keeps moving on each timer tick without querying the mount again.
          var timeSinceReading =
            DateTime.UtcNow - lastMountClockReading.Value.ReadTime;

          LbMountClock.Text =
            lastMountClockReading.Value.MountTime.
                Add(timeSinceReading).ToLocalTime().ToString();
        }

        // Calc tracking start/stop/valid
        bool isTrackingViable;
        if (satFile != null)
        {
          var trackInfo = new TrackingTimeInfo()
          {
            FirstPointTime = satFile.UtcFirst,
            LastPointTime = satFile.UtcLast,
            TestStartTimeDelaySec = CbUseTestStartEndTime.Checked == false ?
              null:
              (uint) NudTestStartTime_NowDelaySec.Value
          };

          // In normal mode the action time is "now", so IsValid re-checks on each tick whether the
          // file's time span still allows tracking.
          if (!CbUseTestStartEndTime.Checked)
          {
            trackInfo.UserActionTime = DateTime.UtcNow;
            LbStartTimeMessage.Text = GetTrackingStartEndTimeMessage(
              satFile.UtcFirst, satFile.UtcLast);
            isTrackingViable = trackInfo.IsValid;
          }
          else
          {
            // In test mode the start and end depend on the action time, so they can only be shown
            // once a run has set userActionTimeUtc; before that, tracking is always treated as
            // viable.
            if (userActionTimeUtc != null)
              trackInfo.UserActionTime = userActionTimeUtc.Value;

            LbStartTimeMessage.Text = Messages.UsingTestStartTrackingTime +
              (userActionTimeUtc == null ? "" :
                GetTrackingStartEndTimeMessage(
                  trackInfo.StartTime, trackInfo.EndTime));

            isTrackingViable = true;
          }
        }
        else
        {
          LbStartTimeMessage.Text = "";
          isTrackingViable = false;
        }

        NudTestStartTime_NowDelaySec.Enabled = CbUseTestStartEndTime.Checked && !IsRunningTask;
        // While running, the button stays enabled so the run can be cancelled. Otherwise it needs
        // at least one drivable device and a viable track.
        BtnStartStop.Enabled = IsRunningTask ||
          (DriveMount || DriveCamera) &&
            isTrackingViable;
      }

      private static string GetTrackingStartEndTimeMessage(
        DateTime startUtc, DateTime endUtc)
      {
        var nowUtc = DateTime.UtcNow;

        // Picks one of three messages. Example: with a start time 90 s from now it reports a
        // countdown of 90 s; between start and end it reports the time left; after the end it
        // reports that the data has expired.
        return nowUtc < startUtc ?
          string.Format(Messages.TrackingTimeStartsIn, startUtc - nowUtc) :
          nowUtc < endUtc ?
            string.Format(Messages.DataTimeLeft, endUtc - nowUtc) :
            Messages.DataExpired;
      }

      private void TimerUIClock_Tick(object sender, EventArgs e)
      {
        RefreshClockUI();
      }

      /// <summary>
      /// Strictly less than: an exposure of 1.000 s with a period of 1.00 s fails, and DriveCamera
      /// then becomes false.
      /// </summary>
      private bool CameraParamOk => NudExposureLength.Value < 
          NudFramePeriod.Value;
      private bool DriveMount => mount.Connected;
      private bool DriveCamera => driverCamera != null &&
          driverCamera.Connected && CameraParamOk;
      
      private bool IsRunningTask => userActionTimeUtc != null;

      /// <summary>
      /// Applied in order: file, epoch, countdown, start. The test-mode setting is overwritten on
      /// every call, so options without a countdown turn test mode off.
      /// </summary>
      private void HandleCliOption(object sender, CliOption opt)
      {
        if (opt.InFile != null && opt.InFile.Trim().Length != 0)
          LoadFile(opt.InFile);
        if (opt.Epoch != null)
          Settings.Default.RADecJ2000 = (opt.Epoch == Epoch.J2000);
        Settings.Default.UseTestStartTime = opt.Countdown != null;
        if (opt.Countdown != null)
          Settings.Default.TestStartTimeDelaySec = opt.Countdown.Value;
        // Fire-and-forget; AutoSendAsync does its own checks and stops quietly at the first one
        // that fails.
        if (opt.Start) 
          _ = AutoSendAsync();
      }

      /// <summary>
      /// Sequence: a loaded file is required, then a mount connection, then a successful clock set.
      /// Any run in progress is then cancelled and awaited, ignoring its cancellation or tracking
      /// error, before a new run starts.
      /// </summary>
      private async Task AutoSendAsync()
      {
        // Exit / finish this function if prerequisite fails
        if (satFile == null) return;
        if (!await TryConnectAsync()) return;
        if (await SetMountClockAsync() == false) return;
        if (IsRunningTask)
        {
          cancelSource.Cancel();
          try
          {
            await sendTask;
          }
          catch (OperationCanceledException) { }
          catch (TrackingTaskException) { }
        }
        TaskStartAsync();
      }

      /// <summary>
      /// Returns true at once when already connected. Otherwise it connects on a worker thread,
      /// either by device search or to the saved host. Socket and conversation errors are shown to
      /// the user, and the result is whatever mount.Connected reports afterwards.
      /// </summary>
      private async Task<bool> TryConnectAsync()
      {
        if (mount.Connected) return true;

        BtnMountConnect.Enabled = false;
        ProgBarConnect.Visible = true;
        try
        {
          await Task.Run(() =>
          {
            if (Settings.Default.ConnectSearchDevice)
              mount.SearchConnect();
            else
              mount.Connect(Settings.Default.ConnectHost);
          });
        }
        catch (System.Net.Sockets.SocketException)
        {
          MessageBox.Show(Messages.CannotConnectToSynScanApp);
        }
        catch (ConversationException ex)
        {
          MessageBox.Show(ex.Message);
        }
        finally
        {
          // Runs on success and on failure alike, so the button and the marquee bar are always
          // restored.
          BtnMountConnect.Enabled = true;
          ProgBarConnect.Visible = false;
          RefreshUI();
        }

        return mount.Connected;
      }
      
      private async void BtnMountConnect_Click(object sender, EventArgs e)
      {
        if (!mount.Connected)
          await TryConnectAsync();
        else
        {
          try
          {
            // Clearing the clock state makes the label fall back to "---" after a disconnect.
            mount.Disconnect();
            lastMountClockReading = null;
            mountClockSetFailed = false;
          }
          catch (System.Net.Sockets.SocketException)
          {
            MessageBox.Show(Messages.CannotConnectToSynScanApp);
          }
          catch (ConversationException ex)
          {
            MessageBox.Show(ex.Message);
          }
          finally
          {
            RefreshUI();
          }
          
        }
      }

      private void BtnMountProp_Click(object sender, EventArgs e)
      {
        _FmMountSettings.ShowDialog(this);
      }

      private void BtnChoose_Click(object sender, EventArgs e)
      {
      }

      private void CbCameraId_SelectedIndexChanged(object sender, EventArgs e)
      {
        // A selection of -1 keeps the previously saved driver ID.
        var driverId = CbCameraId.SelectedIndex < 0 ? null : 
          ASCOM.Com.DriverAccess.Camera.Cameras[CbCameraId.SelectedIndex].ProgID;
        if (!string.IsNullOrEmpty(driverId))
          Settings.Default.CameraDriverId = driverId;

        // The old driver instance is disposed so that the next Connect or Properties click creates
        // one for the newly chosen ID.
        if (driverCamera != null)
        {
          driverCamera.Dispose();
          driverCamera = null;
        }

        RefreshUI();
      }

      private void BtnCameraConnect_Click(object sender, EventArgs e)
      {
        try
        {
          // The driver is created lazily from the saved ID, and each click toggles its connection.
          if (driverCamera == null)
            driverCamera = new ASCOM.Com.DriverAccess.Camera(Settings.Default.CameraDriverId);

          driverCamera.Connected = !driverCamera.Connected;
        }
        catch (ASCOM.DriverException ex)
        {
          MessageBox.Show(ex.Message);
        }
        catch (Exception ex)
        {
          MessageBox.Show(ex.Message);
        }
        RefreshUI();
      }

      private void BtnCameraProp_Click(object sender, EventArgs e)
      {
        try
        {
          // The same lazily created driver is shared with Connect, so the setup dialog acts on the
          // instance that will be connected.
          if (driverCamera == null)
            driverCamera = new ASCOM.Com.DriverAccess.Camera(
              Settings.Default.CameraDriverId);

          driverCamera.SetupDialog();
        }
        catch (ASCOM.DriverException ex)
        {
          MessageBox.Show(ex.Message);
        }
        catch (Exception ex)
        {
          MessageBox.Show(ex.Message);
        }
      }

      private void NudCamera_ValueChanged(object sender, EventArgs e)
      {
        RefreshUI();
      }
      
      private void BtnCameraMoreSettings_Click(object sender, EventArgs e)
      {
        using (var dlg = new FmCameraMoreSettings(driverCamera))
        {
          dlg.ShowDialog(this);
        }
      }
      
      private void LoadFile(string file)
      {
        // Cleared first, so a failed load leaves no file loaded rather than the previous one.
        satFile = null;
        try
        {
          // Only IO and format errors are caught and shown; the UI is refreshed afterwards either
          // way.
          satFile = SatFileLoader.Load(file);
          // A file loaded while Override is ticked takes the override that the window shows.
          OverrideInterval_Changed(this, EventArgs.Empty);
        }
        catch (IOException ex)
        {
          MessageBox.Show(ex.Message);
        }
        catch (FormatException ex)
        {
          MessageBox.Show(ex.Message);
        }
        RefreshUI();
      }

      private void BtnOpenFile_Click(object sender, EventArgs e)
      {
        var result = OpenFileDialog.ShowDialog();
        if (result == DialogResult.OK)
          LoadFile(OpenFileDialog.FileName);
      }

      private void DisplaySatFile()
      {
        // Expects the loaded file to hold at least one point, since the first and last points are
        // displayed.
        LayFileInfo.Visible = satFile != null;
        if (satFile != null)
        {
          var points = satFile.RDDegPoints.Count;
          LbFilePath.Text = satFile.FilePath;
          LbPoints.Text = points.ToString();
          LbLocFrom.Text = FormatRD(satFile.RDDegPoints[0]);
          LbLocTo.Text   = FormatRD(satFile.RDDegPoints[points - 1]);
          LbStartTime.Text = satFile.UtcFirst.ToString(
            "d MMM yyyy H:mm:ss.fff");
          LbEndTime.Text = satFile.UtcLast.ToString(
            "d MMM yyyy H:mm:ss.fff");
          LbIntervalMs.Text = satFile.IntervalMillisec.ToString();
        }

        // The file's own interval is hidden while the override is ticked, and the override box is
        // editable only then.
        LbIntervalMs.Visible = !CbOverrideInterval.Checked;
        NudOverrideIntervalMs.Enabled = CbOverrideInterval.Checked;
      }

      /// <summary>
      /// RA and Dec are both formatted in degrees with d/m/s delimiters, separated by two spaces.
      /// </summary>
      private static string FormatRD(RADec rdDeg)
      {
        return DegreesToDMS(rdDeg.RA, "d", "m", "s") + "  " +
               DegreesToDMS(rdDeg.Dec, "d", "m", "s");
      }

      private void ShowProgress(TrackingProgress trackingProgress)
      {
        // handle general progress
        if (trackingProgress.Gp != null)
        {
          // A null percent switches the bar to marquee; the value then falls back to 0.
          ProgressBar.Style = trackingProgress.Gp.Percent == null ?
            ProgressBarStyle.Marquee :
            ProgressBarStyle.Continuous;

          // Clamped to 0..1 and scaled. Example: 0.37 with a Maximum of 100 gives 37, and 1.4
          // gives 100.
          var pc = Math.Max(0, Math.Min(1, trackingProgress.Gp.Percent ?? 0));
          ProgressBar.Value = (int)(pc * ProgressBar.Maximum);
          
          // Each of the three parts is applied only when present, so a progress report carrying
          // just one of them leaves the other labels unchanged.
          LbStatus.Text = trackingProgress.Gp.Status;
        }

        // handle camera status
        if (trackingProgress.CameraStatus != null)
        {
          LbCameraStatus.Text = trackingProgress.CameraStatus;          
        }
        
        // handle logfilepath status
        if (trackingProgress.LogFilePath != null)
        {
          LbLogFilePath.Text = trackingProgress.LogFilePath;          
        }
      }

      private void OverrideInterval_Changed(object sender, EventArgs e)
      {
        // Unticked clears the override; ticked applies the box value, which the designer limits to
        // 1..10000 ms.
        satFile.IntervalMillisecOverride = !CbOverrideInterval.Checked ? null :
          (int)NudOverrideIntervalMs.Value;
        DisplaySatFile();
        // The clock UI is refreshed too, because it rebuilds the tracking time info from the file.
        RefreshClockUI();
      }

      private async void BtnMountClockRead_Click(object sender, EventArgs e)
      {
        await ReadMountClockAsync();
      }

      private async void BtnMountClockSet_Click(object sender, EventArgs e)
      {
        await SetMountClockAsync();
      }

      private async Task ReadMountClockAsync()
      {
        // Clearing both fields first means a failed read leaves the label at "---".
        lastMountClockReading = null;
        mountClockSetFailed = false;
        try
        {
          // Runs on a worker thread so the form stays responsive; a conversation error is
          // swallowed and leaves the reading null.
          lastMountClockReading = await Task.Run(() => mount.GetSWMountClock());
        }
        catch(ConversationException)
        {
        }

        RefreshUI();
      }

      /// <summary>
      /// Syncs the mount clock, then reads it back for display. It returns false only when a
      /// conversation error escapes, which AutoSendAsync treats as a reason not to start.
      /// </summary>
      private async Task<bool> SetMountClockAsync()
      {
        lastMountClockReading = null;
        try
        {
          await Task.Run(() => mount.SyncSWMountClock());
          await ReadMountClockAsync();
        }
        catch (ConversationException)
        {
          // Shown by RefreshClockUI until the next Read, Set or disconnect.
          mountClockSetFailed = true;
          RefreshUI();
          return false;
        }
        return true;
      }

      private void CbUseTestStartEndTime_CheckedChanged(object sender, EventArgs e)
      {
        RefreshClockUI();
      }

      private void NudTestStartTime_NowDelaySec_ValueChanged(object sender, EventArgs e)
      {
        RefreshClockUI();
      }

      private void BtnStartStop_Click(object sender, EventArgs e)
      {
        // Cancelling only signals the token; the finally in TaskStartAsync restores the controls
        // once the run ends.
        if (IsRunningTask)
          cancelSource.Cancel();
        else
          TaskStartAsync();
      }

      /// <summary>
      /// Locks the connection, camera, file, clock and test-mode controls for the run and unlocks
      /// them in the finally.
      /// </summary>
      private async void TaskStartAsync()
      {
        BtnStartStop.Text = Messages.Cancel;
        GbConnect.Enabled = false;
        GbCamera.Enabled = false;
        GbFile.Enabled = false;
        GbMountClock.Enabled = false;
        NudTestStartTime_NowDelaySec.Enabled = false;
        CbUseTestStartEndTime.Enabled = false;

        try
        {
          // Setting this marks the run as started, which is what IsRunningTask and RefreshClockUI
          // test.
          userActionTimeUtc = DateTime.UtcNow;
          cancelSource = new CancellationTokenSource();
          var trackingTimeInfo = new TrackingTimeInfo()
          {
            FirstPointTime = satFile.UtcFirst,
            LastPointTime = satFile.UtcLast,
            UserActionTime = userActionTimeUtc.Value,
            TestStartTimeDelaySec = CbUseTestStartEndTime.Checked == false ?
              null :
              (uint) NudTestStartTime_NowDelaySec.Value
          };
          // A device that is not drivable at start is passed as null. Camera period and exposure
          // are converted from decimal seconds to TimeSpan.
          var parameters = new TrackParameters()
          {
            Mount = DriveMount ? mount : null,
            Camera = DriveCamera ? driverCamera : null,
            SatFile = satFile,
            Epoch = (CbJ2000.Checked ? Epoch.J2000 : Epoch.JNOW),
            TrackingTimeInfo = trackingTimeInfo,
            CameraPeriod = TimeSpan.FromSeconds((double)NudFramePeriod.Value),
            CameraExposure = TimeSpan.FromSeconds((double)NudExposureLength.Value)
          };
          // The Progress instance is created on the UI thread, so ShowProgress callbacks run there
          // and may touch controls.
          sendTask = SatelliteTrackingTask.RunAsync(
              parameters, cancelSource.Token,
              new Progress<TrackingProgress>(ShowProgress));

          await sendTask;
        }
        catch (OperationCanceledException)
        {
          // Cancellation and tracking errors end up in the status line with a zero percent.
          ShowProgress(new GeneralProgress(Messages.Cancelled,0));
        }
        catch (TrackingTaskException ex)
        {
          ShowProgress(new GeneralProgress(Messages.Error + ": " + ex.Message,0));
        }
        finally
        {
          userActionTimeUtc = null;
          cancelSource.Dispose();

          cancelSource = null;
          sendTask = null;
          BtnStartStop.Text = Messages.Start;
          GbConnect.Enabled = true;
          GbCamera.Enabled = true;
          GbFile.Enabled = true;
          GbMountClock.Enabled = true;
          NudTestStartTime_NowDelaySec.Enabled = true;
          CbUseTestStartEndTime.Enabled = true;

          RefreshUI();
        }
      }

      /// <summary>
      /// Index selects the SlewBtn_IsDown slot, Axis selects the mount axis, and Sign is +1 or -1.
      /// </summary>
      private struct BtnD_Info {
        public int Index;
        public int Axis, Sign;
      };

      private BtnD_Info GetBtnD_Info(object sender)
      {
        // Mapping: BtnD1p gives index 0 on axis 0 with +1; BtnD1n gives index 1 on axis 0 with -1;
        // BtnD2p gives index 2 on axis 1 with +1; BtnD2n gives index 3 on axis 1 with -1. Any
        // other sender maps like BtnD1p.
        int axisx = (sender == BtnD2p || sender == BtnD2n) ? 1 : 0;
        int dsign  = (sender == BtnD1n || sender == BtnD2n) ? 1 : 0;
        return new BtnD_Info {
          Index = 2 * axisx + dsign,
          Axis = axisx,
          Sign = (dsign == 1 ? -1 : 1)
        };
      }

      /// <summary>
      /// Only the left mouse button and the Space key press or release a direction, so clicks and
      /// keyboard use share one path.
      /// </summary>
      private void BtnD_MouseDown(object sender, MouseEventArgs e)
      { if (e.Button != MouseButtons.Left) return;
        BtnD_Changed_Unfiltered(true, sender); }
      private void BtnD_MouseUp(object sender, MouseEventArgs e)
      { if (e.Button != MouseButtons.Left) return;
        BtnD_Changed_Unfiltered(false, sender); }

      private void BtnD_KeyDown(object sender, KeyEventArgs e)
      { if (e.KeyCode != Keys.Space) return;
        BtnD_Changed_Unfiltered(true, sender); }
      private void BtnD_KeyUp(object sender, KeyEventArgs e)
      { if (e.KeyCode != Keys.Space) return;
        BtnD_Changed_Unfiltered(false, sender); }

      private void BtnD_Changed_Unfiltered(bool isDown, object sender)
      {
        BtnD_Info info = GetBtnD_Info(sender);
        // Only state changes pass, so repeated KeyDown events from a held key send no extra
        // commands.
        if (SlewBtn_IsDown[info.Index] != isDown) {
          SlewBtn_IsDown[info.Index] = isDown;
          BtnD_Changed(isDown, info);
        }
      }
      
      private void BtnD_Changed(bool isDown, BtnD_Info info)
      {        
        // Speed is sign times the current multiplier times a fixed factor, and release sends 0 to
        // stop the axis. Example: BtnD1n held at index 2 gives -8 times the factor on axis 0. The
        // multiplier is taken at press time, so changing the speed during a hold only takes effect
        // on the next press.
        double degPerSec = isDown ? info.Sign * SlewSpeedX[SlewSpeedX_Index09] * 
          0.004178074616516597d : 0;
        // Runs off the UI thread so a slow reply does not freeze the form, and after the command
        // before it, so a quick press and release reach the mount in order. The lock keeps axis
        // commands from overlapping. A failed command shows its message, since the axis keeps its
        // previous motion.
        slewTask = slewTask.ContinueWith(_ => {
          lock (mount) try {
            mount.MoveAxis(info.Axis, degPerSec);
            return;
          } catch (ConversationException ex) {
            // BeginInvoke shows the message on the UI thread without making the slew chain wait
            // for the dialog.
            BeginInvoke(new MethodInvoker(() => MessageBox.Show(ex.Message)));
          }
        }, TaskScheduler.Default);
      }

      private void BtnSlewSpeed_Click(object sender, EventArgs e)
      { int offset = sender == BtnSlewSpeedP ? 1 : -1;
        SlewSpeedX_Index09 = Math.Max(0, Math.Min(9, SlewSpeedX_Index09 + offset));
        LbSlewSpeed.Text = SlewSpeedX_Index09.ToString();
      }

      /// <summary>
      /// Convert decimal degrees to a signed Degrees, Minutes, Seconds string,
      /// using the given delimiters after each part.
      /// </summary>
      private static string DegreesToDMS(double Degrees, string DegDelim, string MinDelim, string SecDelim)
      {
        // Adding half an arcsecond before truncating rounds to the nearest second and carries
        // over. Example: 10.9999 becomes 11.000039, giving "011d00m00s" instead of "010d59m59s".
        double Epsilon = 0.5 / 3600.0; // half arcsecond rounding offset

        // The magnitude is split into parts and the sign is added back later. Example: -0.25 gives
        // U = 0.250139, so Deg is 0, Min is 15 and Sec is 0, and the result is "-000d15m00s".
        double U = System.Math.Abs(Degrees) + Epsilon;
        int Deg = (int)System.Math.Truncate(U);

        double Remainder = (U - Deg) * 60.0;
        int Min = (int)System.Math.Truncate(Remainder);
        int Sec = (int)System.Math.Truncate((Remainder - Min) * 60.0);

        string Sign = Degrees < 0 ? "-" : "";

        // Degrees are padded to three digits, and minutes and seconds to two.
        return $"{Sign}{Deg:D3}{DegDelim}{Min:D2}{MinDelim}{Sec:D2}{SecDelim}";
      }
    }
}
