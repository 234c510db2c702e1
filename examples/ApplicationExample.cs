using System.IO.Abstractions;
using CommunityToolkit.Mvvm.Messaging;
using Melnolin.DoseVision2.Application;
using Melnolin.DoseVision2.Application.DataBlocks.Messages.DeviceDataBlocksChanged;
using Melnolin.DoseVision2.Application.DeviceManagement;
using Melnolin.DoseVision2.Application.Devices;
using Melnolin.DoseVision2.Application.Devices.Services;
using Melnolin.DoseVision2.Application.Feedback;
using Melnolin.DoseVision2.Application.Models;
using Melnolin.DoseVision2.Application.Notifications;
using Melnolin.DoseVision2.Application.OpenApi;
using Melnolin.DoseVision2.Application.Services;
using Melnolin.DoseVision2.Application.Services.Authentication;
using Melnolin.DoseVision2.Application.Services.Common;
using Melnolin.DoseVision2.Application.Settings;
using Melnolin.DoseVision2.Application.Storage;
using Melnolin.DoseVision2.Application.UserInterface;
using Melnolin.DoseVision2.Application.Workers.Services;
using Melnolin.DoseVision2.DataAccessLayer;
using Melnolin.DoseVision2.Devices;
using Melnolin.DoseVision2.Devices.Connectivity.Serial;
using Melnolin.DoseVision2.Devices.Models;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadOrganisationId;
using Melnolin.Stubs.DeviceSimulator;
using Melnolin.Stubs.Telemetry;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace Melnolin.Examples;

/// <summary>
/// The start of the application, as a host program composes it: one ServiceCollection with the real application,
/// database and device classes, console versions of the UI interfaces, the Custom environment at the given API
/// URL, the PED on the given serial port, a data folder; then the services initialised in order and the job named
/// on the command line.
/// The cloud jobs and their services are in ApplicationExample.Cloud.cs.
/// </summary>
public static partial class ApplicationExample
{
    private static Task<uint>? _deviceSynchronised;

    public static async Task<int> Run(string[] args)
    {
        var jobs = new Dictionary<string, Func<IServiceProvider, string[], Task<int>>>
        {
            ["devices"] = DevicesJob, ["settings"] = SettingsJob, ["register"] = RegisterJob, ["export"] = ExportJob
        };
        AddCloudJobs(jobs);
        if (args.Length < 4 || !jobs.TryGetValue(args[0], out var job))
        {
            Console.Error.WriteLine($"usage: app <{string.Join("|", jobs.Keys)}> <api url> <serial port> <data folder> [job arguments]");
            return 2;
        }

        await using var services = BuildServices(args[1], args[2], args[3]);
        _deviceSynchronised = WhenDeviceSynchronised(services);
        await InitialiseAsync(services, args[1]);
        return await job(services, args[4..]);
    }

