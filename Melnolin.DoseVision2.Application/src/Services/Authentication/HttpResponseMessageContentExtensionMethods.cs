/*
 * Wraps reading a response body as text into one extension call that passes on the cancellation
 * token; the token and user-info endpoints use it.
 */
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Melnolin.DoseVision2.Application.Services.Authentication
{
    public static class HttpResponseMessageContentExtensionMethods
    {
        public static Task<string> ReadContentAsString(this HttpResponseMessage httpResponseMessage, CancellationToken cancellationToken = default)
        {
            return httpResponseMessage.Content.ReadAsStringAsync(cancellationToken);
        }
    }
}
