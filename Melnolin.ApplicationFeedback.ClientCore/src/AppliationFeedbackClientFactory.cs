/*
 * Turns the stored options into an SDK client by passing their application id, secret and endpoint
 * to Sdk.ApplicationFeedback.CreateSdkInstance.
 */
using System;
using Melnolin.ApplicationFeedback.Sdk;

namespace Melnolin.ApplicationFeedback.ClientCore
{
    public class AppliationFeedbackClientFactory
    {
        private readonly ApplicationFeedbackClientOptions options;

        public AppliationFeedbackClientFactory(ApplicationFeedbackClientOptions options)
        {
            this.options = options;
        }

        public IApplicationFeedbackSdk CreateAppliationFeedbackClient()
        {
            // Options are read at call time, so later changes to the shared options object apply.
            return Sdk.ApplicationFeedback.CreateSdkInstance(options.ApplicationId, options.ApplicationSecret, options.ApiEndPoint);
        }
    }
}
