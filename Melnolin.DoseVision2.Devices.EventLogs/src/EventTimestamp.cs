namespace Melnolin.DoseVision2.Devices.EventLogs;

/// <summary>
/// A device timestamp: whole seconds since 2020-01-01 UTC, as the device writes it into its event log.
/// </summary>
public readonly record struct EventTimestamp(uint Timestamp)
{
    private static readonly DateTime Epoch = new(2020, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    public DateTime ToDateTime() => Epoch.AddSeconds(Timestamp);

    public static implicit operator EventTimestamp(uint timestamp) => new(timestamp);
}
