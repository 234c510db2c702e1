/*
 * Writes a raw HTTP/1.1 response onto a stream after a login callback. When a token is given, the
 * API client fetches the current user's profile, and an Invited status or a failed profile call
 * marks the user for onboarding, in which case a 302 to the getting-started web route is written.
 * A 200 response is then written whose body is HTML rendered from a Mustache template beside the
 * executable, or a bare heading holding the message if that rendering fails. Each write is flushed
 * before the method moves on.
 */
using Melnolin.DoseVision2.Application.OpenApi;
using Stubble.Core.Builders;
using System.Diagnostics;
using System.Text;

namespace Melnolin.DoseVision2.Application.Services.Authentication;

public sealed class AuthenticationCallbackHttpResponseGenerator : IAuthenticationCallbackHttpResponseGenerator
{
    private readonly IOpenApiClientFactory _openApiClientFactory;

    public AuthenticationCallbackHttpResponseGenerator(IOpenApiClientFactory openApiClientFactory)
    {
        _openApiClientFactory = openApiClientFactory;
    }

    private async Task SendRedirect(Stream stream, string location, CancellationToken cancellationToken = default)
    {
        // The header block ends with its blank line; the HTML response written afterwards follows
        // on the same stream.
        var data = Encoding.UTF8.GetBytes("HTTP/1.1 302 Found\r\n" +
                                        $"Location: {location}\r\n\r\n");
        await stream.WriteAsync(data, cancellationToken).ConfigureAwait(false);
        await stream.FlushAsync(cancellationToken).ConfigureAwait(false);
    }

    private async Task SendHtmlResponse(Stream stream, CancellationToken cancellationToken = default)
    {
        const string headerText = "Log in complete";
        const string messageText = "You can now close this window and return to the application.";
        var html = await GenerateHtmlFromTemplateAsync(headerText, messageText);
        // The 200 status line is followed directly by the blank line, so no headers are sent and
        // the rendered HTML is the whole body.
        var data = Encoding.UTF8.GetBytes("HTTP/1.1 200 OK\r\n\r\n" + html);
        await stream.WriteAsync(data, cancellationToken).ConfigureAwait(false);
        await stream.FlushAsync(cancellationToken).ConfigureAwait(false);
    }

    private static async Task<string> GenerateHtmlFromTemplateAsync(string headerText, string messageText)
    {
        const string mustacheFileName = "WebHost.mustache";
        try
        {
            // The template is looked up in the running executable's own directory, not the working
            // directory; MainModule can be null, which the null-conditional turns into an empty
            // path and so into the fallback.
            var exePath = Process.GetCurrentProcess()?.MainModule?.FileName;
            if (!string.IsNullOrWhiteSpace(exePath))
            {
                var fileInfo = new FileInfo(exePath);
                var directory = fileInfo.DirectoryName;
                if (!string.IsNullOrWhiteSpace(directory))
                {
                    var path = Path.Combine(directory, mustacheFileName);
                    var template = await File.ReadAllTextAsync(path);
                    var renderer = new StubbleBuilder().Build();
                    // The anonymous object supplies headerText and messageText as the template's
                    // Mustache tags.
                    return await renderer.RenderAsync(template, new { headerText, messageText });
                }
            }
        }
        catch
        {
            // Ignored.
        }

        // Reached on any exception or when the path or directory is empty; only messageText is
        // used here, so the header text is dropped.
        return $"<h1>{messageText}</h1>";
    }

    public async Task SendHttpResponse(Stream stream, OpenIdConnectToken? token, CancellationToken cancellationToken)
    {
        if (token is not null)
        {
            // Both the profile and routes calls below go through this client, which is created
            // with the token's access token.
            var openApiClient = _openApiClientFactory.Create(true, token.AccessToken);
            var onboard = false;
            try
            {
                var userProfile = await openApiClient.GetCurrentUserProfileAsync(cancellationToken).ConfigureAwait(false);
                if (userProfile.Status == UserStatus.Invited)
                {
                    onboard = true;
                }
            }
            catch
            {
                // This means the user doesnt exist on the server.
                // We assume that this is a new user that needs to go through the new user flowcharts.
                onboard = true;
            }

            // Routes are fetched even when no onboarding is needed; an exception here is not
            // caught, so it leaves the method before any response is written.
            var routes = await openApiClient.GetWebUiRoutesAsync(cancellationToken).ConfigureAwait(false);
            if (onboard)
            {
                var gettingStartedRoute = routes.GettingStarted!;
                await SendRedirect(stream, $"{gettingStartedRoute}", cancellationToken).ConfigureAwait(false);
            }
        }

        await SendHtmlResponse(stream, cancellationToken);
    }
}
