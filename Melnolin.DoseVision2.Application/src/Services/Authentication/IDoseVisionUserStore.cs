using Melnolin.DoseVision2.Application.OpenApi;

namespace Melnolin.DoseVision2.Application.Services.Authentication
{
    /// <summary>
    /// Stores the signed-in user's profile with the sign-in state.
    /// </summary>
    public interface IDoseVisionUserStore : IOpenIdConnectDataStore<UserProfile>
    {
    }
}
