/*
 * Links a user to an organisation; IsSet is false while UserId is Guid.Empty.
 */
namespace Melnolin.DoseVision2.Devices.Models;

public class DeviceUser
{
    public Guid OrganisationId { get; init; }
    public Guid UserId { get; init; }
    public string? DisplayName { get; init; }

    public bool IsSet => UserId != Guid.Empty;
}
