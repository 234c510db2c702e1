namespace Melnolin.ApplicationFeedback.Core.Web
{
    /// <summary>
    /// The body posted to start a feedback thread.
    /// </summary>
    public class FeedbackThreadStarter
    {
        public string Submitter { get; set; }

        public string Subject { get; set; }

        public string Text { get; set; }

        public byte? Rating { get; set; }
    }
}
