namespace Melnolin.DoseVision2.Application.OpenApi;

/// <summary>
/// The cloud environments the application can use, and which one is active.
/// </summary>
public interface IDoseVisionEnvironmentManager
{
    string? BaseUrl { get; }

    DoseVisionEnvironment[] GetEnvironments();

    DoseVisionEnvironment? GetActiveEnvironment();

    void SetActiveEnvironment(DoseVisionEnvironment environment);

    void SetCustomEnvironment(string url);

    event EventHandler? ActiveEnvironmentChanged;
}
