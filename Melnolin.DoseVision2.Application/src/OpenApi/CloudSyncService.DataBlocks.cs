using Microsoft.EntityFrameworkCore;
using Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;
using Newtonsoft.Json;

namespace Melnolin.DoseVision2.Application.OpenApi
{
    public sealed partial class CloudSyncService
    {
        /// <summary>
        /// For each device the cloud knows, a dose session not yet in the cloud is added as a data block and keeps
        /// its cloud id; a session with an id whose records are not uploaded gets them uploaded (JSON) and is marked.
        /// The session keeps the device's counts (10 nSv, 10 nSv/h); its totals are sent in µSv and µSv/h, as its records.
        /// A failing session is reported and tried again on the next run.
        /// </summary>
        private async Task SynchroniseDataBlocks(CancellationToken cancellationToken = default)
        {
            try
            {
                await using var dbContext = _doseVisionDbContextFactory.Create();
                var client = _openApiClientFactory.Create();

                foreach (var device in await dbContext.Devices.Where(x => x.CloudStorageId != null).ToListAsync(cancellationToken).ConfigureAwait(false))
                {
                    var doseSessions = await dbContext.DoseSessions
                        .Where(x => x.SerialNumber == device.SerialNumber && x.Variant == device.Variant)
                        .Where(x => x.CloudStorageId == null || !x.RawDataUploaded)
                        .Include(x => x.Records)
                        .OrderBy(x => x.StartTimestamp)
                        .ToListAsync(cancellationToken).ConfigureAwait(false);

                    AddMessage($"Synchronising {doseSessions.Count} data blocks of `{device.SerialNumber} - {device.Variant}`");

                    foreach (var doseSession in doseSessions)
                    {
                        try
                        {
                            doseSession.CloudStorageId ??= await client.SyncClientAddDataBlockAsync(new AddDataBlockRequest
                            {
                                DeviceId = device.CloudStorageId!.Value,
                                UserId = doseSession.UserId,
                                Start = doseSession.StartTimestamp.ToDateTime(),
                                End = doseSession.EndTimestamp.ToDateTime(),
                                AccumulatedDose = (double)(doseSession.AccumulatedDose / 100m),
                                PeakDoseRate = (double)(doseSession.PeakDoseRate / 100m)
                            }, cancellationToken).ConfigureAwait(false);
                            await dbContext.SaveChangesAsync(cancellationToken).ConfigureAwait(false);

                            var records = doseSession.Records.OrderBy(x => x.Timestamp)
                                .Select(x => new { Timestamp = new DateTimeOffset(x.Timestamp.ToDateTime()), x.Dose, x.DoseRate });
                            using var data = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(records)));
                            await client.SyncClientUploadDataBlockDataAsync(device.CloudStorageId!.Value, doseSession.CloudStorageId.Value,
                                new FileParameter(data, $"{doseSession.CloudStorageId:N}.json", "application/json"), cancellationToken).ConfigureAwait(false);

                            doseSession.RawDataUploaded = true;
                            await dbContext.SaveChangesAsync(cancellationToken).ConfigureAwait(false);
                        }
                        catch (Exception e)
                        {
                            AddMessage($"Failed to synchronise data block `{doseSession.Id}`: {e.Message}");
                        }
                    }

                    await UpdateLastSynchronised($"{device.SerialNumber}", cancellationToken).ConfigureAwait(false);
                }
            }
            catch (Exception e)
            {
                AddMessage($"Error synchronising data blocks: {e.Message}");
            }
        }
    }
}
