/*
 * Holds one OpenID Connect session's cached token, client configuration, provider configuration
 * and user profile in a single mutable record.
 */
using Microsoft.IdentityModel.Protocols.OpenIdConnect;
using Melnolin.DoseVision2.Application.OpenApi;

namespace Melnolin.DoseVision2.Application.Services.Authentication;

public sealed record OpenIdConnectAuthenticationState
{
    /// <summary>
    /// Every member is nullable with no constructor, so a new instance starts with all four empty.
    /// </summary>
    public CachedAuthenticationData<OpenIdConnectToken>? OpenIdConnectToken { get; set; }
    public CachedAuthenticationData<OpenIdConnectClientConfiguration>? OpenIdConnectClientConfiguration { get; set; }
    public CachedAuthenticationData<OpenIdConnectConfiguration>? OpenIdConnectConfiguration { get; set; }
    public UserProfile? User { get; set; }
}
