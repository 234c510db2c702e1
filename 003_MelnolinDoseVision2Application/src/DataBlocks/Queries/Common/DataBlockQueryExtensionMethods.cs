using System.Runtime.CompilerServices;
using Microsoft.EntityFrameworkCore;
using Melnolin.DoseVision2.Application.Models;
using Melnolin.DoseVision2.DataAccessLayer;
using Melnolin.DoseVision2.Devices.DataBlocks;

namespace Melnolin.DoseVision2.Application.DataBlocks.Queries.Common;

public static class DataBlockQueryExtensionMethods
{
    /// <summary>
    /// The stored dose sessions of one device as data blocks, oldest first. Session times count
    /// seconds since 2020-01-01 UTC.
    /// </summary>
    public static async IAsyncEnumerable<DataBlockModel> GetAllDataBlocksForDevice(this DoseVisionDbContext dbContext, uint serialNumber,
        [EnumeratorCancellation] CancellationToken cancellationToken = default)
    {
        var epoch = new DateTime(2020, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        var doseSessions = dbContext.DoseSessions
            .AsNoTracking()
            .Where(x => x.SerialNumber == serialNumber)
            .OrderBy(x => x.StartTimestamp)
            .AsAsyncEnumerable()
            .WithCancellation(cancellationToken);

        await foreach (var doseSession in doseSessions)
        {
            yield return new DataBlockModel
            {
                Id = doseSession.Id,
                DeviceSerialNumber = doseSession.SerialNumber,
                Type = doseSession.IsSurvey ? DataBlockType.Survey : DataBlockType.PED,
                Start = epoch.AddSeconds(doseSession.StartTimestamp),
                End = epoch.AddSeconds(doseSession.EndTimestamp),
                AccumulatedDose = (ulong)doseSession.AccumulatedDose,
                PeakDoseRate = (ulong)doseSession.PeakDoseRate,
            };
        }
    }
}
