/*
 * Abstracts the current time as a DateTimeOffset, so callers need not read the system clock.
 */
namespace Melnolin.DoseVision2.Application.Services.Authentication
{
    using System;

    public interface IOpenIdConnectClock
    {
        DateTimeOffset Now { get; }

    }
}
