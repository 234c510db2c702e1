/*
 * Describes the write-last-calibrated-date command as a protocol message, pairing this command's
 * type byte with its request and response types in the base CommandMessage.
 */
namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteLastCalibratedDate
{
using System;
using System.Text;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

public sealed record WriteLastCalibratedDateCommand
	: CommandMessage<WriteLastCalibratedDateRequest, WriteLastCalibratedDateResponse>
{
	public WriteLastCalibratedDateCommand()
		: base((byte)DeviceCommandType.WriteLastCalibratedDate)
	{
	}

	private WriteLastCalibratedDateCommand(WriteLastCalibratedDateCommand original)
		: base(original)
	{
	}

	#region System.Object overrides.

	protected override Type EqualityContract => typeof(WriteLastCalibratedDateCommand);

	/// <summary>
	/// Builds text of the form "WriteLastCalibratedDateCommand { ... }", with the members written
	/// by the base PrintMembers.
	/// </summary>
	public override string ToString()
	{
		var builder = new StringBuilder();
		builder.Append(nameof(WriteLastCalibratedDateCommand));
		builder.Append(" { ");
		// The trailing space is added only when the base wrote members, so with none the output
		// ends in " { }".
		if (PrintMembers(builder))
		{
			builder.Append(' ');
		}

		builder.Append('}');
		return builder.ToString();
	}

	protected override bool PrintMembers(StringBuilder builder)
		=> base.PrintMembers(builder);

	public override int GetHashCode()
		=> base.GetHashCode();

	public bool Equals(WriteLastCalibratedDateCommand? other)
		=> ReferenceEquals(this, other) ||
			base.Equals(other);

	#endregion
}
}
