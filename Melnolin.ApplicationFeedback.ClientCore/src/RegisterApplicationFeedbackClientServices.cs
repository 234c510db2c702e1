/*
 * Registers three singletons for dependency injection: options read from the
 * "ApplicationFeedbackClient" configuration section, the factory, and the SDK client that the
 * factory builds. Resolving IApplicationFeedbackSdk resolves the factory, which gets the options
 * through its constructor.
 */
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using System;
using Melnolin.ApplicationFeedback.Sdk;

namespace Melnolin.ApplicationFeedback.ClientCore
{
    public static class RegisterApplicationFeedbackClientServices
    {
        public static void AddApplicationFeedbackClient(this IServiceCollection serviceCollection)
        {
            // A delegate is used so the options are filled from configuration when first resolved,
            // not built empty by the container.
            serviceCollection.AddSingleton<ApplicationFeedbackClientOptions>(OptionsFactory);
            serviceCollection.AddSingleton<AppliationFeedbackClientFactory>();
            serviceCollection.AddSingleton<IApplicationFeedbackSdk>(ClientFactory);
        }

        private static IApplicationFeedbackSdk ClientFactory(IServiceProvider serviceProvider)
        {
            var factory = serviceProvider.GetService<AppliationFeedbackClientFactory>();
            return factory.CreateAppliationFeedbackClient();
        }

        private static ApplicationFeedbackClientOptions OptionsFactory(IServiceProvider serviceProvider)
        {
            var options = new ApplicationFeedbackClientOptions();

            var configuration = serviceProvider.GetService<IConfiguration>();
            var section = configuration?.GetSection(ApplicationFeedbackClientOptions.DEFAULT_CONFIGURATION_SECTION_NAME);
            // Skipped only when no IConfiguration is registered; a missing section still yields
            // null values, which the parsers below reject, so the defaults stay.
            if (section is object)
            {
                var apiEndPoint = section["ApiEndPoint"];
                // A relative string such as "api/v1/" is also accepted and replaces the default
                // absolute endpoint.
                if (Uri.TryCreate(apiEndPoint, UriKind.RelativeOrAbsolute, out Uri endPointUri))
                {
                    options.ApiEndPoint = endPointUri;
                }

                var applicationId = section["ApplicationId"];
                // A missing or malformed value leaves the id as Guid.Empty.
                if (Guid.TryParse(applicationId, out Guid appId))
                {
                    options.ApplicationId = appId;
                }

                var applicationSecret = section["ApplicationSecret"];
                if (Guid.TryParse(applicationSecret, out Guid appSecret))
                {
                    options.ApplicationSecret = appSecret;
                }
            }

            return options;
        }
    }
}
