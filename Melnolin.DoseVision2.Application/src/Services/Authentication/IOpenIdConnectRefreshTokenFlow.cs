/*
 * Exchanges a TokenRefreshFlowRequest for an OpenIdConnectToken through the refresh token flow,
 * with optional cancellation.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Melnolin.DoseVision2.Application.Services.Authentication
{
    public interface IOpenIdConnectRefreshTokenFlow
    {
        Task<OpenIdConnectToken> Refresh(TokenRefreshFlowRequest request, CancellationToken cancellationToken = default);
    }
}
