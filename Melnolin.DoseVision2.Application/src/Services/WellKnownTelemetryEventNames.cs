/*
 * Holds fixed event names as compile-time string constants, of the string type that
 * ITelemetry.TrackEvent takes as eventName.
 */
namespace Melnolin.DoseVision2.Application.Services
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// This attribute keeps these constants out of code coverage figures.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public static class WellKnownTelemetryEventNames
    {
        /// <summary>
        /// Being const, each value is copied into calling assemblies at compile time, so a changed
        /// string reaches callers only after they are rebuilt. The values are spaced title-case
        /// phrases, unlike the constant names.
        /// </summary>
        public const string USER_ADDED = "User Added";

        public const string APPLICATION_UPDATED = "Application Updated";

        public const string SETTINGS_CHANGED = "Settings Changed";

        public const string USER_UPDATED = "User Updated";

        public const string DEVICE_DEREGISTERED = "Device Deregistered";

        public const string DEVICE_REGISTERED = "Device Registered";

        public const string DEVICE_USER_ASSIGNED = "Device User Assigned";

        public const string DEVICE_USER_UNASSIGNED = "Device User Unassigned";

        public const string DEVICE_SETTINGS_EXPORTED = "Device Settings Exported";

        public const string DEVICE_SETTINGS_IMPORTED = "Device Settings Imported";

        public const string DEVICE_SETTINGS_APPLIED = "Device Settings Applied";

        public const string DEVICE_CONNECTED = "Device Connected";

        public const string DEVICE_SYNCHRONISED = "Device Synchronised";

        public const string DEVICE_FIRMWARE_UPDATED = "Device Firmware Updated";

        public const string TEAM_ADDED = "Team Added";

        public const string TEAM_UPDATED = "Team Updated";

        public const string TEAM_MEMBER_ADDED = "Team Member Added";

        public const string DOSE_DATA_EXPORTED = "Dose Data Exported";
    }
}
