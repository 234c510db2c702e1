namespace Melnolin.DoseVision2.Application.OpenApi;

public sealed class DoseVisionApi : IDoseVisionApi
{
    private readonly IDoseVisionEnvironmentManager _openApiClientOptions;

    public DoseVisionApi(IDoseVisionEnvironmentManager openApiClientOptions)
    {
        // The address is read on every use, so an environment switch takes effect at once.
        _openApiClientOptions = openApiClientOptions;
    }

    public string Url => _openApiClientOptions.BaseUrl;
}
