/*
 * When the application starts, it calls DefaultServiceProvider.UseFactory with
 * FirmwareUpdaterServiceProvider as its type argument.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using Microsoft.Extensions.DependencyInjection;
using Melnolin.Styles.DependencyInjection;

namespace Melnolin.DoseVision2.FirmwareUpdater;

/// <summary>
/// Interaction logic for App.xaml
/// </summary>
public partial class App
{
    protected override void OnStartup(StartupEventArgs e)
    {
        DefaultServiceProvider.UseFactory<FirmwareUpdaterServiceProvider>();
    }
}
