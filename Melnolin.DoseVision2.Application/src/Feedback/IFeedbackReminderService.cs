namespace Melnolin.DoseVision2.Application.Feedback;

/// <summary>
/// Reminds the user now and then to give feedback.
/// </summary>
public interface IFeedbackReminderService
{
    Task RunFeedbackReminderCheckAsync(CancellationToken cancellationToken = default);
}
