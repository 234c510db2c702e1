namespace Melnolin.DoseVision2.Application.OpenApi;

/// <summary>
/// The address of the DoseVision cloud API.
/// </summary>
public interface IDoseVisionApi
{
    string Url { get; }
}
