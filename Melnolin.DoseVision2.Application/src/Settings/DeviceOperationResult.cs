/*
 * Outcome a device settings write reports: Successful or Failed.
 */
namespace Melnolin.DoseVision2.Application.Settings;

public enum DeviceOperationResult
{
    Successful,
    Failed
}
