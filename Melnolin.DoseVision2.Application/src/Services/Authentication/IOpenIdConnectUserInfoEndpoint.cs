/*
 * Binds the generic endpoint contract to user info requests and responses.
 */
namespace Melnolin.DoseVision2.Application.Services.Authentication
{
    public interface IOpenIdConnectUserInfoEndpoint : IOpenIdConnectEndpoint<UserInfoEndpointRequest, UserInfoEndpointResponse>
    {
    }
}
