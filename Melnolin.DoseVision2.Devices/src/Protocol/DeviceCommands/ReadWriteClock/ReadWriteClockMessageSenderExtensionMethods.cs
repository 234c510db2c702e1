using Melnolin.DoseVision2.Devices.Connectivity;
using Melnolin.DoseVision2.Devices.Enums;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.Enums;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadWriteClock;

/// <summary>
/// defines the message sender extension message for reading and writing device clock.
/// </summary>
public static class ReadWriteClockMessageSenderExtensionMethods
{
    /// <summary>
    /// Reads the device clock.
    /// </summary>
    /// <param name="messageSender">connected message sender</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>device status data</returns>
    public static async Task<(DateTime LocalTime, UtcOffset Offset)> ReadClock(this IMessageSender messageSender, CancellationToken cancellationToken = default)
    {
        // The same command both reads and writes the clock; ClockSetOptions.None makes it a pure
        // read, so no time or offset is changed on the device.
        var response = await messageSender
                                  .Send(CommandMessages.ReadWriteClock,
                                        new ReadWriteClockRequest { ClockSetOption = ClockSetOptions.None },
                                        cancellationToken);

        // The device time is returned as its local time together with its stored UTC offset; the
        // pair is not converted to UTC here, so callers must apply the offset themselves.
        return (response.DateTime, response.Offset);
    }

    /// <summary>
    /// Sets the clock UTC offset.
    /// </summary>
    /// <param name="messageSender">The message sender.</param>
    /// <param name="utcOffset">The UTC offset.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns></returns>
    public static Task SetClockUtcOffset(this IMessageSender messageSender, UtcOffset utcOffset, CancellationToken cancellationToken = default)
        => messageSender.Send(CommandMessages.ReadWriteClock,
                              new ReadWriteClockRequest
                              {
                                  Offset          = utcOffset,
                                  ClockSetOption  = ClockSetOptions.SetTimeZone,
                              },
                              cancellationToken);

    /// <summary>
    /// Sets the clock date time.
    /// </summary>
    /// <param name="messageSender">The message sender.</param>
    /// <param name="dateTime">The date time.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns></returns>
    public static Task SetClockDateTime(this IMessageSender messageSender, DateTime dateTime, CancellationToken cancellationToken = default)
        => messageSender.Send(CommandMessages.ReadWriteClock,
                              new ReadWriteClockRequest
                              {
                                  DateTime       = dateTime,
                                  ClockSetOption = ClockSetOptions.SetClock,
                              },
                              cancellationToken);
}
