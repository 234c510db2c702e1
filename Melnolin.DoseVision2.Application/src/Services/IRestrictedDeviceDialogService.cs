/*
 * Shows a dialog synchronously; the nullable bool allows null as a result besides true and false.
 */
namespace Melnolin.DoseVision2.Application.Services
{
    public interface IRestrictedDeviceDialogService
    {
        bool? ShowDialog();
    }
}
