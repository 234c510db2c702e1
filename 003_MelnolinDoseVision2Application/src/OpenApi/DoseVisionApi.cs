namespace Melnolin.DoseVision2.Application.OpenApi;

public sealed class DoseVisionApi : IDoseVisionApi
{
    public DoseVisionApi(IDoseVisionEnvironmentManager openApiClientOptions)
    {
        // Reads the address once at construction, so later environment switches do not change this
        // instance's Url.
        this.Url = openApiClientOptions.BaseUrl;
    }

    public string Url { get; }
}
