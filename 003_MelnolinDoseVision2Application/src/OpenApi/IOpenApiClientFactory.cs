using System.Threading.Tasks;

namespace Melnolin.DoseVision2.Application.OpenApi
{
    /// <summary>
    /// Builds clients for the OpenApi service, either with or without authentication.
    /// </summary>
    public interface IOpenApiClientFactory
    {
        /// <summary>
        /// With disableAuth set, the client sends no token; fixedAuthToken, when given, is used
        /// instead of the current sign-in token.
        /// </summary>
        IOpenApiClient Create(bool disableAuth = false, string fixedAuthToken = null);
        /// <summary>
        /// Downloads the raw bytes at the given URL.
        /// </summary>
        Task<byte[]> GetBytes(string url, System.Threading.CancellationToken cancellationToken = default);
    }
}
