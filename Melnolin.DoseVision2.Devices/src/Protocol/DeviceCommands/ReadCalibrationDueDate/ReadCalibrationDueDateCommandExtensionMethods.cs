/*
 * Sends the calibration due date command over a device's connection and returns the date from its
 * reply.
 */
using Melnolin.DoseVision2.Devices.Connectivity;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadCalibrationDueDate;

public static class ReadCalibrationDueDateCommandExtensionMethods
{
    public static async Task<DateTime> ReadNextCalibrationDueOn(
        this IPedDevice pedDevice,
        CancellationToken cancellationToken = default)
    {
        // Throws InvalidOperationException when the connection is null or does not implement
        // IMessageSender.
        var messageSender = pedDevice.Connection as IMessageSender ??
            throw new InvalidOperationException("Connection is null.");

        // ConfigureAwait(false) lets the continuation run without the caller's synchronization
        // context.
        var response =
            await messageSender
                .Send(CommandMessages.ReadCalibrationDueDate, cancellationToken)
                .ConfigureAwait(false);

        return response.CalibrationDueDate;
    }
}
