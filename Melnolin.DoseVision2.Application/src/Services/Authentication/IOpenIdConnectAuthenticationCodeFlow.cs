/*
 * Runs the authentication code flow for one AuthenticationFlowRequest and gives back an
 * OpenIdConnectToken; cancellation defaults to none.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Melnolin.DoseVision2.Application.Services.Authentication
{
    public interface IOpenIdConnectAuthenticationCodeFlow
    {
        Task<OpenIdConnectToken> Authentication(AuthenticationFlowRequest request, CancellationToken cancellationToken = default);
    }
}
