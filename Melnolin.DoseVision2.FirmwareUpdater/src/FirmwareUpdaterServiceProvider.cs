/*
 * Registers MainViewModel as a singleton through the ConfigureServices hook of
 * ServiceProviderBase, so resolving it returns one shared instance.
 */
using Microsoft.Extensions.DependencyInjection;
using Melnolin.Styles.DependencyInjection;

namespace Melnolin.DoseVision2.FirmwareUpdater
{
    public sealed class FirmwareUpdaterServiceProvider: ServiceProviderBase
    {
        protected override void ConfigureServices(IServiceCollection serviceCollection)
        {
            serviceCollection.AddSingleton<MainViewModel>();
        }
    }
}
