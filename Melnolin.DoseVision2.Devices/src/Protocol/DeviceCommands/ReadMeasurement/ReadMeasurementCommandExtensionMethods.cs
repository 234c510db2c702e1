/*
 * Turns device measurement responses into DoseMeasurement values, either one at a time or as a
 * continuous stream. ReadDoseMeasurement sends the read-measurement command and scales the raw
 * integer fields. ReadMeasurements calls it repeatedly, yielding once per round, and rethrows a
 * failure only when continueOnFailure is false.
 */
using System.Runtime.CompilerServices;
using Melnolin.DoseVision2.Devices.Connectivity;
using Melnolin.DoseVision2.Devices.Models;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.ReadMeasurement;

public static class ReadMeasurementCommandExtensionMethods
{
    public static async IAsyncEnumerable<DoseMeasurement> ReadMeasurements(this IMessageSender messageSender,
        bool continueOnFailure = true, [EnumeratorCancellation] CancellationToken cancellationToken = default)
    {
        // Cancellation is checked only after each yield, so at least one read is attempted even
        // when the token is already cancelled.
        do
        {
            DoseMeasurement? doseMeasurement = null;
            try
            {
                doseMeasurement = await ReadDoseMeasurement(messageSender, cancellationToken);
            }
            catch
            {
                if (continueOnFailure == false)
                {
                    throw;
                }
            }

            yield return doseMeasurement;
        } while (cancellationToken.IsCancellationRequested == false);
    }

    public static async Task<DoseMeasurement> ReadDoseMeasurement(this IMessageSender messageSender,
        CancellationToken cancellationToken = default)
    {
        var response = await messageSender
            .Send(CommandMessages.ReadMeasurement,
                cancellationToken)
            .ConfigureAwait(false);

        // Dose and rate arrive in hundredths and counts in thousandths: a raw AccumulatedDose of
        // 1234 becomes 12.34, and a raw CountsPerSecond of 2500 becomes 2.5.
        return new DoseMeasurement
        {
            AccumulatedDose = (float) response.AccumulatedDose / 100f,
            DoseRate = (float) response.DoseRate / 100f,
            CountsPerSecond = (float) response.CountsPerSecond / 1000f,
            DR = (DoseRate) response.DoseRate,
            AD = (Dose) response.AccumulatedDose,
            CPS = response.CountsPerSecond / 1000m
        };
    }
}
