// User settings of the program, kept per user by ApplicationSettingsBase's default provider.
namespace MITEVEX.SatelliteTracker.Properties
{
    using System;
    using System.Configuration;

    internal sealed partial class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Wrapped with Synchronized so this single shared instance can be used from more than one
        /// thread. This matters because options from a later instance are raised off the UI thread.
        /// </summary>
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        // Mono's Binding follows a data source property only through a "<name>Changed" event,
        // so the settings that FmMain binds and the command line sets raise one.
        public event EventHandler RADecJ2000Changed, UseTestStartTimeChanged, TestStartTimeDelaySecChanged;

        [UserScopedSetting]
        [DefaultSettingValue("11882")]
        public ushort ServerPort
        {
            // The getters unbox, so each stored value must have exactly the property's type; any
            // other boxed type makes the getter throw InvalidCastException.
            get => (ushort)this[nameof(ServerPort)];
            set => this[nameof(ServerPort)] = value;
        }

        /// <summary>
        /// Kept as decimal because FmMountSettings copies it straight to and from a NumericUpDown.
        /// It must stay within that control's 0..60000 range, since setting Value outside
        /// Minimum..Maximum throws.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("1000")]
        public decimal CommTimeoutMs
        {
            get => (decimal)this[nameof(CommTimeoutMs)];
            set => this[nameof(CommTimeoutMs)] = value;
        }

        /// <summary>
        /// Decimal for the same reason as CommTimeoutMs. It must stay within 0..10, the range of
        /// the dialog's NudRetries.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("2")]
        public decimal CommRetries
        {
            get => (decimal)this[nameof(CommRetries)];
            set => this[nameof(CommRetries)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("780")]
        public int Form_Width
        {
            get => (int)this[nameof(Form_Width)];
            set => this[nameof(Form_Width)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("750")]
        public int Form_Height
        {
            get => (int)this[nameof(Form_Height)];
            set => this[nameof(Form_Height)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool RADecJ2000
        {
            get => (bool)this[nameof(RADecJ2000)];
            set
            {
                this[nameof(RADecJ2000)] = value;
                // Raised after the value is stored, so a handler reading the property sees the new
                // value. It fires on every set, even when the value is unchanged.
                RADecJ2000Changed?.Invoke(this, EventArgs.Empty);
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("False")]
        public bool UseTestStartTime
        {
            get => (bool)this[nameof(UseTestStartTime)];
            set
            {
                this[nameof(UseTestStartTime)] = value;
                // Follows the same store-then-raise order as RADecJ2000.
                UseTestStartTimeChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("1")]
        public decimal CameraExposureSec
        {
            get => (decimal)this[nameof(CameraExposureSec)];
            set => this[nameof(CameraExposureSec)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("2")]
        public decimal CameraPeriodSec
        {
            get => (decimal)this[nameof(CameraPeriodSec)];
            set => this[nameof(CameraPeriodSec)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("30")]
        public decimal TestStartTimeDelaySec
        {
            get => (decimal)this[nameof(TestStartTimeDelaySec)];
            set
            {
                this[nameof(TestStartTimeDelaySec)] = value;
                // Follows the same store-then-raise order as RADecJ2000.
                TestStartTimeDelaySecChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string CameraDriverId
        {
            get => (string)this[nameof(CameraDriverId)];
            set => this[nameof(CameraDriverId)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string ChosenCulture
        {
            // When not empty, Program passes this to new CultureInfo before the first form is
            // created. A change therefore takes effect only at the next start, and the value must
            // be a culture name CultureInfo accepts.
            get => (string)this[nameof(ChosenCulture)];
            set => this[nameof(ChosenCulture)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("True")]
        public bool ConnectSearchDevice
        {
            // FmMountSettings drives both radio buttons from this one flag: True checks RbSearch,
            // False checks RbHost.
            get => (bool)this[nameof(ConnectSearchDevice)];
            set => this[nameof(ConnectSearchDevice)] = value;
        }

        [UserScopedSetting]
        [DefaultSettingValue("localhost")]
        public string ConnectHost
        {
            // Saved from the text box whichever radio button is checked, so it survives while
            // search is selected.
            get => (string)this[nameof(ConnectHost)];
            set => this[nameof(ConnectHost)] = value;
        }
    }
}
