using System.Security.Claims;

namespace Melnolin.DoseVision2.Application.Services.Authentication
{
    /// <summary>
    /// The signed-in user's claims, from the id token and from the user info endpoint.
    /// </summary>
    public sealed record OpenIdConnectUser
    {
        public IReadOnlyCollection<Claim> IdTokenClaims { get; init; }
        public IReadOnlyCollection<Claim> AdditionalClaims { get; init; }
    }
}
