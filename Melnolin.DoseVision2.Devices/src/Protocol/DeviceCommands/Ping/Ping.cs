/*
 * Defines the two messages of the ping exchange: a request that carries an optional registration
 * key, and a response in which the device reports its variant, hardware revision, year of
 * manufacture, serial number and firmware version. Each record fills itself from a stream in Read
 * and emits the same fields in the same order in Write, so the two methods must change together to
 * keep the wire layout matching. Both add value equality over their own fields on top of the base
 * Message state, and their text forms list every field after the base members.
 */
using Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;
using Melnolin.DoseVision2.Devices.Protocol.TypeSerializers;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Ping
{
    /// <summary>
    /// Defines a device's request to respond with a Ping
    /// </summary>
    public sealed record PingRequest : Common.Message
    {
        /// <summary>
        /// Backing field for RegistrationKey; it may be null, and a null key hashes as 0 and equals
        /// only another null key.
        /// </summary>
        private string? _registrationKey;
        protected override System.Type EqualityContract => typeof(PingRequest);

        /// <summary>
        /// Device registration key.
        /// </summary>
        public string? RegistrationKey { get => this._registrationKey; set => this._registrationKey = value; }

        public override void Read(Stream stream)
        {
            // Consumes a single length-prefixed ASCII string, the only field this message takes
            // from the stream.
            this.RegistrationKey = stream.ReadLengthPrefixedAsciiString();
        }

        public override void Write(Stream stream)
        {
            // Must stay the mirror of Read, so a written request reads back with the same key.
            stream.WriteLengthPrefixedAsciiString(this.RegistrationKey);
        }
        public override string ToString()
        {
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            stringBuilder.Append("PingRequest");
            stringBuilder.Append(" { ");
            if (this.PrintMembers(stringBuilder))
            {
                stringBuilder.Append(' ');
            }

            stringBuilder.Append('}');
            return stringBuilder.ToString();
        }
        protected override bool PrintMembers(System.Text.StringBuilder builder)
        {
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }

            builder.Append("RegistrationKey = ");
            // Appending a null key adds nothing, so a request without a key prints
            // "RegistrationKey = " followed directly by the closing brace.
            builder.Append((object?)this.RegistrationKey);
            return true;
        }

        public override int GetHashCode()
        {
            // Combines the hashes as base * -1521134295 + key, so two requests that compare equal
            // also get the same hash.
            return base.GetHashCode() * -1521134295 + EqualityComparer<string?>.Default.GetHashCode(this._registrationKey!);
        }

        public bool Equals(PingRequest? other)
        {
            // The same reference short-circuits to true; otherwise the base must match and the
            // keys must be equal by ordinal, case-sensitive string comparison.
            return (object)this == (object?)other || base.Equals((Common.Message?)other) && EqualityComparer<string?>.Default.Equals(this._registrationKey, other!._registrationKey);
        }

        private PingRequest(PingRequest original) : base(original)
        {
            this._registrationKey = original._registrationKey;
        }

        public PingRequest()
        { }
    }
    /// <summary>
    /// Device's ping response contains information about itself.
    /// </summary>
    public sealed record PingResponse : Common.Message
    {
        private Protocol.Enums.DeviceVariant _variant;
        private byte _hardwareRevision;
        /// <summary>
        /// Fields start at zero on construction; the DefaultValue attributes on YearOfManufacture
        /// and SerialNumber describe a default for tooling but never assign it.
        /// </summary>
        private byte _yearOfManufacture;
        private uint _serialNumber;
        private Protocol.Types.FirmwareVersion _firmwareVersion;
        protected override System.Type EqualityContract => typeof(PingResponse);

        [System.ComponentModel.DisplayName("Unit Model")]
        [System.ComponentModel.Description("Unit model of the device.")]
        public Protocol.Enums.DeviceVariant Variant
        {
            get => this._variant;
            set => this._variant = value;
        }

        public byte HardwareRevision
        {
            get => this._hardwareRevision;
            set => this._hardwareRevision = value;
        }

        /// <summary>
        /// Year of the unit's construction.
        /// </summary>
        [System.ComponentModel.DefaultValue((byte)21)]
        public byte YearOfManufacture
        {
            get => this._yearOfManufacture;
            set => this._yearOfManufacture = value;
        }

        /// <summary>
        /// Unit's serial number.
        /// </summary>
        [System.ComponentModel.DefaultValue(12345678)]
        public uint SerialNumber
        {
            get => this._serialNumber;
            set => this._serialNumber = value;
        }

        /// <summary>
        /// Device's currently installed firmware version.
        /// </summary>
        public Protocol.Types.FirmwareVersion FirmwareVersion
        {
            get => this._firmwareVersion;
            set => this._firmwareVersion = value;
        }

        public override void Read(System.IO.Stream stream)
        {
            // Wire order is variant, hardware revision byte, year byte, serial number, firmware
            // version; Write emits the same sequence, and any reordering breaks decoding.
            this.Variant = stream.Deserialize<Protocol.Enums.DeviceVariant>();
            this.HardwareRevision = stream.ReadUInt8();
            this.YearOfManufacture = stream.ReadUInt8();

            this.SerialNumber = stream.Deserialize<uint>();
            // A serial number of 0 on the wire is stored as 1, so reading a zero serial and
            // writing it back sends 1 rather than 0.
            if (this.SerialNumber == 0)
            {
                this.SerialNumber = 1;
            }
            this.FirmwareVersion = stream.Deserialize<Protocol.Types.FirmwareVersion>();
        }

        public override void Write(System.IO.Stream stream)
        {
            // No remapping happens here: a SerialNumber set to 0 in code is written as 0.
            stream.Serialize(this.Variant);
            stream.WriteUInt8(this.HardwareRevision);
            stream.WriteUInt8(this.YearOfManufacture);
            stream.Serialize(this.SerialNumber);
            stream.Serialize(this.FirmwareVersion);
        }
        public override string ToString()
        {
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            stringBuilder.Append("PingResponse");
            stringBuilder.Append(" { ");
            if (this.PrintMembers(stringBuilder))
            {
                stringBuilder.Append(' ');
            }

            stringBuilder.Append('}');
            return stringBuilder.ToString();
        }
        protected override bool PrintMembers(System.Text.StringBuilder builder)
        {
            // With a base that prints nothing, the output looks like "PingResponse { Variant =
            // ..., HardwareRevision = 2, YearOfManufacture = 21, SerialNumber = 42,
            // FirmwareVersion = ... }"; the method always returns true because it always writes
            // its fields.
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }

            builder.Append("Variant = ");
            builder.Append(this.Variant.ToString());
            builder.Append(", HardwareRevision = ");
            builder.Append(this.HardwareRevision.ToString());
            builder.Append(", YearOfManufacture = ");
            builder.Append(this.YearOfManufacture.ToString());
            builder.Append(", SerialNumber = ");
            builder.Append(this.SerialNumber.ToString());
            builder.Append(", FirmwareVersion = ");
            builder.Append((object?)this.FirmwareVersion);
            return true;
        }

        public override int GetHashCode()
        {
            // Folds the base hash and the five fields in declaration order, multiplying the
            // running value by -1521134295 before each addition, and covers the same fields that
            // Equals compares.
            return ((((base.GetHashCode() * -1521134295 + EqualityComparer<Protocol.Enums.DeviceVariant>.Default.GetHashCode(this._variant)) * -1521134295 + EqualityComparer<byte>.Default.GetHashCode(this._hardwareRevision)) * -1521134295 + EqualityComparer<byte>.Default.GetHashCode(this._yearOfManufacture)) * -1521134295 + EqualityComparer<uint>.Default.GetHashCode(this._serialNumber)) * -1521134295 + EqualityComparer<Protocol.Types.FirmwareVersion>.Default.GetHashCode(this._firmwareVersion!);
        }

        public bool Equals(PingResponse? other)
        {
            // Returns true for the same reference, or when the base matches and all five fields
            // match; comparison stops at the first field that differs.
            return (object)this == (object?)other || base.Equals((Common.Message?)other) && EqualityComparer<Protocol.Enums.DeviceVariant>.Default.Equals(this._variant, other!._variant) && EqualityComparer<byte>.Default.Equals(this._hardwareRevision, other._hardwareRevision) && EqualityComparer<byte>.Default.Equals(this._yearOfManufacture, other._yearOfManufacture) && EqualityComparer<uint>.Default.Equals(this._serialNumber, other._serialNumber) && EqualityComparer<Protocol.Types.FirmwareVersion>.Default.Equals(this._firmwareVersion, other._firmwareVersion);
        }

        /// <summary>
        /// Copy constructor used by with-expressions; it assigns each field from the original, and
        /// the firmware version is assigned as-is.
        /// </summary>
        private PingResponse(PingResponse original) : base(original)
        {
            this._variant = original._variant;
            this._hardwareRevision = original._hardwareRevision;
            this._yearOfManufacture = original._yearOfManufacture;
            this._serialNumber = original._serialNumber;
            this._firmwareVersion = original._firmwareVersion;
        }

        public PingResponse()
        { }
    }
}
