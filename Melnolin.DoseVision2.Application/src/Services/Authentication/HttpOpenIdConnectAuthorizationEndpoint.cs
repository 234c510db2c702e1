/*
 * Builds the authorization endpoint address from a base address plus a query made from the
 * request, and issues a GET to it.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Melnolin.DoseVision2.Application.Services.Authentication
{
	public sealed class HttpOpenIdConnectAuthorizationEndpoint :
		IOpenIdConnectAuthorizationEndpoint
	{
		/// <summary>
		/// One HttpClient per instance, reused by every request.
		/// </summary>
		private readonly HttpClient _httpClient = new HttpClient();

		public async Task<AuthorizationEndpointResponse> Request(
			string endpointAddress,
			AuthorizationEndpointRequest request,
			CancellationToken cancellationToken = default)
		{
			// Setting Query replaces any query already present in endpointAddress.
			var uriBuilder = new UriBuilder(endpointAddress)
			{
				Query = CreateQuery(request)
			};

			var uri = $"{uriBuilder}";

			_httpClient.GetAsync(uri, cancellationToken);

			return null;
		}

		private static string CreateQuery(AuthorizationEndpointRequest request) => null;
	}
}
