/*
 * Carries the authorization and token endpoint addresses, client id and requested scopes for a
 * sign-in flow.
 */
namespace Melnolin.DoseVision2.Application.Services.Authentication
{
    public sealed record AuthenticationFlowRequest
    {
        public string AuthorizationEndpoint { get; init; }
        public string TokenEndpoint { get; init; }
        public string ClientId { get; init; }
        public IReadOnlyCollection<string> Scopes { get; init; }
    }
}
