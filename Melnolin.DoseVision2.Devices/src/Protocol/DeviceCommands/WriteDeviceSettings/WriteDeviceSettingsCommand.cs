/*
 * Describes the write-device-settings command as a protocol message. Its constructor hands the
 * base CommandMessage this command's type byte, and the record overrides keep equality, hashing
 * and ToString bound to this type.
 */
namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteDeviceSettings
{
using System;
using System.Text;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

public sealed record WriteDeviceSettingsCommand
	: CommandMessage<WriteDeviceSettingsRequest, WriteDeviceSettingsResponse>
{
	public WriteDeviceSettingsCommand()
		: base((byte)DeviceCommandType.WriteDeviceSettings)
	{
	}

	/// <summary>
	/// Clone constructor used when a with-expression copies this record.
	/// </summary>
	private WriteDeviceSettingsCommand(WriteDeviceSettingsCommand original)
		: base(original)
	{
	}

	#region System.Object overrides.

	protected override Type EqualityContract => typeof(WriteDeviceSettingsCommand);

	public override string ToString()
	{
		var builder = new StringBuilder();
		builder.Append(nameof(WriteDeviceSettingsCommand));
		builder.Append(" { ");
		if (PrintMembers(builder))
		{
			builder.Append(' ');
		}

		builder.Append('}');
		return builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
		=> base.PrintMembers(builder);

	/// <summary>
	/// Hashing defers to the base, matching Equals, which also defers to it.
	/// </summary>
	public override int GetHashCode()
		=> base.GetHashCode();

	public bool Equals(WriteDeviceSettingsCommand? other)
		=> ReferenceEquals(this, other) ||
			base.Equals(other);

	#endregion
}
}
