using System;

namespace Melnolin.Styles.DependencyInjection
{
    /// <summary>
    /// The application's service provider, chosen once at startup.
    /// </summary>
    public static class DefaultServiceProvider
    {
        public static IServiceProvider Current { get; private set; }

        public static void UseFactory<T>() where T : IServiceProvider, new()
        {
            Current = new T();
        }
    }
}
