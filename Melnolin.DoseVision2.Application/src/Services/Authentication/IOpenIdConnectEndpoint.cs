/*
 * Sends one typed request to an endpoint address and returns its typed response; the in modifier
 * lets an endpoint taking a base request type stand in for one taking a derived type.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Melnolin.DoseVision2.Application.Services.Authentication
{
    public interface IOpenIdConnectEndpoint<in TEndpointRequest, TEndpointResponse>
    {
        Task<TEndpointResponse> Request(string endpointAddress, TEndpointRequest request, CancellationToken cancellationToken = default);
    }
}
