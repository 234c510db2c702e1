/*
 * Registration data written to a device: organisation, user and display name, all empty by
 * default, with Coerce enforcing that a user needs an organisation.
 */
namespace Melnolin.DoseVision2.Devices
{
    public sealed record DeviceRegistration : Melnolin.DoseVision2.Devices.IDeviceRegistration, System.IEquatable<Melnolin.DoseVision2.Devices.DeviceRegistration>
    {
        public System.Guid OrganisationId { get; init; }
        public System.Guid UserId { get; init; }
        public string DisplayName { get; init; } = string.Empty;

        /// <summary>
        /// Returns a copy with all three fields cleared when a user is set but the organisation is
        /// empty, and otherwise the input unchanged, so an organisation without a user passes.
        /// Example: OrganisationId empty and UserId non-empty gives an all-empty registration.
        /// </summary>
        public static Melnolin.DoseVision2.Devices.DeviceRegistration Coerce(in Melnolin.DoseVision2.Devices.DeviceRegistration deviceRegistration)
        {
            if (IsUserSet(in deviceRegistration) && !IsOrganisationSet(in deviceRegistration))
            {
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
}
