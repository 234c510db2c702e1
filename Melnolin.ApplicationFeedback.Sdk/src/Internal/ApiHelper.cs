/*
 * Sends JSON requests through the given HttpClient, adding the application secret header and a
 * JSON Accept header to each one. The Get, Post, Put and Delete helpers all lead into SendAsync,
 * which serializes any body, builds the request with CreateRequest, sends it and turns the reply
 * into the result type with GetContentFromResponseAsync. String URIs are made relative, so they
 * resolve against the client's BaseAddress.
 */
using System;
using System.Text;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using System.Net.Http.Headers;

namespace Melnolin.ApplicationFeedback.Sdk.Internal
{

    internal class ApiHelper
    {

        HttpClient HttpClient { get; }

        string ApplicationSecret { get; }

        internal ApiHelper(HttpClient httpClient, Guid applicationSecret)
        {
            HttpClient = httpClient;
            // The secret is converted to text once here, so every request carries the same header
            // value without reformatting the Guid.
            ApplicationSecret = applicationSecret.ToString();
        }

        internal Task<TResponseContent> GetAsync<TResponseContent>(Uri requestUri) =>
            SendAsync<TResponseContent>(HttpMethod.Get, requestUri);

        /// <summary>
        /// Relative paths follow standard URI resolution: a base address ending in "api/v1/" plus
        /// "./sdk/x" gives "api/v1/sdk/x", whereas a base without the trailing slash would lose its
        /// last segment.
        /// </summary>
        internal Task<TResponseContent> GetAsync<TResponseContent>(string requestUri) =>
            GetAsync<TResponseContent>(new Uri(requestUri, UriKind.Relative));

        internal Task<TResponseContent> PostAsync<TResponseContent>(Uri requestUri, object content) =>
            SendAsync<TResponseContent>(HttpMethod.Post, requestUri, content);

        internal Task<TResponseContent> PostAsync<TResponseContent>(string requestUri, object content) =>
            PostAsync<TResponseContent>(new Uri(requestUri, UriKind.Relative), content);

        internal Task<TResponseContent> PutAsync<TResponseContent>(Uri requestUri, object content) =>
            SendAsync<TResponseContent>(HttpMethod.Put, requestUri, content);

        internal Task<TResponseContent> PutAsync<TResponseContent>(string requestUri, object content) =>
            PutAsync<TResponseContent>(new Uri(requestUri, UriKind.Relative), content);

        internal Task<TResponseContent> DeleteAsync<TResponseContent>(Uri requestUri) =>
            SendAsync<TResponseContent>(HttpMethod.Delete, requestUri);

        internal Task<TResponseContent> DeleteAsync<TResponseContent>(string requestUri) =>
            DeleteAsync<TResponseContent>(new Uri(requestUri, UriKind.Relative));

        /// <summary>
        /// Returns the URI of the request behind the final response; when the handler follows
        /// redirects that is the last address reached, otherwise it is the address asked for. Only
        /// the URI is kept, and the response is disposed.
        /// </summary>
        internal async Task<Uri> GetRedirectAsync(Uri requestUri)
        {
            Uri redirectedRequestUri;
            using (var response = await HttpClient.GetAsync(requestUri))
            {
                redirectedRequestUri = response.RequestMessage.RequestUri;
            }

            return redirectedRequestUri;
        }

        internal Task<Uri> GetRedirectAsync(string requestUri) =>
            GetRedirectAsync(new Uri(requestUri, UriKind.Relative));

        #region Private Logic
        static HttpContent CreateJsonContent(object content)
        {
            // A null body yields no content, so GET and DELETE requests go out without one, and
            // the using block in SendAsync accepts the null.
            if (content == null) return null;
            return new StringContent(JsonConvert.SerializeObject(content ?? string.Empty), Encoding.UTF8, "application/json");
        }

        HttpRequestMessage CreateRequest(HttpMethod method, Uri requestUri, HttpContent content)
        {
            var request = new HttpRequestMessage(method, requestUri);

            // add the request headers
            request.Headers.Add("X-MelnolinApplicationSecret", ApplicationSecret);
            request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));

            //add the http content
            request.Content = content;
            return request;
        }

        static async Task<TResponseContent> GetContentFromResponseAsync<TResponseContent>(HttpResponseMessage responseMessage)
        {
            // A non-success status returns the type's default without reading the body: null for a
            // list, false for bool, Guid.Empty for Guid. Callers get no exception for HTTP errors
            // and must check these values.
            if (!responseMessage.IsSuccessStatusCode) return default(TResponseContent);
            var responseBodyJson = await responseMessage.Content.ReadAsStringAsync();
            return JsonConvert.DeserializeObject<TResponseContent>(responseBodyJson);
        }

        async Task<TResponseContent> SendAsync<TResponseContent>(HttpMethod httpMethod, Uri requestUri, object content)
        {
            // The nested usings keep the content, request and response alive until the body has
            // been read and deserialized, then release them all.
            using (var jsonContent = CreateJsonContent(content))
            {
                using (var request = CreateRequest(httpMethod, requestUri, jsonContent))
                {
                    using (var response = await HttpClient.SendAsync(request))
                    {
                        return await GetContentFromResponseAsync<TResponseContent>(response);
                    }
                }
            }
        }

        Task<TResponseContent> SendAsync<TResponseContent>(HttpMethod httpMethod, Uri requestUri) =>
            SendAsync<TResponseContent>(httpMethod, requestUri, null);
        #endregion
    }
}
