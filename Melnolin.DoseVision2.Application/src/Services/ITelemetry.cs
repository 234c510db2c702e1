/*
 * Records exceptions and named events, each with an optional string-to-string property map that
 * defaults to null.
 */
namespace Melnolin.DoseVision2.Application.Services
{
    using System;
    using System.Collections.Generic;

    public interface ITelemetry
    {
        void TrackException(Exception exception, IDictionary<string, string> properties = null);

        void TrackEvent(string eventName, IDictionary<string, string> properties = null);
    }
}
