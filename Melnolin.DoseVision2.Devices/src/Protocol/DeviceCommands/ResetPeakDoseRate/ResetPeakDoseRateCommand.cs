using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ResetPeakDoseRate;

/// <summary>
/// defines the reset peak dose rate command.
/// </summary>
/// <seealso cref="Common.CommandMessage{ResetPeakDoseRateRequest,ResetPeakDoseRateResponse}" />
public sealed record ResetPeakDoseRateCommand() : CommandMessage<ResetPeakDoseRateRequest, ResetPeakDoseRateResponse>((byte)DeviceCommandType.ResetPeakDoseRate);
