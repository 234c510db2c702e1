/*
 * Create, update and delete each take an ExportedDeviceSettings and report success as a bool,
 * while listing streams the settings through IAsyncEnumerable. None of these methods take a
 * cancellation token.
 */
namespace Melnolin.DoseVision2.Application.Services
{
    using System.Collections.Generic;
    using System.Threading.Tasks;

    using Melnolin.DoseVision2.Application.Models;

    public interface IExportedDeviceSettingsService
    {
        Task<bool> CreateExportedDeviceSettingsAsync(ExportedDeviceSettings settings);

        Task<bool> UpdateExportedDeviceSettingsAsync(ExportedDeviceSettings settings);

        Task<bool> DeleteExportedDeviceSettingsAsync(ExportedDeviceSettings settings);

        IAsyncEnumerable<ExportedDeviceSettings> GetExportedDeviceSettingsAsync();
    }
}
