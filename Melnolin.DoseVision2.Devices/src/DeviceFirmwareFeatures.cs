using System;
using Melnolin.DoseVision2.Devices;

namespace Melnolin.DoseVision2.Devices
{
    /// <summary>
    /// A set of extension methods which are used to determine whether or not the specified device supports
    /// the requested features based on the firmware version only.
    /// </summary>
    public static class DeviceFirmwareFeatures
    {
        /// <summary>
        /// Thresholds are inclusive minimum firmware versions: 0.30 and later support user
        /// assignment.
        /// </summary>
        private static readonly Version UserAssignment = new Version(0, 30);
        private static readonly Version RestartIntoBootloader = new Version(0, 32);

        /// <summary>
        /// Checks whether or not a device is above or greater than the specified version.
        /// </summary>
        /// <param name="device">The <see cref="IPedDevice"/> device to check.</param>
        /// <param name="version">The <see cref="Version"/> to check for (eg new Version(0, 30)).</param>
        /// <returns>Returns true if the device is above or greater than the specified version.</returns>
        private static bool FirmwareVersionGreaterThanOrEqualTo(IPedDevice device, Version version)
        {
            // A missing device or an unknown firmware version always reports the feature as
            // unsupported.
            if (device is null)
            {
                return false;
            }

            if (device.FirmwareVersion is null)
            {
                return false;
            }

            // System.Version compares field by field, so 0.31 counts as at least 0.30, and 0.30.1
            // does too.
            return device.FirmwareVersion >= version;
        }

        public static bool RestartIntoBootloaderSupported(IPedDevice device) => FirmwareVersionGreaterThanOrEqualTo(device, RestartIntoBootloader);
        public static bool UserAssignmentSupported(IPedDevice device) => FirmwareVersionGreaterThanOrEqualTo(device, UserAssignment);
    }
}
