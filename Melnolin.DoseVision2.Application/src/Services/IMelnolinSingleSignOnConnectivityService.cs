/*
 * Reports single sign-on reachability as a CloudConnectivityStatus, raises a plain EventHandler
 * when it changes, and needs asynchronous initialisation first.
 */
using System;

using Melnolin.DoseVision2.Application.Services.Common;

namespace Melnolin.DoseVision2.Application.Services
{
    public interface IMelnolinSingleSignOnConnectivityService : IAsyncInitialisable
    {
        event EventHandler MelnolinSingleSignOnAvailabilityChanged;
        CloudConnectivityStatus LastKnownStatus { get; }
    }
}
