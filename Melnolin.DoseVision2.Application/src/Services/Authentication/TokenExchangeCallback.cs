/*
 * A delegate that turns an AuthenticationCodeResult into an OpenIdConnectToken asynchronously;
 * IAuthenticationCallbackHandler.WaitForCallback takes one.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Melnolin.DoseVision2.Application.Services.Authentication
{
    public delegate Task<OpenIdConnectToken> TokenExchangeCallback(AuthenticationCodeResult code, CancellationToken cancellationToken = default);
}
