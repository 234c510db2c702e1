namespace Melnolin.DoseVision2.Application.OpenApi;

public sealed class DoseVisionApi : IDoseVisionApi
{
    private readonly IDoseVisionEnvironmentManager _environmentManager;

    public DoseVisionApi(IDoseVisionEnvironmentManager environmentManager)
    {
        // The address is read on every use, so an environment switch takes effect at once.
        _environmentManager = environmentManager;
    }

    public string Url => _environmentManager.BaseUrl;
}
