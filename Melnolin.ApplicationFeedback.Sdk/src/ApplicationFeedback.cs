using System;
using System.Net.Http;
using System.Threading.Tasks;
using Melnolin.ApplicationFeedback.Sdk.Internal;
using Melnolin.ApplicationFeedback.Sdk.Exceptions;

namespace Melnolin.ApplicationFeedback.Sdk
{


    /// <summary>
    /// Provides various method overloads for creating an <see cref="IApplicationFeedbackSdk"/>
    /// </summary>
    public static class ApplicationFeedback
    {

        /// <summary>
        /// One handler is shared by every instance built without an explicit client, so all of them
        /// reuse its connections rather than each opening their own; each gets its own client over
        /// it, since a client's base address cannot change once it has sent a request.
        /// </summary>
        static HttpMessageHandler DefaultHttpHandler { get; } = new HttpClientHandler();

        static HttpClient DefaultHttpClient => new HttpClient(DefaultHttpHandler, false);

        /// <summary>
        /// Creates an instance of <see cref="IApplicationFeedbackSdk"/> using the provided application id and secret to connect to all of Melnolins public endpoint for this product.
        /// </summary>
        /// <param name="applicationId">The id of your application</param>
        /// <param name="applicationSecret">The secret of your application</param>
        /// <param name="apiEndpointBase">Gets overriden by <see cref="MelnolinApplicationFeedbackApiEndPoints.ProductionEndpointUri"/> if not defined</param>
        /// <returns>An instance of <see cref="IApplicationFeedbackSdk"/>. No connection is made until making a call to <see cref="IApplicationFeedbackSdk.SubmitFeedbackAsync(string, string, string, byte?)"/></returns>
        public static IApplicationFeedbackSdk CreateSdkInstance(Guid applicationId,
            Guid applicationSecret,
            Uri apiEndpointBase = null)
        {
            // A null base falls back to production here, unlike the async overloads, which fall
            // back to the development endpoint.
            if (apiEndpointBase == null)
                apiEndpointBase = MelnolinApplicationFeedbackApiEndPoints.ProductionEndpointUri;

            // Each call gets a new client over the shared handler, so every instance keeps its own
            // endpoint.
            return CreateSdkInstance(applicationId, applicationSecret, apiEndpointBase, DefaultHttpClient);
        }

        /// <summary>       
        /// Creates an instance of <see cref="IApplicationFeedbackSdk"/> using the provided application id and secret to connect to all of Melnolins public endpoint for this product.
        /// </summary>
        /// <param name="applicationId">The id of your application</param>
        /// <param name="applicationSecret">The secret of your application</param>
        /// <param name="apiEndpointBase">The base application feedback api uri</param>
        /// <param name="httpClient">The <see cref="HttpClient"/> to use</param>
        /// <returns>An instance of <see cref="IApplicationFeedbackSdk"/>. No connection is made until making a call to <see cref="IApplicationFeedbackSdk.SubmitFeedbackAsync(string, string, string, byte?)"/></returns>
        public static IApplicationFeedbackSdk CreateSdkInstance(Guid applicationId, Guid applicationSecret, Uri apiEndpointBase, HttpClient httpClient)
        {
            // An empty Guid counts as unspecified, so both id and secret must be non-empty Guids.
            if (applicationId == default(Guid))
                throw new ArgumentException("Application Id must be specified", nameof(applicationId));

            if (applicationSecret == default(Guid))
                throw new ArgumentException("Application secret must be specified", nameof(applicationSecret));

            if (apiEndpointBase == null)
                throw new ArgumentNullException(nameof(apiEndpointBase), "Api endpoint must be specified. Use an override without it to use a default address.");

            if (httpClient == null)
                throw new ArgumentNullException(nameof(httpClient), "A http client must be provided. Use an override without it to use a default client.");

            // Request paths are relative ("./sdk/..."), so the base must end with a slash or its
            // last segment is dropped when they are resolved.
            httpClient.BaseAddress = apiEndpointBase;
            return new Internal.ApplicationFeedbackSdk(applicationId, applicationSecret, httpClient);
        }

        /// <summary>
        /// Creates an instance of <see cref="IApplicationFeedbackSdk"/> using the provided application id and secret to connect to all of Melnolins public endpoint for this product asynchronously.
        /// Use this method only when you need to assert the values provided are valid.
        /// </summary>
        /// <param name="applicationId">The id of your application</param>
        /// <param name="applicationSecret">The secret of your application</param>
        /// <param name="apiEndpointBase">The base application feedback api uri</param>
        /// <param name="httpClient">The <see cref="HttpClient"/> to use</param>
        /// <returns>An instance of <see cref="IApplicationFeedbackSdk"/>. No connection is made until making a call to <see cref="IApplicationFeedbackSdk.SubmitFeedbackAsync(string, string, string, byte?)"/></returns>
        public static async Task<IApplicationFeedbackSdk> CreateSdkInstanceAsync(Guid applicationId, Guid applicationSecret, Uri apiEndpointBase, HttpClient httpClient)
        {
            // The cast only fails if the factory returns another implementation, and in that case
            // the check is skipped.
            var sdk = CreateSdkInstance(applicationId, applicationSecret, apiEndpointBase, httpClient) as ApplicationFeedbackSdk;

            if (sdk != null)
                await sdk.CheckConfigAsync().ConfigureAwait(false);

            return sdk;
        }

        /// <summary>
        /// Creates an instance of <see cref="IApplicationFeedbackSdk"/> using the provided application id and secret to the specified endpoint using the default http client asynchronously.
        /// Use this method only when you need to assert the values provided are valid.
        /// </summary>
        /// <param name="applicationId">The id of your application</param>
        /// <param name="applicationSecret">The secret of your application</param>
        /// <param name="apiEndpoint">The base application feedback api uri</param>
        /// <returns>An instance of <see cref="IApplicationFeedbackSdk"/>. No connection is made until making a call to <see cref="IApplicationFeedbackSdk.SubmitFeedbackAsync(string, string, string, byte?)"/></returns>
        public static Task<IApplicationFeedbackSdk> CreateSdkInstanceAsync(Guid applicationId, Guid applicationSecret, Uri apiEndpoint) =>
            CreateSdkInstanceAsync(applicationId, applicationSecret, apiEndpoint, DefaultHttpClient);

        /// <summary>
        /// Creates an instance of <see cref="IApplicationFeedbackSdk"/> using the provided application id and secret to the default endpoint using the default http client asynchronously.
        /// Use this method only when you need to assert the values provided are valid.
        /// </summary>
        /// <param name="applicationId">The id of your application</param>
        /// <param name="applicationSecret">The secret of your application</param>
        /// <returns>An instance of <see cref="IApplicationFeedbackSdk"/>. No connection is made until making a call to <see cref="IApplicationFeedbackSdk.SubmitFeedbackAsync(string, string, string, byte?)"/></returns>
        public static Task<IApplicationFeedbackSdk> CreateSdkInstanceAsync(Guid applicationId, Guid applicationSecret) =>
            CreateSdkInstanceAsync(applicationId, applicationSecret, ApplicationFeedbackDefaults.ApiEndpoint);

    }
}
