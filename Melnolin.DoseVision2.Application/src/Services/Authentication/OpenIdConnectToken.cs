namespace Melnolin.DoseVision2.Application.Services.Authentication
{
    /// <summary>
    /// The tokens answered by the token endpoint; stored as JSON in the sign-in state.
    /// </summary>
    public sealed record OpenIdConnectToken
    {
        public string? AccessToken { get; init; }
        public string? RefreshToken { get; init; }
        public string? IdToken { get; init; }
        public string? TokenType { get; init; }
        public int ExpiresIn { get; init; }
        public DateTimeOffset ExpiresOn { get; init; }
    }
}
