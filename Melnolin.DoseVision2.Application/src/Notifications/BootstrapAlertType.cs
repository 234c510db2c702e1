/*
 * Alert styles a notification message can be shown with.
 */
namespace Melnolin.DoseVision2.Application.Notifications;

public enum BootstrapAlertType
{
    Info,
    Danger
}
