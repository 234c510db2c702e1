/*
 * Event data carrying a nullable organisation Guid, stored as given and fixed at construction.
 */
using System;

namespace Melnolin.DoseVision2.Devices
{
    public sealed class DeviceOrganisationIdChangedEventArgs : System.EventArgs
    {
        public DeviceOrganisationIdChangedEventArgs(Guid? organisationId)
        {
            OrganisationId = organisationId;
        }

        public Guid? OrganisationId { get; }
    }
}
