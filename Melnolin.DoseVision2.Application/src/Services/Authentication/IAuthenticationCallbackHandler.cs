/*
 * WaitForCallback takes a TokenExchangeCallback, which turns an AuthenticationCodeResult into a
 * token, and returns an OpenIdConnectToken task.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Melnolin.DoseVision2.Application.Services.Authentication
{
    public interface IAuthenticationCallbackHandler
    {
        string CallbackAddress { get; }

        Task<OpenIdConnectToken> WaitForCallback(TokenExchangeCallback tokenExchangeCallback, CancellationToken cancellationToken = default);
    }
}
