/*
 * Exports a DeviceSettings object and imports one back, both asynchronously and without
 * cancellation.
 */
namespace Melnolin.DoseVision2.Application.Services
{
    using System.Threading.Tasks;

    using Melnolin.DoseVision2.Devices.Models;

    public interface ISettingsBrowserService
    {
        Task ExportAsync(DeviceSettings deviceSettings);

        Task<DeviceSettings> ImportAsync();
    }
}
