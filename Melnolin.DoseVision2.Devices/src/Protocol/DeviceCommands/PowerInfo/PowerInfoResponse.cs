/*
 * Carries the device's power status: USB and dock power indicators, a battery byte, and five
 * 32-bit unsigned readings for charge, capacity, voltage, charge current and load current. Read
 * fills the properties from a stream and Write emits them, both through ProtocolTypeSerialization
 * in the same fixed order, so the two lists must be edited together. Values pass through
 * unchanged, and their units are carried only in the property names. Equality, hashing and the
 * text form cover all eight fields plus the base Message state.
 */
using System.Text;
using Melnolin.DoseVision2.Devices.Protocol.TypeSerializers;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.PowerInfo
{
    /// <summary>
    /// Defines a PowerInfo command response containing the device's power status.
    /// </summary>
    public sealed record PowerInfoResponse : Common.Message
    {
        /// <summary>
        /// These are stored as raw bytes; nothing here limits them to 0 or 1, so any value read
        /// from the stream is kept.
        /// </summary>
        private byte _usbPowerPresent;
        private byte _dockPowerPresent;
        /// <summary>
        /// Backs the BatteryType property; the hash, equality and copy code use this field under
        /// this name.
        /// </summary>
        private byte _batteryStatus;
        /// <summary>
        /// The uint fields hold values in the units their names carry; for example, 3700000 in
        /// _batteryVoltage_uV is 3.7 V, and no scaling is applied anywhere in this record.
        /// </summary>
        private uint _batteryCurrentCharge_mAh;
        private uint _batteryMaxCapacity_mAh;
        private uint _batteryVoltage_uV;
        private uint _batteryChargeCurrent_uA;
        private uint _loadCurrent_uA;
        protected override System.Type EqualityContract => typeof(PowerInfoResponse);

        /// <summary>
        /// When true, a USB power source is connected.
        /// </summary>
        public byte UsbPowerPresent { get => this._usbPowerPresent; set => this._usbPowerPresent = value; }

        /// <summary>
        /// When true, a docking station battery currently charging the batter.
        /// </summary>
        public byte DockPowerPresent { get => this._dockPowerPresent; set => this._dockPowerPresent = value; }

        /// <summary>
        /// Battery status
        /// </summary>
        public byte BatteryType { get => this._batteryStatus; set => this._batteryStatus = value; }

        /// <summary>
        /// The current battery charge in mAh.
        /// </summary>
        public uint BatteryCurrentCharge_mAh { get => this._batteryCurrentCharge_mAh; set => this._batteryCurrentCharge_mAh = value; }

        /// <summary>
        /// The maximum battery charge (full charge).
        /// </summary>
        public uint BatteryMaxCapacity_mAh { get => this._batteryMaxCapacity_mAh; set => this._batteryMaxCapacity_mAh = value; }

        /// <summary>
        /// The current battery voltage in uV.
        /// </summary>
        public uint BatteryVoltage_uV { get => this._batteryVoltage_uV; set => this._batteryVoltage_uV = value; }

        /// <summary>
        /// The current battery charge current in uA.
        /// </summary>
        public uint BatteryChargeCurrent_uA { get => this._batteryChargeCurrent_uA; set => this._batteryChargeCurrent_uA = value; }

        /// <summary>
        /// Total load current comprising of lens + display + system current
        /// </summary>
        public uint LoadCurrent_uA { get => this._loadCurrent_uA; set => this._loadCurrent_uA = value; }

        public override void Read(Stream stream)
        {

            // Three single-byte fields come first, then the five uint readings; this sequence is
            // the wire layout, and Write must produce it identically.
            this.UsbPowerPresent = ProtocolTypeSerialization.Deserialize<byte>(stream);
            this.DockPowerPresent = ProtocolTypeSerialization.Deserialize<byte>(stream);
            this.BatteryType = ProtocolTypeSerialization.Deserialize<byte>(stream);
            // Properties are assigned one by one as they are read, so if deserialization throws
            // partway, the earlier properties already hold their new values.
            this.BatteryCurrentCharge_mAh = ProtocolTypeSerialization.Deserialize<uint>(stream);
            this.BatteryMaxCapacity_mAh = ProtocolTypeSerialization.Deserialize<uint>(stream);
            this.BatteryVoltage_uV = ProtocolTypeSerialization.Deserialize<uint>(stream);
            this.BatteryChargeCurrent_uA = ProtocolTypeSerialization.Deserialize<uint>(stream);
            this.LoadCurrent_uA = ProtocolTypeSerialization.Deserialize<uint>(stream);
        }

        /// <summary>
        /// Mirrors Read field for field; a new field has to be added at the same position in both
        /// methods.
        /// </summary>
        public override void Write(Stream stream)
        {
            ProtocolTypeSerialization.Serialize(this.UsbPowerPresent, stream);
            ProtocolTypeSerialization.Serialize(this.DockPowerPresent, stream);
            ProtocolTypeSerialization.Serialize(this.BatteryType, stream);
            ProtocolTypeSerialization.Serialize(this.BatteryCurrentCharge_mAh, stream);
            ProtocolTypeSerialization.Serialize(this.BatteryMaxCapacity_mAh, stream);
            ProtocolTypeSerialization.Serialize(this.BatteryVoltage_uV, stream);
            ProtocolTypeSerialization.Serialize(this.BatteryChargeCurrent_uA, stream);
            ProtocolTypeSerialization.Serialize(this.LoadCurrent_uA, stream);
        }
        public override string ToString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("PowerInfoResponse");
            stringBuilder.Append(" { ");
            if (this.PrintMembers(stringBuilder))
            {
                stringBuilder.Append(' ');
            }

            stringBuilder.Append('}');
            return stringBuilder.ToString();
        }
        protected override bool PrintMembers(StringBuilder builder)
        {
            // Base members come first, followed by a comma only when the base printed something;
            // the method always returns true because it always writes its eight fields.
            if (base.PrintMembers(builder))
            {
                builder.Append(", ");
            }

            builder.Append("UsbPowerPresent = ");
            builder.Append(this.UsbPowerPresent.ToString());
            builder.Append(", DockPowerPresent = ");
            builder.Append(this.DockPowerPresent.ToString());
            builder.Append(", BatteryType = ");
            builder.Append(this.BatteryType.ToString());
            builder.Append(", BatteryCurrentCharge_mAh = ");
            builder.Append(this.BatteryCurrentCharge_mAh.ToString());
            builder.Append(", BatteryMaxCapacity_mAh = ");
            builder.Append(this.BatteryMaxCapacity_mAh.ToString());
            builder.Append(", BatteryVoltage_uV = ");
            builder.Append(this.BatteryVoltage_uV.ToString());
            builder.Append(", BatteryChargeCurrent_uA = ");
            builder.Append(this.BatteryChargeCurrent_uA.ToString());
            // Numbers print with their default ToString, so a 150000 uA load shows as
            // "LoadCurrent_uA = 150000" with no unit conversion.
            builder.Append(", LoadCurrent_uA = ");
            builder.Append(this.LoadCurrent_uA.ToString());
            return true;
        }

        public override int GetHashCode()
        {
            // Folds the base hash and all eight fields in declaration order, multiplying the
            // running total by -1521134295 before each addition; it covers the same fields Equals
            // compares, so equal responses hash alike.
            return (((((((base.GetHashCode() * -1521134295 + EqualityComparer<byte>.Default.GetHashCode(this._usbPowerPresent)) * -1521134295 + EqualityComparer<byte>.Default.GetHashCode(this._dockPowerPresent)) * -1521134295 + EqualityComparer<byte>.Default.GetHashCode(this._batteryStatus)) * -1521134295 + EqualityComparer<uint>.Default.GetHashCode(this._batteryCurrentCharge_mAh)) * -1521134295 + EqualityComparer<uint>.Default.GetHashCode(this._batteryMaxCapacity_mAh)) * -1521134295 + EqualityComparer<uint>.Default.GetHashCode(this._batteryVoltage_uV)) * -1521134295 + EqualityComparer<uint>.Default.GetHashCode(this._batteryChargeCurrent_uA)) * -1521134295 + EqualityComparer<uint>.Default.GetHashCode(this._loadCurrent_uA);
        }

        public bool Equals(PowerInfoResponse? other)
        {
            // True for the same reference, or when the base and each of the eight fields match;
            // evaluation stops at the first mismatch.
            return (object)this == (object?)other || base.Equals((Common.Message?)other) && EqualityComparer<byte>.Default.Equals(this._usbPowerPresent, other!._usbPowerPresent) && EqualityComparer<byte>.Default.Equals(this._dockPowerPresent, other._dockPowerPresent) && EqualityComparer<byte>.Default.Equals(this._batteryStatus, other._batteryStatus) && EqualityComparer<uint>.Default.Equals(this._batteryCurrentCharge_mAh, other._batteryCurrentCharge_mAh) && EqualityComparer<uint>.Default.Equals(this._batteryMaxCapacity_mAh, other._batteryMaxCapacity_mAh) && EqualityComparer<uint>.Default.Equals(this._batteryVoltage_uV, other._batteryVoltage_uV) && EqualityComparer<uint>.Default.Equals(this._batteryChargeCurrent_uA, other._batteryChargeCurrent_uA) && EqualityComparer<uint>.Default.Equals(this._loadCurrent_uA, other._loadCurrent_uA);
        }

        private PowerInfoResponse(PowerInfoResponse original) : base(original)
        {
            // Copy constructor for with-expressions; every field is a value type, so the copy
            // shares nothing with the original.
            this._usbPowerPresent = original._usbPowerPresent;
            this._dockPowerPresent = original._dockPowerPresent;
            this._batteryStatus = original._batteryStatus;
            this._batteryCurrentCharge_mAh = original._batteryCurrentCharge_mAh;
            this._batteryMaxCapacity_mAh = original._batteryMaxCapacity_mAh;
            this._batteryVoltage_uV = original._batteryVoltage_uV;
            this._batteryChargeCurrent_uA = original._batteryChargeCurrent_uA;
            this._loadCurrent_uA = original._loadCurrent_uA;
        }

        /// <summary>
        /// A new response has every reading at 0 until Read or the setters fill it.
        /// </summary>
        public PowerInfoResponse()
        { }
    }
}
