/*
 * Records one device, identified by serial number and variant, with connection times and current
 * organisation, calibration and user assignments. Each assignment has its own LastChanged and
 * LastSynchronised timestamps. SetOrganisationId and SetUserId move a LastChanged stamp only when
 * the stored value really differs. MarkUserIdAsSynchronised moves the user's synchronised stamp.
 */
using Melnolin.DoseVision2.Devices.Enums;

namespace Melnolin.DoseVision2.DataAccessLayer.Entities;

#nullable enable

public sealed class DeviceEntity
{
	public Guid Id { get; init; }
	public uint SerialNumber { get; init; }
	public PedDeviceVariant Variant { get; init; }
	public DateTimeOffset FirstConnected { get; init; }
	public DateTimeOffset LastConnected { get; set; }
	public Guid OrganisationId { get; set; }
	public DateTimeOffset OrganisationIdLastChanged { get; set; }
	public DateTimeOffset OrganisationIdLastSynchronised { get; set; }

	/// <summary>
	/// Returns true if the organisation changed or the first-connection organisation was recorded.
	/// For example, the first call with X on a device already holding X still returns true, because
	/// OrganisationIdAtFirstConnection was null. A repeat call returns false.
	/// </summary>
	public bool SetOrganisationId(Guid organisationId)
	{
		var changed = false;
		if (OrganisationId != organisationId)
		{
			OrganisationId = organisationId;
			OrganisationIdLastChanged = DateTimeOffset.UtcNow;
			changed = true;
		}

		// The first-connection organisation is filled once and is never overwritten by this
		// method.
		if (OrganisationIdAtFirstConnection is null)
		{
			OrganisationIdAtFirstConnection = organisationId;
			changed = true;
		}

		return changed;
	}
	public Guid? OrganisationIdAtLastSynchronisation { get; set; }
	public Guid? OrganisationIdAtFirstConnection { get; set; }
	public CalibrationInformationEntity? CalibrationInformation { get; set; }
	public DateTimeOffset CalibrationInformationLastChanged { get; set; }
	public DateTimeOffset CalibrationInformationLastSynchronised { get; set; }
	public Guid UserId { get; private set; }
	public DateTimeOffset UserIdLastChanged { get; private set; }
	public DateTimeOffset UserIdLastSynchronised { get; private set; }
	/// <summary>
	/// Passing the current id does nothing. markAsSynchronised copies the exact change time, so
	/// both stamps are equal.
	/// </summary>
	public void SetUserId(Guid userId, bool markAsSynchronised = false)
	{
		if (userId == UserId)
			return;
		UserId = userId;
		UserIdLastChanged = DateTimeOffset.UtcNow;
		if (markAsSynchronised)
			UserIdLastSynchronised = UserIdLastChanged;
	}
	public void MarkUserIdAsSynchronised() => UserIdLastSynchronised = DateTimeOffset.UtcNow;
	public Guid? CloudStorageId { get; set; }
	public DateTimeOffset? LastSynchronised { get; set; }
}
