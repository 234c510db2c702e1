/*
 * Converts between DateTime and whole uint seconds after the UTC Epoch, so 90.7 seconds past Epoch
 * becomes 90 and reads back as Epoch plus 90 seconds.
 */
namespace Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;

public static class DeviceTimestamp
{
    private static readonly DateTime Epoch = new(2020, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    public static DateTime ToDateTime(this uint timestamp)
    {
        return Epoch.AddSeconds(timestamp);
    }

    public static uint ToTimestamp(this DateTime dateTime)
    {
        return (uint)(dateTime.ToUniversalTime() - Epoch).TotalSeconds;
    }
}
