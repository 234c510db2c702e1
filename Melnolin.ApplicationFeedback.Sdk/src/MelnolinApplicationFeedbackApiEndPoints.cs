using System;

namespace Melnolin.ApplicationFeedback.Sdk
{
    /// <summary>
    /// Holds endpoints for our public API for use within consumer applications.
    /// </summary>
    public static class MelnolinApplicationFeedbackApiEndPoints
    {

        #region Endpoint definitions

        /// <summary>
        /// The uri string for our publically accessible api management gateway.
        /// </summary>
        public const string PRODUCTION_API_MANAGEMENT_GATEWAY_ENDPOINT_URI = "https://apim-gateway.example/feedback/api/v1/";

        /// <summary>
        /// The uri string for our development endpoint. Use this host if you would like to test this SDK.
        /// </summary>
        public const string DEVELOPMENT_ENDPOINT_URI = "https://appfeedback-dev.example/api/v1/";

        /// <summary>
        /// The local uri string. Used to run a local instance of the solution.
        /// </summary>
        public const string LOCAL_ENDPOINT_URI = "https://localhost:44313/api/v1/";

        #endregion

        /// <summary>
        /// The api endpoint uri for local development instances of the solution
        /// </summary>
        public static Uri LocalEndpointUri
        {
            // Each access builds a new Uri from the constant, so callers never share an instance.
            get { return new Uri(LOCAL_ENDPOINT_URI); }
        }

        /// <summary>
        /// The api endpoint uri for development use
        /// </summary>
        public static Uri DevelopmentEndpointUri
        {
            get { return new Uri(DEVELOPMENT_ENDPOINT_URI); }
        }

        /// <summary>
        /// The api endpoint uri of our production endpoint
        /// </summary>
        public static Uri ProductionEndpointUri
        {
            // The one-argument sync factory uses this production endpoint by default.
            get { return new Uri(PRODUCTION_API_MANAGEMENT_GATEWAY_ENDPOINT_URI); }
        }
    }
}
