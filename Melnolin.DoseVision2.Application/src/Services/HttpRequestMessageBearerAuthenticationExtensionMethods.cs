/*
 * Sets a request's Authorization header to the Bearer scheme with the given token, replacing any
 * existing value, and returns the same request so calls can be chained.
 */
using System.Net.Http.Headers;

namespace Melnolin.DoseVision2.Application.Services;

public static class HttpRequestMessageBearerAuthenticationExtensionMethods
{
    public const string BEARER_AUTHENTICATION_SCHEME = "Bearer";

    public static HttpRequestMessage UseBearerAuthentication(this HttpRequestMessage httpRequestMessage, string bearerToken)
    {
        httpRequestMessage.Headers.Authorization
            = new AuthenticationHeaderValue(BEARER_AUTHENTICATION_SCHEME, bearerToken);
        return httpRequestMessage;
    }
}
