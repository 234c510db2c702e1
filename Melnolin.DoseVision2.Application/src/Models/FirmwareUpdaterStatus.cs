/*
 * Stages of a firmware update as a status value, plus an error state.
 */
namespace Melnolin.DoseVision2.Application.Models
{
    public enum FirmwareUpdaterStatus
    {
        Starting,
        SendingFirmwareParameters,
        SendingFirmwareFileStarted,
        SendingFirmwareFileComplete,
        ApplyingFirmware,
        UpdateComplete,
        Error
    }
}
