/*
 * Reads end-user calibration data from the device and turns it into CalibrationParameters.
 * ReadCalibrationParameters awaits the raw read, then copies three coefficients unchanged and
 * rescales the rated range.
 */
using Melnolin.DoseVision2.Devices.Connectivity;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;
using Melnolin.DoseVision2.Devices.Protocol.Types;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadCalibrationData;

public static class ReadCalibrationDataMessageSenderExtensionMethods
{
    /// <summary>
    /// 0x19 End User Calibration Read from HHM
    /// </summary>
    public static Task<ReadCalibrationDataResponse> ReadCalibrationData(this IMessageSender messageSender,
        CancellationToken cancellationToken = default) =>
        messageSender.Send(CommandMessages.ReadCalibrationData, cancellationToken);

    /// <summary>
    /// Reads calibration parameters from a device
    /// </summary>
    public static async Task<CalibrationParameters> ReadCalibrationParameters(this IMessageSender messageSender,
        CancellationToken cancellationToken = default) {
       // ConfigureAwait(false) lets the continuation run without the caller's synchronisation
       // context.
       var response = await messageSender.ReadCalibrationData(cancellationToken).ConfigureAwait(false);

        // The rated range arrives in units of 10 nSv/h, and dividing by 1E8 converts it to Sv/h;
        // for example, 500 becomes 5E-6 Sv/h, which is 5 µSv/h.
        return new CalibrationParameters(
            response.A_uSv_h,
            response.B_uSv_h_cps,
            response.U_s,
            response.RatedRange_10nSv_h / 1E8f
        );
    }
}
