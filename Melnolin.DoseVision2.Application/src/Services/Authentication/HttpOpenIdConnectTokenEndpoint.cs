/*
 * Exchanges an authorization code or a refresh token for tokens at the OpenID Connect token
 * endpoint. The request is turned into form fields according to its grant type, POSTed
 * form-encoded, and the JSON reply is read into an OpenIdConnectToken. The clock is read before
 * sending, and ExpiresOn is computed from that time. A reply with an "error" property becomes an
 * InvalidOperationException.
 */
using System;
using System.Net.Http;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
#nullable enable
namespace Melnolin.DoseVision2.Application.Services.Authentication
{
	public sealed class HttpOpenIdConnectTokenEndpoint :
		IOpenIdConnectTokenEndpoint
	{
		private readonly ILogger<HttpOpenIdConnectTokenEndpoint> _logger;
		private readonly IOpenIdConnectClock _openIdConnectClock;
		private readonly HttpClient _httpClient = new HttpClient();

		public HttpOpenIdConnectTokenEndpoint(
			IOpenIdConnectClock openIdConnectClock,
			ILogger<HttpOpenIdConnectTokenEndpoint> logger)
		{
			_logger = logger;
			_openIdConnectClock = openIdConnectClock;
		}

		/// <summary>
		/// Only GrantType.RefreshToken gets the refresh form; every other grant type falls to the
		/// authorization-code form, which sends the PKCE code_verifier. Scopes are joined with
		/// spaces, so ["openid", "offline_access"] becomes "openid offline_access".
		/// </summary>
		private IReadOnlyCollection<KeyValuePair<string, string>> CreateParameters(TokenEndpointRequest request)
		{
			return request.GrantType switch
			{
				GrantType.RefreshToken => new List<KeyValuePair<string, string>>
				{
					{ new KeyValuePair<string, string>("client_id", request.ClientId) },
					{ new KeyValuePair<string, string>("grant_type", "refresh_token") },
					{ new KeyValuePair<string, string>("redirect_uri", request.RedirectUri) },
					{ new KeyValuePair<string, string>("scope", string.Join(" ", request.Scopes)) },
					{ new KeyValuePair<string, string>("refresh_token", request.RefreshToken) },
				},

				_ => new List<KeyValuePair<string, string>>
				{
					{ new KeyValuePair<string, string>("client_id", request.ClientId) },
					{ new KeyValuePair<string, string>("grant_type", "authorization_code") },
					{ new KeyValuePair<string, string>("redirect_uri", request.RedirectUri) },
					{ new KeyValuePair<string, string>("code", request.Code) },
					{ new KeyValuePair<string, string>("code_verifier", request.CodeVerifier) },
				}
			};
		}
		public async Task<OpenIdConnectToken> Request(
			string endpointAddress,
			TokenEndpointRequest request,
			CancellationToken cancellationToken = default)
		{
			_logger.LogTrace("Requesting token from `{endpointAddress}`.", endpointAddress);
			var parameters = CreateParameters(request);

			var httpRequestMessage = new HttpRequestMessage(HttpMethod.Post, endpointAddress)
			{
				Content = new FormUrlEncodedContent(parameters)
			};

			// The time is taken before the send, so expiry counts from when the request left. A
			// request at 10:00:00 with expires_in 3600 gives ExpiresOn 11:00:00 even if the reply
			// arrives seconds later, so the token is treated as expiring slightly early rather
			// than late.
			var requestTime = _openIdConnectClock.Now;

			var httpResponseMessage = await _httpClient.SendAsync(httpRequestMessage, cancellationToken)
				.ConfigureAwait(false);

			_ = httpResponseMessage.IsSuccessStatusCode;

			var content = await httpResponseMessage.ReadContentAsString(cancellationToken)
				.ConfigureAwait(false);

			// The body is parsed whatever the HTTP status, so an error reply from the server
			// reaches the error check below. A body that is not JSON makes Parse throw a
			// JsonException.
			var document = JsonDocument.Parse(content);
			var rootElement = document.RootElement;

			if (rootElement.TryGetProperty("error", out var errorElement))
			{
				var error = errorElement.GetString();
				throw new InvalidOperationException("OpenID error: " + error);
			}

			// GetProperty throws KeyNotFoundException when expires_in is missing, and GetInt32
			// throws when the value is not a whole number that fits in an int.
			var expiresIn = rootElement.GetProperty("expires_in").GetInt32();

			return new OpenIdConnectToken
			{
				ExpiresOn = requestTime.AddSeconds(expiresIn),
				AccessToken = rootElement.GetProperty("access_token").GetString(),
				RefreshToken = rootElement.TryGetProperty("refresh_token", out var refreshTokenElement) ? refreshTokenElement.GetString() : request.RefreshToken,
				IdToken = rootElement.TryGetProperty("id_token", out var idTokenElement) ? idTokenElement.GetString() : null,
				TokenType = rootElement.GetProperty("token_type").GetString(),
				ExpiresIn = expiresIn
			};
		}
	}
}
