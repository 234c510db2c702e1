using Melnolin.DoseVision2.Devices.Connectivity;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadLastCalibrationDate;

/// <summary>
/// Message sender extension methods for the read last calibration date command
/// </summary>
public static class ReadLastCalibrationDateMessageSenderExtensionMethods
{
    /// <summary>
    /// Reads out the device calibration date
    /// </summary>
    public static async Task<DateTime> ReadDateOfCalibration(this IMessageSender connection,
        CancellationToken cancellationToken = default)
    {
        // Uses the send overload without a request body, and failures from the exchange propagate
        // to the caller unchanged.
        var result = await connection
            .Send(CommandMessages.ReadLastCalibrationDate,
                cancellationToken)
            .ConfigureAwait(false);

        // Only the date is returned; the other response fields are not passed on.
        return result.ReadLastCalibrationDate;
    }
}
