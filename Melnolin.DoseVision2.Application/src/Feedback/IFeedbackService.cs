using Melnolin.DoseVision2.Application.Models;

namespace Melnolin.DoseVision2.Application.Feedback;

/// <summary>
/// Sends the user's feedback to the web service.
/// </summary>
public interface IFeedbackService
{
    bool IsProcessing { get; }

    event EventHandler? FeedbackSubmissionSuceeded;

    event EventHandler? FeedbackSubmissionFailed;

    Task<bool> Submit(FeedbackItem feedbackItem);
}