    /// <summary>The host hands in its own UI services through handIn (they replace the console ones).</summary>
    public static ServiceProvider BuildServices(string apiUrl, string serialPort, string dataFolder, Action<IServiceCollection>? handIn = null)
    {
        var services = new ServiceCollection()
            .AddLogging(logging => logging.AddSimpleConsole(options => options.SingleLine = true).AddFilter("Microsoft", LogLevel.Warning))
            .AddOptions()
            .AddSingleton<IMessenger>(new StrongReferenceMessenger())
            .AddSingleton<IAsynchronousEventManager, StrongReferenceAsynchronousEventManager>()
            // Devices: the simulator's port stands in for the list of USB serial ports.
            .AddSingleton<ISerialDeviceProvider>(new SimulatorSerialDeviceProvider(serialPort))
            .AddSingleton<ISerialPortDeviceConnectionFactory, SerialPortDeviceConnectionFactory>()
            .AddSingleton<IDeviceConnectionManager, SerialDeviceConnectionManager>()
            .AddSingleton<IDeviceFactory, DeviceFactory>()
            // Storage and the local database in the data folder.
            .AddSingleton<IRootFileStoragePathProvider>(new DataFolder(dataFolder))
            .AddSingleton<IFileSystem, FileSystem>()
            .AddSingleton(ClockDateTime.Instance)
            .AddSingleton<IDoseVisionFileStorageService, DefaultDoseVisionFileStorageService>()
            .AddSingleton<IDoseVisionDbContextFactory, DoseVisionDbContextFactory>()
            .AddSingleton<IDoseVisionEnvironmentManager, DoseVisionEnvironmentManager>()
            // Application services
            .AddSingleton<IApplicationSettingsService, ApplicationSettingsService>()
            .AddSingleton<IDeviceManager, DeviceManager>()
            .AddSingleton<ISelectedDeviceDataBlockService, SelectedDeviceDataBlockService>()
            .AddSingleton<IDeviceService, DeviceService>()
            .AddSingleton<IDeviceRepository, DeviceRepository>()
            .AddSingleton<IDeviceRegistrationService, DeviceRegistrationService>()
            .AddSingleton<IDeviceSettingsService, DeviceSettingsService>()
            .AddSingleton<IExportedDeviceSettingsService, ExportedDeviceSettingsService>()
            .AddSingleton<IWorkerService, WorkerService>()
            .AddSingleton<IDataService, DoseVisionLocalDataService>()
            .AddSingleton<ICsvOutputService, CsvOutputService>()
            .AddSingleton<IDataExportService, DataExportService>()
            .AddSingleton<IFeedbackReminderService, FeedbackReminderService>()
            .AddSingleton<ITelemetry, LoggingTelemetry>()
            // The UI the host hands in.
            .AddSingleton<IDialogService>(new ConsoleDialogService(Console.In))
            .AddSingleton<INotificationService, ConsoleNotificationService>();
        AddCloudServices(services, apiUrl);
        handIn?.Invoke(services);
        return services.BuildServiceProvider();
    }

    /// <summary>
    /// In the order the services need: environment, user settings, sign-in state and user, devices, cloud sync,
    /// feedback reminder. Services not registered are skipped.
    /// </summary>
    public static async Task InitialiseAsync(IServiceProvider services, string apiUrl)
    {
        // First: the environment manager reads the active environment when it is made.
        new DoseVisionEnvironmentManager(services.GetRequiredService<IDoseVisionDbContextFactory>()).SetCustomEnvironment(apiUrl);
        await services.GetRequiredService<IApplicationSettingsService>().LoadSettingsAsync();
        foreach (var type in new[] { typeof(IOpenIdConnectAuthenticationManager), typeof(IDoseVisionUserManager), typeof(IDeviceService), typeof(ICloudSyncService) })
        {
            if (services.GetService(type) is IAsyncInitialisable service)
                await service.InitialiseAsync();
        }

        await services.GetRequiredService<IFeedbackReminderService>().RunFeedbackReminderCheckAsync();
    }

    /// <summary>The serial number of the first device whose connect steps are done (they end with the log sync's message).</summary>
    public static Task<uint> WhenDeviceSynchronised(IServiceProvider services)
    {
        var synchronised = new TaskCompletionSource<uint>(TaskCreationOptions.RunContinuationsAsynchronously);
        services.GetRequiredService<IMessenger>().Register<DeviceDataBlocksChangedMessage>(synchronised, (_, message) => synchronised.TrySetResult(message.SerialNumber));
        return synchronised.Task.WaitAsync(TimeSpan.FromSeconds(30));
    }

    /// <summary>
    /// Selects the device and returns the data blocks that a load for it sets. A refresh for no device, or a load
    /// that fails or is cancelled, sets Array.Empty however late it runs: such a list is not taken.
    /// </summary>
    public static async Task<IReadOnlyCollection<DataBlockModel>> SelectDevice(IServiceProvider services, uint serialNumber)
    {
        var dataBlockService = services.GetRequiredService<ISelectedDeviceDataBlockService>();
        var loaded = new TaskCompletionSource<IReadOnlyCollection<DataBlockModel>>(TaskCreationOptions.RunContinuationsAsynchronously);
        EventHandler onChanged = (_, _) =>
        {
            if (dataBlockService.DataBlocks is { } dataBlocks && dataBlocks != Array.Empty<DataBlockModel>() && dataBlocks.All(x => x.DeviceSerialNumber == serialNumber))
                loaded.TrySetResult(dataBlocks);
        };
        dataBlockService.DataBlocksChanged += onChanged;
        try
        {
            services.GetRequiredService<IDeviceService>().SelectDevice((int)serialNumber);
            return await loaded.Task.WaitAsync(TimeSpan.FromSeconds(10));
        }
        finally
        {
            dataBlockService.DataBlocksChanged -= onChanged;
        }
    }

