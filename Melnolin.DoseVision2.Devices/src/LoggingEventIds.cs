/*
 * Logging event identifiers shared by device code; id 1 marks connection creation.
 */
using Microsoft.Extensions.Logging;

namespace Melnolin.DoseVision2.Devices;

public static class LoggingEventIds
{
    public static readonly EventId DeviceConnectionCreated = new(1, nameof(DeviceConnectionCreated));
}
