/*
 * Gives an OpenIdConnectConfiguration from Microsoft.IdentityModel, the same type that
 * IOpenIdConnectConfigurationCache caches, clears and restores.
 */
using System.Threading;
using System.Threading.Tasks;

using Microsoft.IdentityModel.Protocols.OpenIdConnect;

namespace Melnolin.DoseVision2.Application.Services.Authentication
{
    public interface IOpenIdConnectConfigurationProvider
    {
        Task<OpenIdConnectConfiguration> Get(CancellationToken cancellationToken = default);
    }
}