    /// <summary>The service refreshes its list itself on each connect and removal, and a newer refresh cancels an older one: a refresh cancelled so runs again.</summary>
    public static async Task RefreshDeviceList(IDeviceService deviceService)
    {
        try
        {
            await deviceService.RefreshList();
        }
        catch (TaskCanceledException)
        {
            await deviceService.RefreshList();
        }
    }

    private static async Task<PedDevice> SynchronisedDevice(IServiceProvider services)
    {
        var serialNumber = await _deviceSynchronised!;
        return services.GetRequiredService<IDeviceManager>().Devices[serialNumber];
    }

    private static async Task<int> DevicesJob(IServiceProvider services, string[] args)
    {
        var device = await SynchronisedDevice(services);
        var deviceService = services.GetRequiredService<IDeviceService>();
        await RefreshDeviceList(deviceService);
        foreach (var known in deviceService.List)
            Console.WriteLine($"Device {known.SerialNumber} {known.Variant} firmware {known.FirmwareVersion} on {known.Connection}, connected: {known.IsConnected}");

        foreach (var dataBlock in await SelectDevice(services, device.SerialNumber))
            Console.WriteLine($"  data block {dataBlock.Id} {dataBlock.Type} {dataBlock.Start:u} to {dataBlock.End:u}: dose {dataBlock.AccumulatedDose}, peak dose rate {dataBlock.PeakDoseRate}");

        // With a number of seconds: wait that long for the device to be unplugged (the simulator stopped).
        if (args.Length > 0)
        {
            var removed = new TaskCompletionSource(TaskCreationOptions.RunContinuationsAsynchronously);
            deviceService.DeviceRemoved += (_, _) => removed.TrySetResult();
            Console.WriteLine($"Waiting {args[0]} s for the device to be unplugged...");
            await removed.Task.WaitAsync(TimeSpan.FromSeconds(int.Parse(args[0])));
            await RefreshDeviceList(deviceService);
            Console.WriteLine($"Device {device.SerialNumber} removed; devices listed: {deviceService.List.Count}");
        }

        return 0;
    }

    /// <summary>Reads the settings; with arguments (dose alarm level 1 in 10 nSv, its pop-up text) writes them changed and reads back; keeps them as a preset.</summary>
    private static async Task<int> SettingsJob(IServiceProvider services, string[] args)
    {
        var device = await SynchronisedDevice(services);
        var settingsService = services.GetRequiredService<IDeviceSettingsService>();
        var settings = (DeviceSettings)(await settingsService.ReadSettings(device)).Clone();
        Print("Read", settings);
        var equal = true;
        if (args.Length > 0)
        {
            settings.DoseAlarms.AlarmLevel1.Dose = ulong.Parse(args[0]);
            settings.DoseAlarms.AlarmLevel1.Enabled = true;
            settings.DoseAlarms.AlarmLevel1.PopUpMessage.Line1 = args.ElementAtOrDefault(1) ?? "";
            Console.WriteLine($"Write: {await settingsService.WriteSettings(device, (DeviceSettings)settings.Clone())}");
            var readBack = (DeviceSettings)(await settingsService.ReadSettings(device)).Clone();
            Print("Read back", readBack);
            equal = readBack.Equals(settings);
            Console.WriteLine($"Read back equal to written: {equal}");
        }

        var presets = services.GetRequiredService<IExportedDeviceSettingsService>();
        var existing = await presets.GetExportedDeviceSettingsAsync().FirstOrDefaultAsync(preset => preset.Name == $"PED {device.SerialNumber}");
        var kept = new ExportedDeviceSettings(existing?.Id ?? Guid.NewGuid(), $"PED {device.SerialNumber}", $"Read {DateTime.Now:u}", settings);
        Console.WriteLine(existing is null ? $"Preset created: {await presets.CreateExportedDeviceSettingsAsync(kept)}" : $"Preset updated: {await presets.UpdateExportedDeviceSettingsAsync(kept)}");
        await foreach (var preset in presets.GetExportedDeviceSettingsAsync())
            Console.WriteLine($"Preset {preset.Name}: {preset.Description}");
        return equal ? 0 : 1;
    }

