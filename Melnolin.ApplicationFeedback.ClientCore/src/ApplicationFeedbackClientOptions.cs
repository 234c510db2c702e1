using System;

namespace Melnolin.ApplicationFeedback.ClientCore
{
    public class ApplicationFeedbackClientOptions
    {
        /// <summary>
        /// Name of the configuration section read by the registration code; keys inside it match
        /// the property names below.
        /// </summary>
        public const string DEFAULT_CONFIGURATION_SECTION_NAME = "ApplicationFeedbackClient";

        /// <summary>
        /// The application/client id.
        /// <para>Issued during application onboarding.</para>
        /// </summary>        
        public Guid ApplicationId { get; set; }

        /// <summary>
        /// The application/client secret.
        /// <para>Issued during application onboarding.</para>
        /// </summary>        
        public Guid ApplicationSecret { get; set; }

        /// <summary>
        /// Root URL for the ApplicationFeedback API
        /// <para>Default: https://feedback-api.example/feedback/api/v1/</para>
        /// </summary>
        public Uri ApiEndPoint { get; set; } = new Uri("https://feedback-api.example/feedback/api/v1/");
    }
}
