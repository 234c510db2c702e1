/*
 * Event data pairing a device's previous and new registration, with derived flags telling handlers
 * whether the organisation or user changed or is set.
 */
using System;

namespace Melnolin.DoseVision2.Devices
{
    public sealed class DeviceRegistrationChangedEventArgs : PedDeviceEventArgs
    {
        public DeviceRegistrationChangedEventArgs(PedDevice device, DeviceRegistration oldValue, DeviceRegistration newValue)
            : base(device)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public DeviceRegistration OldValue { get; }
        public DeviceRegistration NewValue { get; }

        /// <summary>
        /// A null OldValue counts as a change, so a first registration reports both organisation
        /// and user as changed.
        /// </summary>
        public bool HasOrganisationChanged => OldValue is null || OldValue.OrganisationId != NewValue.OrganisationId;
        public bool HasUserChanged => OldValue is null || OldValue.UserId != NewValue.UserId;
        public bool IsOrganisationSet => NewValue.OrganisationId != Guid.Empty;
        public bool IsUserSet => NewValue.UserId != Guid.Empty;
    }
}
