/*
 * Default endpoint for the two-argument CreateSdkInstanceAsync overload, the development address.
 */
using System;

namespace Melnolin.ApplicationFeedback.Sdk.Internal
{
    internal static class ApplicationFeedbackDefaults
    {
        internal static readonly Uri ApiEndpoint = new Uri(MelnolinApplicationFeedbackApiEndPoints.DEVELOPMENT_ENDPOINT_URI);
    }
}
