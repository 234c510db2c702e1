/*
 * Inputs for a refresh grant: token endpoint, client, redirect address, scopes and the refresh
 * token to exchange.
 */
namespace Melnolin.DoseVision2.Application.Services.Authentication
{
    public sealed record TokenRefreshFlowRequest
    {
        public string TokenEndpoint { get; init; }
        public string ClientId { get; init; }
        public string RedirectUri { get; init; }
        public IReadOnlyCollection<string> Scopes { get; init; }
        public string RefreshToken { get; init; }
    }
}
