using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace Melnolin.DoseVision2.Application.Services.Authentication
{
    /// <summary>
    /// Generates HTML to display once the authentication is complete such that the user can continue to use the application.
    /// </summary>
    public interface IAuthenticationCallbackHttpResponseGenerator
    {
        /// <summary>
        /// Writes the response page to the browser's stream; the token tells whether sign-in
        /// succeeded.
        /// </summary>
        Task SendHttpResponse(Stream stream, OpenIdConnectToken token, CancellationToken cancellationToken);
    }
}
