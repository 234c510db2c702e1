using Melnolin.DoseVision2.Application.Notifications;
using Melnolin.DoseVision2.Application.UserInterface;
using Melnolin.DoseVision2.Devices;
using Melnolin.Examples;
using Melnolin.Stubs.DeviceSimulator;
using Microsoft.Extensions.DependencyInjection;

namespace Melnolin.Tests.Application;

/// <summary>
/// The application as the example composes it, in a temp data folder (its SQLite file there), with the
/// simulated PED on a pty pair, dialog answers read from a string, and notifications kept.
/// </summary>
public sealed class AppFixture : IAsyncDisposable
{
    public const string ApiUrl = "http://127.0.0.1:9";

    public AppFixture(string dialogAnswers = "")
    {
        Folder = Directory.CreateTempSubdirectory("melnolin-app-").FullName;
        Pty = new PtyPair(Path.Combine(Folder, "ped"));
        Simulator = PedSimulator.Start(Pty.DevicePort);
        Services = ApplicationExample.BuildServices(ApiUrl, Pty.HostPort, Folder, services => services
            .AddSingleton<IDialogService>(new ConsoleDialogService(new StringReader(dialogAnswers)))
            .AddSingleton<INotificationService>(Notifications));
    }

    public string Folder { get; }
    public PtyPair Pty { get; }
    public PedSimulator Simulator { get; }
    public ServiceProvider Services { get; }
    public Notifications Notifications { get; } = new();

    public T Get<T>() where T : notnull => Services.GetRequiredService<T>();

    /// <summary>Initialises the services as the example does and returns the PED once its connect steps are done.</summary>
    public async Task<PedDevice> StartAsync()
    {
        var synchronised = ApplicationExample.WhenDeviceSynchronised(Services);
        await ApplicationExample.InitialiseAsync(Services, ApiUrl);
        return Get<DoseVision2.Application.DeviceManagement.IDeviceManager>().Devices[await synchronised];
    }

    public async ValueTask DisposeAsync()
    {
        await Services.DisposeAsync();
        Simulator.Dispose();
        Pty.Dispose();
        Directory.Delete(Folder, true);
    }
}

public sealed class Notifications : List<NotificationId>, INotificationService
{
    public void ShowNotificationMessage(NotificationId notificationId, BootstrapAlertType alertType) => Add(notificationId);
}
