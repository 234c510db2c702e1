/*
 * An empty reply to a brightness command whose text form holds only what the base Message prints.
 */
using System.Text;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;
using Melnolin.DoseVision2.Devices.Protocol.TypeSerializers;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.SetBrightness;

public sealed record SetBrightnessResponse : Message
{
    public override string ToString()
    {
        var builder = new StringBuilder();
        builder.Append(nameof(SetBrightnessResponse));
        builder.Append(" { ");
        if (PrintMembers(builder))
        {
            builder.Append(' ');
        }

        builder.Append('}');
        return builder.ToString();
    }

    /// <summary>
    /// Passes on the base result, so ToString adds a space before the closing brace only if the
    /// base printed something; otherwise the text is SetBrightnessResponse { }.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        return base.PrintMembers(builder);
    }
}
