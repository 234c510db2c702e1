/*
 * Supplies the OpenIdConnectClientConfiguration asynchronously, the same type that
 * IOpenIdConnectClientConfigurationCache stores and restores.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Melnolin.DoseVision2.Application.Services.Authentication
{
    public interface IOpenIdConnectClientConfigurationProvider
    {
        Task<OpenIdConnectClientConfiguration> Get(CancellationToken cancellationToken = default);
    }
}
