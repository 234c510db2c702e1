/*
 * Forwards GET requests to one HttpClient held per instance, so callers depending on
 * IHttpClientAbstraction can substitute a mock.
 */
using System.Diagnostics.CodeAnalysis;

namespace Melnolin.DoseVision2.Application.Services.Abstractions
{
    [ExcludeFromCodeCoverage(Justification = "Just a pass-through to help mock HTTP Client.")]
    public sealed class HttpClientAbstraction : IHttpClientAbstraction
    {
        /// <summary>
        /// Created with the instance and reused for every call.
        /// </summary>
        readonly HttpClient _httpClient = new();
        public Task<HttpResponseMessage> GetAsync(string requestUri)
        {
            return _httpClient.GetAsync(requestUri);
        }
    }
}
