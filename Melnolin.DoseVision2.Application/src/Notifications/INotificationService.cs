namespace Melnolin.DoseVision2.Application.Notifications;

/// <summary>
/// Shows notification messages in the user interface; handed in by the program that uses this
/// library.
/// </summary>
public interface INotificationService
{
    void ShowNotificationMessage(NotificationId notificationId, BootstrapAlertType alertType);
}
