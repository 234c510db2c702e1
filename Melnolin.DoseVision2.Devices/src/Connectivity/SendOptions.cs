namespace Melnolin.DoseVision2.Devices.Connectivity;

/// <summary>
/// The settings of one send; unset values are the defaults of <see cref="DeviceConnection"/>.
/// </summary>
public sealed record SendOptions
{
    public int Retries { get; init; } = 2;
    public bool FlushAfterTransmit { get; init; } = true;
    public int RetryDelay { get; init; } = 50;
    public int Timeout { get; init; } = 500;
    public int TransmitReceiveDelay { get; init; }
}
