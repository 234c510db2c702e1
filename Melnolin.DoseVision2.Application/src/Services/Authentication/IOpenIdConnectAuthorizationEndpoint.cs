/*
 * Binds the generic endpoint contract to authorization requests and responses.
 */
namespace Melnolin.DoseVision2.Application.Services.Authentication
{
    public interface IOpenIdConnectAuthorizationEndpoint : IOpenIdConnectEndpoint<AuthorizationEndpointRequest, AuthorizationEndpointResponse>
    {
    }
}
