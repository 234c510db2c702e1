/*
 * Sends the write-calibration-data command through an IMessageSender. A caller can pass a ready
 * request, or pass four raw values that the second overload packs into one request.
 */
namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.WriteCalibrationData
{
using System.Threading;
using System.Threading.Tasks;
using Melnolin.DoseVision2.Devices.Connectivity;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

public static class WriteCalibrationDataMessageSenderExtensionMethods
{
	public static Task<WriteCalibrationDataResponse> WriteCalibrationData(
		this IMessageSender messageSender,
		WriteCalibrationDataRequest request,
		CancellationToken cancellationToken = default)
	{
		return messageSender.Send(
			CommandMessages.WriteCalibrationData,
			request,
			cancellationToken);
	}

	/// <summary>
	/// Returns a plain Task, so the device response is not handed back to the caller.
	/// </summary>
	public static Task WriteCalibrationData(
		this IMessageSender messageSender,
		float a_uSv_h,
		float b_uSv_h_cps,
		float u_s,
		float ratedRange_mSv_h,
		CancellationToken cancellationToken = default)
	{
		// The rated range is converted from mSv/h to units of 10 nSv/h, where 1 mSv/h is 100,000
		// units, so 1.5 mSv/h becomes 150000; the uint cast drops any fraction.
		return messageSender.WriteCalibrationData(
			new()
			{
				A_uSv_h = a_uSv_h,
				B_uSv_h_cps = b_uSv_h_cps,
				U_s = u_s,
				RatedRange_10nSv_h = (uint)(ratedRange_mSv_h * 100_000),
			},
			cancellationToken);
	}
}
}
