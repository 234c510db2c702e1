namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteLogSyncPoint;

using System.Text;
using Common;

/// <summary>
/// Represents the response to the <see cref="WriteLogSyncPointRequest" />.
/// </summary>
/// <remarks>
/// Protocol Document Version: 1.32.0
/// Section: 5.40
/// </remarks>
public sealed record WriteLogSyncPointResponse : Message
{
    /// <inheritdoc />
    public override string ToString()
    {
        StringBuilder builder = new StringBuilder();
        builder.Append(nameof(WriteLogSyncPointResponse));
        builder.Append(" { ");
        // This type adds no members, so only the base's members appear. If none are printed, the
        // output is "WriteLogSyncPointResponse { }".
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');

        return builder.ToString();
    }
}
