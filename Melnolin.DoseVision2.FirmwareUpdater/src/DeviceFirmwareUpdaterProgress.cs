/*
 * Carries one progress report from the firmware updater: an optional message, block index and
 * block status, any of which may be null.
 */
using System.IO.Ports;

namespace Melnolin.DoseVision2.FirmwareUpdater;

public sealed record DeviceFirmwareUpdaterProgress
{
    public string? Message { get; set; }
    public int? BlockIndex { get; set; }
    public BlockStatus? BlockStatus { get; set; }
}
