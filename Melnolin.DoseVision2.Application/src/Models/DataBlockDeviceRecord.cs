using System;
using Melnolin.DoseVision2.Devices.Enums;

namespace Melnolin.DoseVision2.Application.Models
{
    /// <summary>
    /// Device records held by the SQLite data block designed for off-line use links
    /// and paired devices etc. Used to identify user profiles that become available
    /// from unpaired to paired when pairing a new device for the first time to this 
    /// machine.
    /// </summary>
    public sealed record DataBlockDeviceRecord
    {
        /// <summary>
        /// Id alone does not decide equality; two records match only when Id, serial number and
        /// type all match.
        /// </summary>
        readonly Guid id;
        /// <summary>
        /// Gets the device's internal id for use in interprocess communications 
        /// (e.g. device communication to the front end application).
        /// </summary>
        public Guid Id
        {
            get => id;
            init => id = value;
        }
        /// <summary>
        /// Record equality compares this ordinally, so serials that differ only in case give
        /// distinct records.
        /// </summary>
        readonly string serialNumber;
        /// <summary>
        /// Gets the device's serial number.
        /// </summary>
        public string SerialNumber
        {
            get => serialNumber;
            init => serialNumber = value;
        }
        /// <summary>
        /// If not initialised, this holds the enum's zero value rather than a chosen variant.
        /// </summary>
        readonly PedDeviceVariant type;
        /// <summary>
        /// Gets the device type.
        /// </summary>
        public PedDeviceVariant Type
        {
            get => type;
            init => type = value;
        }
    }
}
