namespace Melnolin.DoseVision2.Application.Services.Authentication
{
    /// <summary>
    /// Code and CodeVerifier serve the authorization code grant, RefreshToken and Scopes the refresh
    /// grant.
    /// </summary>
    public sealed record TokenEndpointRequest
    {
        public GrantType GrantType { get; init; }
        public string ClientId { get; init; }
        public string RedirectUri { get; init; }
        public string? Code { get; init; }
        public string? CodeVerifier { get; init; }
        public IReadOnlyCollection<string>? Scopes { get; init; }
        public string? RefreshToken { get; init; }
    }
}
