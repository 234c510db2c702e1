/*
 * Read-only view of a registration; DeviceRegistration implements it.
 */
namespace Melnolin.DoseVision2.Devices;

public interface IDeviceRegistration
{
    Guid OrganisationId { get; }
    Guid UserId { get; }
    string DisplayName { get; }
}
