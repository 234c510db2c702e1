/*
 * Offers an on-demand Refresh that returns the token, Start and Stop calls that bracket the
 * service's active period, and a TokenRefreshComplete event that carries
 * OpenIdConnectTokenRefreshCompleteEventArgs.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Melnolin.DoseVision2.Application.Services.Authentication
{
    public interface IOpenIdConnectTokenRefreshService
    {
        Task<OpenIdConnectToken> Refresh(CancellationToken cancellationToken = default);

        Task Start(CancellationToken cancellationToken = default);

        Task Stop(CancellationToken cancellationToken = default);

        event EventHandler<OpenIdConnectTokenRefreshCompleteEventArgs> TokenRefreshComplete; 
    }
}
