/*
 * Tests the change tracking on DeviceEntity. SetOrganisationId reports whether the value changed,
 * stamps OrganisationIdLastChanged only on a change, and keeps the first organisation seen.
 * SetUserId and MarkUserIdAsSynchronised keep the user id's changed and synchronised times.
 */
using Melnolin.DoseVision2.DataAccessLayer.Entities;

namespace Melnolin.Tests.DataAccess;

public class DeviceEntityTests
{
    [Fact]
    public void SetOrganisationId_ReportsChangesAndKeepsTheFirstOrganisation()
    {
        var device = new DeviceEntity();
        Guid first = Guid.NewGuid(), second = Guid.NewGuid();

        Assert.True(device.SetOrganisationId(first));
        var changedAt = device.OrganisationIdLastChanged;
        Assert.NotEqual(default, changedAt);
        // Setting the same organisation again returns false and keeps the timestamp.
        Assert.False(device.SetOrganisationId(first));
        Assert.Equal(changedAt, device.OrganisationIdLastChanged);

        Assert.True(device.SetOrganisationId(second));
        Assert.Equal((second, first), (device.OrganisationId, device.OrganisationIdAtFirstConnection));

        // A device first seen with the empty organisation still records it as its first one.
        var blank = new DeviceEntity();
        Assert.True(blank.SetOrganisationId(Guid.Empty));
        Assert.Equal(Guid.Empty, blank.OrganisationIdAtFirstConnection);
    }

    [Fact]
    public void SetUserId_AndMarkUserIdAsSynchronised_StampTheirTimes()
    {
        var device = new DeviceEntity();
        // Guid.Empty on a fresh entity is no change, so no time is stamped.
        device.SetUserId(Guid.Empty, true);
        Assert.Equal(default, device.UserIdLastChanged);

        // With true, the synchronised time is stamped equal to the changed time.
        device.SetUserId(Guid.NewGuid(), true);
        Assert.NotEqual(default, device.UserIdLastChanged);
        Assert.Equal(device.UserIdLastChanged, device.UserIdLastSynchronised);

        var synchronised = device.UserIdLastSynchronised;
        // Without true, a change leaves the synchronised time behind until
        // MarkUserIdAsSynchronised brings it level.
        device.SetUserId(Guid.NewGuid());
        Assert.Equal(synchronised, device.UserIdLastSynchronised);

        device.MarkUserIdAsSynchronised();
        Assert.True(device.UserIdLastSynchronised >= device.UserIdLastChanged);
    }
}
