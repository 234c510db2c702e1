using System;
using Melnolin.ApplicationFeedback.Sdk.Exceptions;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Net.Http;
using Melnolin.ApplicationFeedback.Sdk.Internal;

namespace Melnolin.ApplicationFeedback.Sdk
{
    /// <summary>
    /// Represents an interface for interacting with the Melnolin Application feedback api
    /// </summary>
    public interface IApplicationFeedbackSdk
    {
        /// <summary>
        /// Queries the subjects of the already existing application feedback threads
        /// </summary>
        Task<IEnumerable<string>> GetFeedbackThreadSubjectsAsync();

        /// <summary>
        /// Writes new feedback in the backend.
        /// </summary>
        /// <param name="submitter">The name of the submitter to display to the user</param>
        /// <param name="subject">The subject of the feedback and thus the feedback book in which it will be appended</param>
        /// <param name="text">The actual feedback content</param>
        /// <param name="rating">An optional rating to accompany the message (1-5) see <see cref="RatingsConstants"/></param>
        /// <returns>The guid of the resulting feedback message</returns>
        Task<Guid> SubmitFeedbackAsync(string submitter, string subject, string text, byte? rating = null);
    }
}
