/*
 * Describes the write-calibration-due-date command as a protocol message, handing the base
 * CommandMessage this command's type byte together with its request and response types.
 */
namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteCalibrationDueDate
{
using System;
using System.Text;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

public sealed record WriteCalibrationDueDateCommand
	: CommandMessage<WriteCalibrationDueDateRequest, WriteCalibrationDueDateResponse>
{
	public WriteCalibrationDueDateCommand()
		: base((byte)DeviceCommandType.WriteCalibrationDueDate)
	{
	}

	private WriteCalibrationDueDateCommand(WriteCalibrationDueDateCommand original)
		: base(original)
	{
	}

	#region System.Object overrides.

	/// <summary>
	/// Returning this type keeps record equality from matching a different command type whose base
	/// data is the same.
	/// </summary>
	protected override Type EqualityContract => typeof(WriteCalibrationDueDateCommand);

	public override string ToString()
	{
		var builder = new StringBuilder();
		builder.Append(nameof(WriteCalibrationDueDateCommand));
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

	public override int GetHashCode()
		=> base.GetHashCode();

	/// <summary>
	/// A reference match short-circuits; otherwise the base record comparison decides.
	/// </summary>
	public bool Equals(WriteCalibrationDueDateCommand? other)
		=> ReferenceEquals(this, other) ||
			base.Equals(other);

	#endregion
}
}