    private static void Print(string what, DeviceSettings settings)
    {
        var doseAlarm = settings.DoseAlarms.AlarmLevel1;
        Console.WriteLine($"{what}: dose alarm 1 {doseAlarm.Dose} enabled {doseAlarm.Enabled} pop-up '{doseAlarm.PopUpMessage.Line1}', dose rate alarm 1 {settings.DoseRateAlarms.AlarmLevel1.DoseRate}, " +
                          $"unit base {settings.DoseUnitBase}, verbose {settings.VerboseDisplayUnits}, mode {settings.OperatingMode}, UTC offset {settings.UtcOffset}, " +
                          $"peak reset {settings.PeakDoseRateResetBehavior} (on device {settings.CanResetPeakDoseRateOnDevice}), dose reset {settings.AccumulatedDoseResetBehavior} (on device {settings.CanResetAccumulatedDoseOnDevice})");
    }

    /// <summary>Registers the device to the signed-in user's organisation; "remove" de-registers, "confirm" asks first.</summary>
    private static async Task<int> RegisterJob(IServiceProvider services, string[] args)
    {
        var device = await SynchronisedDevice(services);
        var registration = services.GetRequiredService<IDeviceRegistrationService>();
        var remove = args.Contains("remove");
        Console.WriteLine($"Signed-in user: {services.GetService<IDoseVisionUserManager>()?.CurrentUser?.DisplayName ?? "none"}");
        var done = remove
            ? await registration.DeRegisterDeviceAsync(device, args.Contains("confirm"))
            : await registration.RegisterDeviceAsync(device, string.Empty, args.Contains("confirm"));
        Console.WriteLine($"{(remove ? "De-registration" : "Registration")} done: {done}; device organisation now {await device.Connection!.ReadOrganisationId()}");
        return done ? 0 : 1;
    }

    /// <summary>Exports the dose records of all the device's data blocks to CSV files.</summary>
    private static async Task<int> ExportJob(IServiceProvider services, string[] args)
    {
        var device = await SynchronisedDevice(services);
        var references = (await SelectDevice(services, device.SerialNumber)).Select(dataBlock => new DataBlockExportReference(dataBlock.DeviceSerialNumber, dataBlock.Id, dataBlock.Type)).ToList();
        var exported = await services.GetRequiredService<IDataExportService>().ExportDoseBlocksAsync(references);
        Console.WriteLine($"Exported {references.Count} data blocks: {exported}");
        foreach (var file in Directory.GetFiles(services.GetRequiredService<IDoseVisionFileStorageService>().GetDirectoryPath("Exports"), "*.csv"))
            Console.WriteLine($"{file}:{Environment.NewLine}  {string.Join(Environment.NewLine + "  ", File.ReadLines(file).Take(3))}");
        return exported ? 0 : 1;
    }

    static partial void AddCloudServices(IServiceCollection services, string apiUrl);

    static partial void AddCloudJobs(IDictionary<string, Func<IServiceProvider, string[], Task<int>>> jobs);

    private sealed class DataFolder(string path) : IRootFileStoragePathProvider
    {
        public string RootFileStoragePath => path;
    }
}

/// <summary>The host's question dialog on the console: y or yes is OK, anything else cancel, end of input closes it (null).</summary>
public sealed class ConsoleDialogService(TextReader input) : IDialogService
{
    public bool? ShowQuestionDialog(string question, string title, string okCaption = null, string cancelCaption = null) =>
        ShowQuestionDialog(question, title, null, null, okCaption, cancelCaption);

    public bool? ShowQuestionDialog(string question, string title, double? maxWidth, double? maxHeight, string okCaption = null, string cancelCaption = null)
    {
        Console.WriteLine($"[{title}] {question} (y/n)");
        var answer = input.ReadLine()?.Trim().ToLowerInvariant();
        Console.WriteLine($"> {answer ?? "(closed)"}");
        return answer is null ? null : answer is "y" or "yes";
    }
}

/// <summary>The host's notification bar on the console.</summary>
public sealed class ConsoleNotificationService : INotificationService
{
    public void ShowNotificationMessage(NotificationId notificationId, BootstrapAlertType alertType) =>
        Console.WriteLine($"Notification ({alertType}): {notificationId}");
}
