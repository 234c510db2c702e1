// Stand-in for the telemetry backend (an outside service): it logs each tracked event and exception and
// keeps the events it was given, in order.
using Melnolin.DoseVision2.Application.Services;
using Microsoft.Extensions.Logging;

namespace Melnolin.Stubs.Telemetry;

public sealed class LoggingTelemetry : ITelemetry
{
    private readonly ILogger<LoggingTelemetry> _logger;

    public LoggingTelemetry(ILogger<LoggingTelemetry> logger) => _logger = logger;

    public List<(string Name, IDictionary<string, string>? Properties)> Events { get; } = new();

    public void TrackEvent(string eventName, IDictionary<string, string>? properties = null)
    {
        lock (Events)
            Events.Add((eventName, properties));
        _logger.LogInformation("Telemetry event {Name} {Properties}", eventName,
            string.Join(", ", (properties ?? new Dictionary<string, string>()).Select(property => $"{property.Key}={property.Value}")));
    }

    public void TrackException(Exception exception, IDictionary<string, string>? properties = null) =>
        _logger.LogWarning(exception, "Telemetry exception");
}
