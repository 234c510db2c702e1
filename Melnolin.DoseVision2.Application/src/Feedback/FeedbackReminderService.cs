/*
 * Shows a feedback prompt notification once a stored due date is reached, then moves that date 90
 * days forward. The date lives in a single database row. RunFeedbackReminderCheckAsync opens one
 * DbContext, reads the due date (creating the row if none exists), and if today has reached it,
 * shows the notification and writes the new date back. Read and write failures go to telemetry and
 * the log instead of being thrown. A failed read falls back to today plus 90 days, so no prompt
 * appears on that run.
 */
using Microsoft.EntityFrameworkCore;
using Melnolin.DoseVision2.Application.Notifications;
using Melnolin.DoseVision2.Application.Services;
using Melnolin.DoseVision2.DataAccessLayer;
using Melnolin.DoseVision2.DataAccessLayer.Entities;

namespace Melnolin.DoseVision2.Application.Feedback;
public sealed class FeedbackReminderService : IFeedbackReminderService
{
    private readonly IDoseVisionDbContextFactory _dbContextFactory;
    private readonly INotificationService _notificationService;
    private readonly ITelemetry _telemetry;
    private readonly ILogger<FeedbackReminderService> _logger;

    public FeedbackReminderService(IDoseVisionDbContextFactory dbContextFactory, INotificationService notificationService, ITelemetry telemetry, ILogger<FeedbackReminderService> logger)
    {
        _dbContextFactory = dbContextFactory;
        _notificationService = notificationService;
        _telemetry = telemetry;
        _logger = logger;
    }

    public async Task RunFeedbackReminderCheckAsync(CancellationToken cancellationToken = default)
    {
        // The same context serves both the read and the write and is disposed when this method
        // returns.
        await using DoseVisionDbContext dbContext = _dbContextFactory.Create();

        DateTime nextReminderDateTime = await TryGetNextReminderDue(dbContext, cancellationToken).ConfigureAwait(false);

        if (IsReminderDue(nextReminderDateTime))
        {
            ShowReminder();

            var nextReminder = CalculateNextReminderDue();

            await TrySetNextReminderDue(dbContext, nextReminder, cancellationToken).ConfigureAwait(false);
        }
    }

    /// <summary>
    /// DateTime.Today has no time part and stored values are Today plus whole days, so this
    /// compares days; a due date equal to today counts as due.
    /// </summary>
    private static bool IsReminderDue(in DateTime nextReminderDateTime)
    {
        return (DateTime.Today >= nextReminderDateTime);
    }

    private async Task<DateTime> TryGetNextReminderDue(DoseVisionDbContext dbContext, CancellationToken cancellationToken = default)
    {
        try
        {
            var entity = await dbContext.FeedbackReminderDueDateTimeEntities.FirstOrDefaultAsync(cancellationToken);

            // On the first check no row exists, so one is saved for day 90 and nothing shows; the
            // first prompt comes 90 days after the first check.
            if (entity == null)
            {
                entity = new FeedbackReminderDueDateTimeEntity
                {
                    ReminderDueDateTime = CalculateNextReminderDue()
                };

                await dbContext.FeedbackReminderDueDateTimeEntities.AddAsync(entity, cancellationToken);

                await dbContext.SaveChangesAsync(cancellationToken);
            }
            return entity.ReminderDueDateTime;
        }
        catch (Exception e)
        {
            _telemetry.TrackException(e);
            _logger.LogError(e, "Unable to get next feedback reminder.");

            return CalculateNextReminderDue();
        }
    }

    private async Task TrySetNextReminderDue(DoseVisionDbContext dbContext, DateTime nextReminderDateTime, CancellationToken cancellationToken = default)
    {
        try
        {
            var entity = await dbContext.FeedbackReminderDueDateTimeEntities.FirstOrDefaultAsync(cancellationToken);

            if (entity == null)
            {
                // Covers the row having vanished since it was read; a new row is added with the
                // new date.
                entity = new FeedbackReminderDueDateTimeEntity();

                dbContext.FeedbackReminderDueDateTimeEntities.Add(entity);
            }

            entity.ReminderDueDateTime = nextReminderDateTime;

            await dbContext.SaveChangesAsync(cancellationToken);
        }
        catch (Exception e)
        {
            _telemetry.TrackException(e);
            // A failed save keeps the old due date, so the prompt can appear again on the next
            // check.
            _logger.LogError(e, "Unable to set next feedback reminder.");
        }
    }

    private static DateTime CalculateNextReminderDue()
    {
        // For example, a check on day 0 gives midnight of day 90.
        return DateTime.Today + TimeSpan.FromDays(90);
    }

    private void ShowReminder()
    {
        _notificationService.ShowNotificationMessage(NotificationId.FeedbackPrompt, BootstrapAlertType.Info);
    }
}
