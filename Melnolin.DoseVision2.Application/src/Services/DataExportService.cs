/*
 * Exports dose data blocks to CSV files in the Exports folder that the file storage service gives.
 * For each reference, the data service streams that block's records, which are gathered into a
 * list and handed to the CSV service. After the loop, one telemetry event records the block count.
 * Any exception is logged and tracked, and the method returns false instead of throwing.
 */
using Melnolin.DoseVision2.Application.Models;
using Melnolin.DoseVision2.Application.Storage;

namespace Melnolin.DoseVision2.Application.Services
{
    /// <summary>
    /// Writes one CSV file per data block into the storage's export folder, reading one block at a
    /// time so only one block's records are held in memory.
    /// </summary>
    public class DataExportService : IDataExportService
    {
        private const string ExportFolderName = "Exports";

        private readonly IDataService _dataService;
        private readonly ICsvOutputService _csvOutputService;
        private readonly IDoseVisionFileStorageService _fileStorageService;
        private readonly ITelemetry _telemetry;
        private readonly ILogger<DataExportService> _logger;

        public DataExportService(IDataService dataService, ICsvOutputService csvOutputService, IDoseVisionFileStorageService fileStorageService, ITelemetry telemetry, ILogger<DataExportService> logger)
        {
            _dataService = dataService;
            _csvOutputService = csvOutputService;
            _fileStorageService = fileStorageService;
            _telemetry = telemetry;
            _logger = logger;
        }

        /// <summary>
        /// An empty list writes no files, yet still returns true and sends the event with a count
        /// of 0.
        /// </summary>
        public async Task<bool> ExportDoseBlocksAsync(List<DataBlockExportReference> doseBlockReferences)
        {
            try
            {
                var folder = _fileStorageService.GetDirectoryPath(ExportFolderName);
                foreach (var reference in doseBlockReferences)
                {
                    var records = await _dataService.GetDoseBlockRecordsForDataExportAsync(new List<DataBlockExportReference> { reference }).ToListAsync().ConfigureAwait(false);
                    // Files are named serial-blockid, so serial 1234 and block 7 give 1234-7.csv;
                    // exporting that block again overwrites the file.
                    _csvOutputService.ToCsvList(records, Path.Combine(folder, $"{reference.PedSerialNumber}-{reference.DataBlockId}.csv"));
                }

                _telemetry.TrackEvent(WellKnownTelemetryEventNames.DOSE_DATA_EXPORTED, new Dictionary<string, string> { { "Data Blocks", $"{doseBlockReferences.Count}" } });
                return true;
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Unable to export dose data");
                _telemetry.TrackException(ex);
                // Files written before the failure stay in the folder, so a false result can still
                // leave a partial export.
                return false;
            }
        }
    }
}
