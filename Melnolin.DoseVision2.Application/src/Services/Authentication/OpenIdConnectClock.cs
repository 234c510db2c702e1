/*
 * Supplies the current local time, with its UTC offset, for timestamps.
 */
using System;

namespace Melnolin.DoseVision2.Application.Services.Authentication
{
    public sealed class OpenIdConnectClock : IOpenIdConnectClock
    {
        public DateTimeOffset Now => DateTimeOffset.Now;
    }
}
