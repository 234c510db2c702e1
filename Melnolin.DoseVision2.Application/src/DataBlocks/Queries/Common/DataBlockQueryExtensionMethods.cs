/*
 * Streams one device's stored dose sessions out of the database as data block models, without
 * loading them all at once. Each row is mapped as it arrives, and the cancellation token reaches
 * the database enumeration through the EnumeratorCancellation attribute.
 */
using System.Runtime.CompilerServices;
using Microsoft.EntityFrameworkCore;
using Melnolin.DoseVision2.Application.Models;
using Melnolin.DoseVision2.DataAccessLayer;
using Melnolin.DoseVision2.Devices.DataBlocks;
using Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;

namespace Melnolin.DoseVision2.Application.DataBlocks.Queries.Common;

public static class DataBlockQueryExtensionMethods
{
    /// <summary>
    /// The stored dose sessions of one device as data blocks, oldest first.
    /// </summary>
    public static async IAsyncEnumerable<DataBlockModel> GetAllDataBlocksForDevice(this DoseVisionDbContext dbContext, uint serialNumber,
        [EnumeratorCancellation] CancellationToken cancellationToken = default)
    {
        // No entity is changed here, so change tracking is skipped. Rows of other devices are
        // filtered out in the database, not in memory.
        var doseSessions = dbContext.DoseSessions
            .AsNoTracking()
            .Where(x => x.SerialNumber == serialNumber)
            .OrderBy(x => x.StartTimestamp)
            .AsAsyncEnumerable()
            .WithCancellation(cancellationToken);

        await foreach (var doseSession in doseSessions)
        {
            // IsSurvey true gives Survey, and false gives PED. Doses stay in device counts, and
            // the decimal-to-ulong casts drop any fraction, so 1234.5 becomes 1234.
            yield return new DataBlockModel
            {
                Id = doseSession.Id,
                DeviceSerialNumber = doseSession.SerialNumber,
                Type = doseSession.IsSurvey ? DataBlockType.Survey : DataBlockType.PED,
                Start = doseSession.StartTimestamp.ToDateTime(),
                End = doseSession.EndTimestamp.ToDateTime(),
                AccumulatedDose = (ulong)doseSession.AccumulatedDose,
                PeakDoseRate = (ulong)doseSession.PeakDoseRate,
            };
        }
    }
}
