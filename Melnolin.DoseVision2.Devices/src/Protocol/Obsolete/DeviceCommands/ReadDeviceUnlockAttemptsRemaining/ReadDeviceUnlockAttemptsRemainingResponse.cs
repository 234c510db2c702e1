/*
 * Carries one signed count of remaining unlock attempts, written and read as a single int, while
 * the DisplayName and Description attributes give the property a label and text for
 * component-model tooling.
 */
using System;
using System.ComponentModel;
using System.IO;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.TypeSerializers;

namespace Melnolin.DoseVision2.Devices.Protocol.Obsolete.DeviceCommands.ReadDeviceUnlockAttemptsRemaining
{
    [Obsolete]
    public sealed record ReadDeviceUnlockAttemptsRemainingResponse : Message
    {
        private int _attemptsRemaining;

        [DisplayName("Attempts Remaining")]
        [Description("The number of unlock attempts remaining for the currently generated unlock request code")]
        public int AttemptsRemaining
        {
            get { return _attemptsRemaining; }
            set { _attemptsRemaining = value; }
        }

        public override void Read(Stream stream)
        {
            // The value is signed, unlike the unsigned values in the other messages, so Read and
            // Write must both use the int helpers.
            AttemptsRemaining = stream.ReadInt();
        }

        public override void Write(Stream stream)
        {
            stream.WriteInt(AttemptsRemaining);
        }
    }
}
