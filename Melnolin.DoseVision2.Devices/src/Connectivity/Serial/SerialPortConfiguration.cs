/*
 * Holds serial port settings; only the baud rate is configurable, and it defaults to 115200.
 */
namespace Melnolin.DoseVision2.Devices.Connectivity.Serial;

public sealed record SerialPortConfiguration
{
    private const int DefaultBaudRate = 115200;

    public int BaudRate { get; init; } = DefaultBaudRate;

    public static SerialPortConfiguration Default { get; } = new()
    {
        BaudRate = DefaultBaudRate
    };
}
