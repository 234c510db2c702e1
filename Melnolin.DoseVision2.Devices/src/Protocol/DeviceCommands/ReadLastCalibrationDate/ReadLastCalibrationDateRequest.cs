/*
 * Represents a request with no fields of its own. It declares no Read or Write override, so any
 * payload handling comes from Message, and equality, hashing and text output simply defer to the
 * base.
 */
using System.Text;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadLastCalibrationDate;

public sealed record ReadLastCalibrationDateRequest : Message
{
    // ReSharper disable once NotNullMemberIsNotInitialized
    private ReadLastCalibrationDateRequest(ReadLastCalibrationDateRequest original) : base(original) // Copy constructor
    {
    }

    public ReadLastCalibrationDateRequest() // Default constructor
    {
    }

    public override string ToString()
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("ReadLastCalibrationDateRequest");
        sb.Append(" { ");
        // When the base prints nothing, the result is "ReadLastCalibrationDateRequest { }".
        // Otherwise an extra space comes before the closing brace.
        if (PrintMembers(sb))
            sb.Append(' ');
        sb.Append('}');
        return sb.ToString();
    }

    protected override bool PrintMembers(StringBuilder builder)
    {
        return base.PrintMembers(builder);
    }

    public override int GetHashCode()
    {
        return base.GetHashCode();
    }

    public bool Equals(ReadLastCalibrationDateRequest? other)
    {
        return (object)this == other || base.Equals(other);
    }
}
