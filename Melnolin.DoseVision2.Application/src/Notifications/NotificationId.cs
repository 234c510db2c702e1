/*
 * Tells the notification service which message to show.
 */
namespace Melnolin.DoseVision2.Application.Notifications;

public enum NotificationId
{
    FeedbackPrompt,
    FeebackItemSuccessfullySubmitted,
    FeebackItemFailed
}
