using Melnolin.DoseVision2.Application.Feedback;
using Melnolin.DoseVision2.Application.LicensedFeatures;
using Melnolin.DoseVision2.Application.Models;
using Melnolin.DoseVision2.Application.OpenApi;
using Melnolin.DoseVision2.Application.Services;
using Melnolin.DoseVision2.Application.Services.Abstractions;
using Melnolin.DoseVision2.Application.Services.Authentication;
using Microsoft.Extensions.DependencyInjection;

namespace Melnolin.Examples;

/// <summary>
/// The cloud side of the start: the API client, sign-in and its state, the user, cloud sync, licensed features,
/// the sign-on connectivity check and feedback; and the jobs sign-in, sync and feedback.
/// </summary>
public static partial class ApplicationExample
{
    static partial void AddCloudServices(IServiceCollection services, string apiUrl)
    {
        // The API address is the active environment's (IDoseVisionApi), set as the Custom one at start.
        services
            .AddSingleton<IDoseVisionApi, DoseVisionApi>()
            .AddSingleton<IOpenApiClientFactory, OpenApiClientFactory>()
            .AddSingleton<IOpenIdConnectClock, OpenIdConnectClock>()
            .AddSingleton<IOpenIdConnectAuthenticationStateStore, OpenIdConnectAuthenticationStateStore>()
            .AddSingleton<IOpenIdConnectTokenStore, OpenIdConnectTokenStore>()
            .AddSingleton<IOpenIdConnectClientConfigurationCache, OpenIdConnectClientConfigurationCache>()
            .AddSingleton<IOpenIdConnectConfigurationCache, OpenIdConnectConfigurationCache>()
            .AddSingleton<IOpenIdConnectClientConfigurationProvider, OpenIdConnectClientConfigurationProvider>()
            .AddSingleton<IOpenIdConnectConfigurationProvider, OpenIdConnectConfigurationProvider>()
            .AddSingleton<IAuthenticationCallbackHttpResponseGenerator, AuthenticationCallbackHttpResponseGenerator>()
            .AddSingleton<IOpenIdConnectCallbackHandlerFactory, TcpListenerOpenIdConnectCallbackHandlerFactory>()
            .AddSingleton<IOpenIdConnectTokenEndpoint, HttpOpenIdConnectTokenEndpoint>()
            .AddSingleton<IOpenIdConnectUserInfoEndpoint, HttpOpenIdConnectUserInfoEndpoint>()
            .AddSingleton<IOpenIdConnectAuthenticationCodeFlow, OpenIdConnectAuthenticationCodeFlow>()
            .AddSingleton<IOpenIdConnectRefreshTokenFlow, OpenIdConnectRefreshTokenFlow>()
            .AddSingleton<IOpenIdConnectTokenRefreshService, OpenIdConnectTokenRefreshService>()
            .AddSingleton<IOpenIdConnectAuthenticationManager, OpenIdConnectAuthenticationManager>()
            .AddSingleton<IDoseVisionUserStore, DoseVisionDoseVisionUserStore>()
            .AddSingleton<IDoseVisionUserEndpoint, HttpDoseVisionUserEndpoint>()
            .AddSingleton<IDoseVisionUserManager, DoseVisionUserManager>()
            .AddSingleton<ICloudSyncService, CloudSyncService>()
            .AddSingleton<IHttpClientAbstraction, HttpClientAbstraction>()
            .AddSingleton<IMelnolinSingleSignOnConnectivityService, MelnolinSingleSignOnConnectivityService>()
            .AddSingleton<ILicensedFeatureStore, LicensedFeatureStore>()
            .AddSingleton<IFeatureManagement, FeatureManagement>()
            .AddSingleton<IFeedbackService, FeedbackService>();
    }

    static partial void AddCloudJobs(IDictionary<string, Func<IServiceProvider, string[], Task<int>>> jobs)
    {
        jobs["sign-in"] = SignInJob;
        jobs["sync"] = SyncJob;
        jobs["feedback"] = FeedbackJob;
    }

    /// <summary>
    /// Signs in through the browser unless the session was restored and can be refreshed; "out" signs out at the end,
    /// once no sync runs.
    /// </summary>
    private static async Task<int> SignInJob(IServiceProvider services, string[] args)
    {
        var userManager = services.GetRequiredService<IDoseVisionUserManager>();
        var features = services.GetRequiredService<IFeatureManagement>();
        var restored = userManager.CurrentUser is not null;
        Console.WriteLine(restored ? "Session restored; refreshing..." : "Signing in through the browser...");
        var user = restored ? await userManager.Refresh() : null;
        if (restored && user is null) Console.WriteLine("The session could not be refreshed; signing in through the browser...");
        user ??= await userManager.SignIn();
        if (user is null)
        {
            Console.WriteLine("Sign-in failed");
            return 1;
        }

        Console.WriteLine($"Signed in: {user.DisplayName} [{user.Id}], organisation {user.Organisation.Id}, subscription {user.Organisation.SubscriptionStatus}, permissions [{string.Join(", ", user.Permissions)}]");
        Console.WriteLine($"Token expires on {(await services.GetRequiredService<IOpenIdConnectTokenStore>().Get())?.ExpiresOn:u}");
        Console.WriteLine($"Licensed: paid licence {features.HasPaidLicense()}, calibration {features.IsEnabled(Feature.Calibration)}");
        Console.WriteLine($"Single sign-on: {await ((MelnolinSingleSignOnConnectivityService)services.GetRequiredService<IMelnolinSingleSignOnConnectivityService>()).CheckIfMelnolinSingleSignOnIsAvailable()}");
        if (args.Contains("out"))
        {
            // The sync that sign-in requested refreshes the user and sets it again if it ends after the sign-out:
            // sign out once no sync runs, and again if one ran meanwhile.
            var cloudSync = services.GetRequiredService<ICloudSyncService>();
            do
            {
                while (cloudSync.Running) await Task.Delay(100);
                await userManager.SignOut();
            } while (cloudSync.Running || userManager.CurrentUser is not null);
            Console.WriteLine($"Signed out; user {userManager.CurrentUser?.DisplayName ?? "none"}");
        }

        return 0;
    }

    /// <summary>
    /// Prints the sync log since start: the services sync at start, and a run while another sync runs is skipped,
    /// so it runs once the other has ended.
    /// </summary>
    private static async Task<int> SyncJob(IServiceProvider services, string[] args)
    {
        var cloudSync = services.GetRequiredService<ICloudSyncService>();
        do
        {
            while (cloudSync.Running) await Task.Delay(100);
            await cloudSync.Run();
        } while (cloudSync.Running);
        foreach (var message in cloudSync.Messages)
            Console.WriteLine(message);
        return cloudSync.Messages.Any(x => x.Contains("can't sync")) ? 1 : 0;
    }

    /// <summary>Arguments: name, email, subject, details.</summary>
    private static async Task<int> FeedbackJob(IServiceProvider services, string[] args)
    {
        var sent = await services.GetRequiredService<IFeedbackService>().Submit(new FeedbackItem
        {
            Name = args.ElementAtOrDefault(0), Email = args.ElementAtOrDefault(1), Subject = args.ElementAtOrDefault(2), Details = args.ElementAtOrDefault(3)
        });
        Console.WriteLine($"Feedback sent: {sent}");
        return sent ? 0 : 1;
    }
}
