/*
 * Supplies the one-second limit passed to PortFinder's regex matching.
 */
using System;

namespace Melnolin.DoseVision2.Devices.Connectivity.Serial;

public static class RegexMatchTimeout
{
    public static TimeSpan DefaultTimeout => TimeSpan.FromSeconds(1);
}
