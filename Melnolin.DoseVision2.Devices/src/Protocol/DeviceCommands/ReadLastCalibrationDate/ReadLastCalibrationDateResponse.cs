/*
 * Carries the date of the device's last calibration as a single DateTime payload. It is read and
 * written through stream extension methods, which must use the same encoding in both directions.
 * Equality, hashing and text output add that one field to what Message supplies.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadLastCalibrationDate;

public sealed record ReadLastCalibrationDateResponse : Message
{
    public DateTime ReadLastCalibrationDate { get; set; }

    // ReSharper disable once NotNullMemberIsNotInitialized
    private ReadLastCalibrationDateResponse(ReadLastCalibrationDateResponse original) : base(original) // Copy constructor
    {
        ReadLastCalibrationDate = original.ReadLastCalibrationDate;
    }

    public ReadLastCalibrationDateResponse() // Default constructor
    {
    }

    public override void Read(Stream stream)
    {
        // This one DateTime is the whole payload, and its width and format are set by the
        // ReadDateTime extension.
        ReadLastCalibrationDate = stream.ReadDateTime();
    }

    public override void Write(Stream stream)
    {
        stream.WriteDateTime(ReadLastCalibrationDate);
    }

    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("ReadLastCalibrationDateResponse");
        sb.Append(" { ");
        if (PrintMembers(sb))
            sb.Append(' ');
        sb.Append('}');
        return sb.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");
        builder.Append("ReadLastCalibrationDate = ");
        // DateTime.ToString uses the current culture, so this text differs from one machine locale
        // to another.
        builder.Append(ReadLastCalibrationDate.ToString());
        return true;
    }

    public override int GetHashCode()
    {
        // Same scheme as the other messages: the base hash times -1521134295, plus the date's
        // hash.
        return (base.GetHashCode() * -1521134295) + EqualityComparer<DateTime>.Default.GetHashCode(ReadLastCalibrationDate);
    }

    public bool Equals(ReadLastCalibrationDateResponse? other)
    {
        // The default DateTime comparer compares ticks only, so two dates with equal ticks but a
        // different Kind count as equal.
        return (object)this == other || (base.Equals(other) && EqualityComparer<DateTime>.Default.Equals(ReadLastCalibrationDate, other!.ReadLastCalibrationDate));
    }
}
