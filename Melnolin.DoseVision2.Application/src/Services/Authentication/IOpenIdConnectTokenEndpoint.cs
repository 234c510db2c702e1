/*
 * Binds the generic endpoint contract: token requests in, tokens out.
 */
namespace Melnolin.DoseVision2.Application.Services.Authentication
{
    public interface IOpenIdConnectTokenEndpoint : IOpenIdConnectEndpoint<TokenEndpointRequest, OpenIdConnectToken>
    {
    }
}
