/*
 * Sends a feedback item to the server through an OpenAPI client and reports the outcome three
 * ways: the bool return value, a notification message, and a success or failure event.
 * IsProcessing is true while the request runs and is reset on both paths before the notification
 * and event, so handlers see it as false.
 */
using Melnolin.DoseVision2.Application.Models;
using Melnolin.DoseVision2.Application.Notifications;
using Melnolin.DoseVision2.Application.OpenApi;

namespace Melnolin.DoseVision2.Application.Feedback;

public class FeedbackService : IFeedbackService
{
    private readonly IOpenApiClientFactory _openApiClientFactory;
    private readonly INotificationService _notificationService;
    private readonly ILogger<FeedbackService> _logger;

    public bool IsProcessing { get; private set; } = false;

    public event EventHandler? FeedbackSubmissionSuceeded;
    public event EventHandler? FeedbackSubmissionFailed;

    public FeedbackService(IOpenApiClientFactory openApiClientFactory, INotificationService notificationService, ILogger<FeedbackService> logger)
    {
        _openApiClientFactory = openApiClientFactory;
        _notificationService = notificationService;
        _logger = logger;
    }
    public async Task<bool> Submit(FeedbackItem feedbackItem)
    {
        try
        {
            IsProcessing = true;

            await _openApiClientFactory.Create(true).SubmitFeedbackAsync(new OpenApi.SendFeedbackCommand
            {
                Type = feedbackItem.Type,
                Details = feedbackItem.Details,
                Email = feedbackItem.Email,
                Name = feedbackItem.Name,
                Subject = feedbackItem.Subject,
            }).ConfigureAwait(false);

            IsProcessing = false;

            _notificationService.ShowNotificationMessage(NotificationId.FeebackItemSuccessfullySubmitted, BootstrapAlertType.Info);

            FeedbackSubmissionSuceeded?.Invoke(this, EventArgs.Empty);

            return true;
        }
        catch (System.Exception ex)
        {
            // Every exception from the try block lands here, including one thrown by the success
            // notification or a success handler, and becomes false with the failure notification
            // and event.
            _logger.LogError(ex, $"Submitting Feedback Error");

            IsProcessing = false;

            _notificationService.ShowNotificationMessage(NotificationId.FeebackItemFailed, BootstrapAlertType.Danger);

            FeedbackSubmissionFailed?.Invoke(this, EventArgs.Empty);

            return false;
        }
    }
}
