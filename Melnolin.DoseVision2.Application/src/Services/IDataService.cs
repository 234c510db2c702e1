/*
 * Yields DoseBlockRecordExportDetails as an IAsyncEnumerable for a list of
 * DataBlockExportReference, so callers consume records one by one with await foreach.
 */
namespace Melnolin.DoseVision2.Application.Services
{
    using System.Collections.Generic;
    using System.Threading;

    using Melnolin.DoseVision2.Application.Models;

    public interface IDataService
    {
        IAsyncEnumerable<DoseBlockRecordExportDetails> GetDoseBlockRecordsForDataExportAsync(List<DataBlockExportReference> dataBlockExportReferences, CancellationToken cancellationToken = default);
    }
}
