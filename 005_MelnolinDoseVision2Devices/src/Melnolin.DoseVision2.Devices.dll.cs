namespace Melnolin.DoseVision2.Devices
{
    /// <summary>
    /// Every step defaults to on, so a new instance does all reads and syncs on connect until a
    /// flag is turned off.
    /// </summary>
    public sealed record DeviceManagerOptions : System.IEquatable<Melnolin.DoseVision2.Devices.DeviceManagerOptions>
    {
        public bool SynchroniseClock { get; set; } = true;
        public bool ReadPedUserInfo { get; set; } = true;
        public bool ReadCalibrationInfo { get; set; } = true;
        public bool ReadDeviceStorageInfo { get; set; } = true;
        public bool ReadDeviceLastSyncedInfo { get; set; } = true;
        public bool SyncLogs { get; set; } = true;
        public bool ReadDeviceStatus { get; set; } = true;
        public bool GetLastSyncedTime { get; set; } = true;
        public bool ReadDeviceSettings { get; set; } = true;
    }

    public sealed record DeviceRegistration : Melnolin.DoseVision2.Devices.IDeviceRegistration, System.IEquatable<Melnolin.DoseVision2.Devices.DeviceRegistration>
    {
        public System.Guid OrganisationId { get; init; }
        public System.Guid UserId { get; init; }
        public string DisplayName { get; init; } = string.Empty;

        /// <summary>
        /// A registration with a user but no organisation comes back with all three fields cleared.
        /// An organisation without a user, or nothing set, is returned unchanged.
        /// </summary>
        public static Melnolin.DoseVision2.Devices.DeviceRegistration Coerce(in Melnolin.DoseVision2.Devices.DeviceRegistration deviceRegistration)
        {
            if (IsUserSet(in deviceRegistration) && !IsOrganisationSet(in deviceRegistration))
            {
                // The display name is cleared as well, so no name outlives the identifiers it
                // belonged to.
                return deviceRegistration with { OrganisationId = System.Guid.Empty, UserId = System.Guid.Empty, DisplayName = string.Empty };
            }
            return deviceRegistration;
        }

        private static bool IsUserSet(in Melnolin.DoseVision2.Devices.DeviceRegistration deviceRegistration)
        {
            return deviceRegistration.UserId != System.Guid.Empty;
        }

        private static bool IsOrganisationSet(in Melnolin.DoseVision2.Devices.DeviceRegistration deviceRegistration)
        {
            return deviceRegistration.OrganisationId != System.Guid.Empty;
        }
    }

    public record DeviceStatus(bool PtbSwitchActive) : System.IEquatable<Melnolin.DoseVision2.Devices.DeviceStatus>
    {
        /// <summary>
        /// Calibration is allowed only while the test switch is off; an active switch always blocks
        /// it.
        /// </summary>
        public bool CanCalibrateDevice => !PtbSwitchActive;
    }

    public sealed record DoseMeasurement : System.IEquatable<Melnolin.DoseVision2.Devices.DoseMeasurement>
    {
        [System.Obsolete]
        public float CountsPerSecond { get; init; }
        [System.Obsolete]
        public float DoseRate { get; init; }
        [System.Obsolete]
        public float AccumulatedDose { get; init; }
        public Melnolin.DoseVision2.Devices.Models.DoseRate DR { get; init; }
        public Melnolin.DoseVision2.Devices.Models.Dose AD { get; init; }
        public decimal CPS { get; init; }
    }
}
