/*
 * A record with no members; its private copy constructor, used by with-expressions, copies
 * nothing.
 */
namespace Melnolin.DoseVision2.Application.Services.Authentication;

public sealed record AuthorizationEndpointResponse
{
    private AuthorizationEndpointResponse(AuthorizationEndpointResponse original)
    {
    }

    public AuthorizationEndpointResponse()
    {
    }
}
