/*
 * SelectUser takes no arguments and asynchronously yields a DeviceUser.
 */
namespace Melnolin.DoseVision2.Application.Services
{
    using System.Threading.Tasks;

    using Melnolin.DoseVision2.Devices.Models;

    public interface IWorkerDialogService
    {
        Task<DeviceUser> SelectUser();
    }
}
