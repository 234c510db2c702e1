using Melnolin.DoseVision2.Application.OpenApi;

namespace Melnolin.DoseVision2.Application.Services.Authentication
{
    /// <summary>
    /// Fetches the signed-in user's profile from the cloud API; the address may be left out.
    /// </summary>
    public interface IDoseVisionUserEndpoint
    {
        Task<UserProfile> Request(string endpointAddress = null, DoseVisionProfileRequest request = null, CancellationToken cancellationToken = default);
    }
}
