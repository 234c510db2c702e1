/*
 * Implements the public feedback interface by building relative paths that contain the application
 * id and passing them to ApiHelper, which adds the secret header. The factory supplies a client
 * whose base address is already set, and CheckConfigAsync runs only from the async factory
 * methods.
 */
using System;
using System.Net.Http;
using System.Linq;
using System.Threading.Tasks;
using System.Collections.Generic;
using Melnolin.ApplicationFeedback.Core.Web;
using Melnolin.ApplicationFeedback.Sdk.Exceptions;

namespace Melnolin.ApplicationFeedback.Sdk.Internal
{

    internal class ApplicationFeedbackSdk : IApplicationFeedbackSdk
    {
        Guid ApplicationId { get; }

        Guid ApplicationSecret { get; }

        HttpClient HttpClient { get; }

        ApiHelper ApiHelper { get; }

        internal ApplicationFeedbackSdk(Guid applicationId, Guid applicationSecret, HttpClient httpClient)
        {
            ApplicationId = applicationId;
            ApplicationSecret = applicationSecret;

            HttpClient = httpClient;
            ApiHelper = new ApiHelper(HttpClient, ApplicationSecret);
        }

        public async Task<IEnumerable<string>> GetFeedbackThreadSubjectsAsync()
        {
            var subjects = await ApiHelper.GetAsync<IEnumerable<string>>($"./sdk/application/{ApplicationId}/feedback/");
            // A non-success response comes back as null, so it is turned into an empty sequence
            // and callers never see null.
            return subjects ?? Enumerable.Empty<string>();
        }

        /// <summary>
        /// The method is not async, so blank arguments throw at the call itself rather than inside
        /// the returned task.
        /// </summary>
        public Task<Guid> SubmitFeedbackAsync(string submitter, string subject, string text, byte? rating = null)
        {
            if (string.IsNullOrWhiteSpace(submitter))
                throw new ArgumentException("Submitter cannot be null or empty", nameof(submitter));

            if (string.IsNullOrWhiteSpace(subject))
                throw new ArgumentException("Subject cannot be null or empty", nameof(subject));

            if (string.IsNullOrWhiteSpace(text))
                throw new ArgumentException("Text cannot be null or empty", nameof(text));

            var payload = new FeedbackThreadStarter
            {
                Submitter = submitter,
                Subject = subject,
                Text = text,
                Rating = rating
            };

            // A non-success response yields Guid.Empty here rather than an exception.
            return ApiHelper.PostAsync<Guid>($"./sdk/application/{ApplicationId}/feedback/", payload);
        }

        internal async Task CheckConfigAsync()
        {
            // A non-success status also reads as false, so a rejecting server raises the same
            // exception as an unknown id.
            var appExists = await ApiHelper.GetAsync<bool>($"./sdk/applicationExists/{ApplicationId}");
            if (!appExists)
                throw new ApplicationDoesNotExistException($"Application Id {ApplicationId} or secret were invalid");
        }
    }
}
