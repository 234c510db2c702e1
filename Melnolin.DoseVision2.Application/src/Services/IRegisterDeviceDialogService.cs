/*
 * Registers one PedDevice and returns a Task with no result.
 */
namespace Melnolin.DoseVision2.Application.Services
{
    using System.Threading.Tasks;

    using Melnolin.DoseVision2.Devices;

    public interface IRegisterDeviceDialogService
    {
        Task RegisterDevice(PedDevice pedDevice);
    }
}
