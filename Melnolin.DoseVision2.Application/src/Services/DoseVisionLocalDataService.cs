/*
 * Streams dose records for export by turning each export reference into flat export rows, in the
 * order the references are listed. Ring and PED references are read from the database through a
 * context made by the injected factory. For these, a dose session is matched by serial number and
 * id, and its records are flattened in timestamp order. Survey references produce no rows, and
 * other types are skipped. Each reference's rows are collected in full before any of them is
 * yielded.
 */
using Microsoft.EntityFrameworkCore;
using System.Runtime.CompilerServices;
using Melnolin.DoseVision2.Application.Models;
using Melnolin.DoseVision2.DataAccessLayer;
using Melnolin.DoseVision2.Devices.DataBlocks;
using Melnolin.DoseVision2.Devices.Protocol.ExtensionMethods;

namespace Melnolin.DoseVision2.Application.Services
{
    public class DoseVisionLocalDataService : IDataService
    {
        private readonly IDoseVisionDbContextFactory _doseVisionDbContextFactory;

        public DoseVisionLocalDataService(IDoseVisionDbContextFactory doseVisionDbContextFactory)
        {
            _doseVisionDbContextFactory = doseVisionDbContextFactory;
        }

        public async IAsyncEnumerable<DoseBlockRecordExportDetails> GetDoseBlockRecordsForDataExportAsync(
            List<DataBlockExportReference> dataBlockExportReferences,
            [EnumeratorCancellation] CancellationToken cancellationToken = default)
        {
            foreach (var dataBlockExportReference in dataBlockExportReferences)
            {
                List<DoseBlockRecordExportDetails> doseBlockRecordsExportDetails = new();
                // Ring and PED share the personal path, but the reference's own type is still
                // carried into each row.
                switch (dataBlockExportReference.DataBlockType)
                {
                    case DataBlockType.Ring:
                    case DataBlockType.PED:
                        // ToListAsync drains the inner sequence, so its database context is
                        // disposed before any row reaches the caller; the cancellation token takes
                        // effect only here.
                        doseBlockRecordsExportDetails.AddRange(await FetchPersonalDoseBlockRecordsForDataExportAsync(dataBlockExportReference).ToListAsync(cancellationToken));
                        break;
                    case DataBlockType.Survey:
                        doseBlockRecordsExportDetails.AddRange(await FetchSurveyDoseBlockRecordsExportDetailsAsync(dataBlockExportReference).ToListAsync(cancellationToken));
                        break;
                    // Any other block type yields no rows for that reference, and the loop moves
                    // on to the next one.
                    default:
                        break;
                }


                foreach (DoseBlockRecordExportDetails doseBlockRecordsExportDetail in doseBlockRecordsExportDetails)
                {
                    yield return doseBlockRecordsExportDetail;
                }
            }
        }

        private async IAsyncEnumerable<DoseBlockRecordExportDetails> FetchSurveyDoseBlockRecordsExportDetailsAsync(
                       DataBlockExportReference dataBlockExportReference)
        {
            // Ends at once, so Survey references add an empty list.
            yield break;
        }

        private async IAsyncEnumerable<DoseBlockRecordExportDetails> FetchPersonalDoseBlockRecordsForDataExportAsync(
            DataBlockExportReference dataBlockExportReference)
        {
            // A new context is made for each reference and disposed when this sequence finishes or
            // is abandoned.
            await using (var dbContext = _doseVisionDbContextFactory.Create())
            {
                var records = dbContext
                        .DoseSessions
                        .AsQueryable()
                        .Include(x => x.Records)
                        .ThenInclude(x => x.DoseSession)
                        .Where(x => x.SerialNumber == dataBlockExportReference.PedSerialNumber && x.Id == dataBlockExportReference.DataBlockId)
                        .SelectMany(x => x.Records)
                        .OrderBy(x => x.Timestamp);

                foreach (var item in records)
                {
                    // Units and offset are fixed constants rather than read from the record, the
                    // record's DoseRate is exported as PeakDoseRate, and user, task and
                    // coordinates are left empty or null.
                    var doseBlockRecordExportDetails = new DoseBlockRecordExportDetails
                        (
                            UserName: string.Empty,
                            PedSerialNumber: item.DoseSession.SerialNumber,
                            DataBlockType: dataBlockExportReference.DataBlockType,
                            TaskName: null,
                            TimeStampUtc: item.Timestamp.ToDateTime(),
                            UtcOffset: Melnolin.DoseVision2.Devices.Enums.UtcOffset.UTC,
                            Dose: item.Dose,
                            DoseUnit: Melnolin.DoseVision2.Devices.Enums.DoseUnit.MICROSIEVERT,
                            PeakDoseRate: item.DoseRate,
                            DoseRateUnit: Melnolin.DoseVision2.Devices.Enums.DoseRateUnit.MICROSIEVERTS_PER_HOUR,
                            Latitude: null,
                            Longitude: null
                        );
                    yield return doseBlockRecordExportDetails;
                }
            }
        }
    }
}
