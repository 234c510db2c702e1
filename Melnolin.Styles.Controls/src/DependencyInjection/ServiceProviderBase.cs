/*
 * A service provider whose registrations come from a subclass's ConfigureServices, built into a
 * Microsoft.Extensions.DependencyInjection container.
 */
using System;
using Microsoft.Extensions.DependencyInjection;

namespace Melnolin.Styles.DependencyInjection
{
    /// <summary>
    /// Builds its container from ConfigureServices on first use.
    /// </summary>
    public abstract class ServiceProviderBase : IServiceProvider
    {
        private readonly Lazy<IServiceProvider> _serviceProvider;

        protected ServiceProviderBase()
        {
            // Deferring the build keeps the abstract call out of the constructor, where subclass
            // fields are not set yet; Lazy's default thread-safe mode runs it once per instance.
            _serviceProvider = new Lazy<IServiceProvider>(() =>
            {
                var serviceCollection = new ServiceCollection();
                ConfigureServices(serviceCollection);
                return serviceCollection.BuildServiceProvider();
            });
        }

        protected abstract void ConfigureServices(IServiceCollection serviceCollection);

        public object? GetService(Type serviceType) => _serviceProvider.Value.GetService(serviceType);
    }
}
