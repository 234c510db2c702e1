namespace Melnolin.DoseVision2.Application.Services
{
    using System.Collections.Generic;
    using System.Threading.Tasks;

    using Melnolin.DoseVision2.Application.Models;

    /// <summary>
    /// Provides methods to export data in CSV format taking into consideration
    /// memory constraints.
    /// </summary>
    /// <remarks>
    /// This service is a Singleton.
    /// </remarks>
    public interface IDataExportService
    {
        /// <summary>
        /// Exports dose data into CSV files based on the specified data block references.
        /// </summary>
        /// <param name="doseBlockReferences">Specification of the data intended for export.</param>
        /// <returns>
        /// A task that gives a boolean result: <c>true</c> if the export is
        /// successful; otherwise <c>false</c>.
        /// </returns>
        Task<bool> ExportDoseBlocksAsync(List<DataBlockExportReference> doseBlockReferences);
    }
}
