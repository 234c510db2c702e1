// Stands in for the outside web services the product talks to; each stand-in maps its endpoints in
// its own file and this program only composes them, listening on the 127.0.0.1 URLs it is given (--urls);
// an https URL there is served with the identity provider's certificate.
namespace Melnolin.Stubs.Servers;

public static class Program
{
    public static async Task Main(string[] args) => await (await StartAsync(args)).WaitForShutdownAsync();

    /// <summary>Builds and starts all stand-ins; tests pass "--urls", "http://127.0.0.1:0" and read app.Urls.</summary>
    public static async Task<WebApplication> StartAsync(params string[] args)
    {
        var builder = WebApplication.CreateBuilder(args);
        builder.WebHost.ConfigureKestrel(kestrel => kestrel.ConfigureHttpsDefaults(https => https.ServerCertificate = IdentityProvider.Certificate(builder.Configuration)));
        var app = builder.Build();
        FeedbackService.Map(app);
        CloudApi.Map(app, IdentityProvider.Map(app));
        await app.StartAsync();
        return app;
    }
}
