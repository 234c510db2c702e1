/*
 * Describes the write-calibration-data command as a protocol message. The base CommandMessage gets
 * this command's type byte and its request and response types, and the record overrides tie
 * equality, hashing and text output to this exact type.
 */
namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteCalibrationData
{
using System;
using System.Text;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

public sealed record WriteCalibrationDataCommand
	: CommandMessage<WriteCalibrationDataRequest, WriteCalibrationDataResponse>
{
	public WriteCalibrationDataCommand()
		: base((byte)DeviceCommandType.WriteCalibrationData)
	{
	}

	private WriteCalibrationDataCommand(WriteCalibrationDataCommand original)
		: base(original)
	{
	}

	#region System.Object overrides.

	protected override Type EqualityContract => typeof(WriteCalibrationDataCommand);

	public override string ToString()
	{
		var builder = new StringBuilder();
		builder.Append(nameof(WriteCalibrationDataCommand));
		builder.Append(" { ");
		// The space is added only when members were printed, so with none the output reads "Name {
		// }".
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

	public bool Equals(WriteCalibrationDataCommand? other)
		=> ReferenceEquals(this, other) ||
			base.Equals(other);

	#endregion
}
}
