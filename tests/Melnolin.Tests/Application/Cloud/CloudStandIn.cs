using System.Net.Http.Json;
using System.Text.Json;
using Melnolin.DoseVision2.Application.Notifications;
using Melnolin.DoseVision2.Application.OpenApi;
using Melnolin.DoseVision2.Application.Services;
using Melnolin.DoseVision2.Application.Services.Authentication;
using Melnolin.DoseVision2.DataAccessLayer;
using Melnolin.Examples;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;

namespace Melnolin.Tests.Application.Cloud;

/// <summary>
/// The cloud API and identity provider stand-ins on free 127.0.0.1 ports, a data folder, and the application composed
/// on them by the example's start; the notifications the application shows are recorded here.
/// </summary>
public sealed class CloudStandIn : IAsyncDisposable, INotificationService
{
    public static readonly TimeSpan Timeout = TimeSpan.FromSeconds(60);
    private readonly List<ServiceProvider> _applications = new();

    static CloudStandIn()
    {
        // Sign-in opens the browser with the system URL opener: the stand-in one in stubs/Browser.
        var folder = AppContext.BaseDirectory;
        while (!File.Exists(Path.Combine(folder, "Melnolin.sln"))) folder = Path.GetDirectoryName(folder.TrimEnd('/'))!;
        Environment.SetEnvironmentVariable("PATH", Path.Combine(folder, "stubs", "Browser") + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
    }

    public WebApplication Server { get; private init; } = null!;
    public string ApiUrl { get; private init; } = null!;
    public HttpClient Http { get; } = new();
    public string DataFolder { get; } = Directory.CreateTempSubdirectory("melnolin-cloud-").FullName;
    public List<(NotificationId, BootstrapAlertType)> Notifications { get; } = new();

    public static async Task<CloudStandIn> Start(params string[] args)
    {
        var server = await Stubs.Servers.Program.StartAsync(["--urls", "http://127.0.0.1:0;https://127.0.0.1:0", "--Logging:LogLevel:Default", "Warning", .. args]);
        return new CloudStandIn { Server = server, ApiUrl = server.Urls.First(x => x.StartsWith("http:")) + "/" };
    }

    /// <summary>Starts (or restarts) the application: Custom environment at the stand-in, then the sign-in state and user restored.</summary>
    public async Task<ServiceProvider> StartApplication()
    {
        var services = ApplicationExample.BuildServices(ApiUrl, Path.Combine(DataFolder, "no-ped"), DataFolder, x => x.AddSingleton<INotificationService>(this));
        _applications.Add(services);
        new DoseVisionEnvironmentManager(services.GetRequiredService<IDoseVisionDbContextFactory>()).SetCustomEnvironment(ApiUrl);
        await services.GetRequiredService<IOpenIdConnectAuthenticationManager>().InitialiseAsync();
        await services.GetRequiredService<IDoseVisionUserManager>().InitialiseAsync();
        return services;
    }

    /// <summary>Adds a member of the organisation through the stand-in's own call; "ann" is who signs in at the browser.</summary>
    public async Task<Guid> AddUser(string subject, bool invited, params int[] permissions) =>
        Guid.Parse((await (await Http.PostAsync(ApiUrl + "stand-in/users", JsonContent.Create(new { subject, displayName = subject.ToUpperInvariant(), invited, permissions })))
            .Content.ReadAsStringAsync()).Trim('"'));

    public Task SetSubscription(int status) => Http.PutAsync(ApiUrl + $"stand-in/subscription/{status}", null);

    public async Task<JsonElement> State() => JsonDocument.Parse(await Http.GetStringAsync(ApiUrl + "stand-in/state")).RootElement;

    public void ShowNotificationMessage(NotificationId notificationId, BootstrapAlertType alertType) => Notifications.Add((notificationId, alertType));

    /// <summary>
    /// One whole sync run from a cleared log. A run the application requested itself (sign-in and refresh do) may
    /// hold the sync, and then Run is skipped: this waits and tries again until the log holds one run.
    /// </summary>
    public static Task<string[]> Sync(ICloudSyncService sync) => Until(async () =>
    {
        if (sync.Running) return null;
        sync.ClearMessages();
        await sync.Run();
        var messages = sync.Messages.ToArray();
        return messages.FirstOrDefault()?.EndsWith("Sync started") == true && messages.Last().EndsWith("sync finished..") ? messages : null;
    });

    public static async Task<T> Until<T>(Func<Task<T?>> probe) where T : class
    {
        for (var stop = DateTime.UtcNow + Timeout; DateTime.UtcNow < stop; await Task.Delay(100))
            if (await probe() is { } value) return value;
        throw new TimeoutException();
    }

    public async ValueTask DisposeAsync()
    {
        foreach (var application in _applications) await application.DisposeAsync();
        await Server.DisposeAsync();
        try { Directory.Delete(DataFolder, true); } catch (IOException) { }
    }
}
