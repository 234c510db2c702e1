using System.Threading.Tasks;

namespace Melnolin.DoseVision2.Application.OpenApi
{
    /// <summary>
    /// Builds clients for the OpenApi service, either with or without authentication.
    /// </summary>
    public interface IOpenApiClientFactory
    {
        /// <summary>
        /// Create() sends the stored sign-in token, read at each request; with disableAuth set the
        /// stored token is not sent, so Create(true) sends none and Create(true, token) sends that token.
        /// </summary>
        IOpenApiClient Create(bool disableAuth = false, string fixedAuthToken = null);
        /// <summary>
        /// Downloads the raw bytes at the given URL.
        /// </summary>
        Task<byte[]> GetBytes(string url, System.Threading.CancellationToken cancellationToken = default);
    }
}
