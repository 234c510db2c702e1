/*
 * Immutable request record holding an optional access token, which may be null.
 */
namespace Melnolin.DoseVision2.Application.Services.Authentication
{
    public sealed record UserInfoEndpointRequest
    {
        public string? AccessToken { get; init; }
    }
}
