/*
 * Declares the local device register's operations. Most calls address a device by serial number
 * and variant, Store takes a whole PedDevice, and the worker assignment calls use the serial
 * number alone. Every call is asynchronous and accepts an optional cancellation token.
 */
using Melnolin.DoseVision2.Devices;
using Melnolin.DoseVision2.Devices.Enums;

namespace Melnolin.DoseVision2.Application.Services
{
    /// <summary>
    /// The local register of devices.
    /// </summary>
    public interface IDeviceRepository
    {
        /// <summary>
        /// Only the removal and the known-device check return a result.
        /// </summary>
        Task<bool> RemoveDeviceRegistrationAsync(uint serialNumber, PedDeviceVariant variant, CancellationToken cancellationToken = default);

        Task Store(PedDevice pedDevice, CancellationToken cancellationToken = default);

        Task AssignWorkerAsync(uint deviceSerialNumber, Guid workerId, string displayName, CancellationToken cancellationToken = default);

        Task UnassignWorkerAsync(uint deviceSerialNumber, CancellationToken cancellationToken = default);

        Task<bool> IsKnowDevice(uint serialNumber, PedDeviceVariant variant, CancellationToken cancellationToken = default);

        Task AddOrUpdateCalibrationInformation(uint serialNumber, PedDeviceVariant variant, CalibrationInformation calibrationInformation, CancellationToken cancellationToken = default);

        /// <summary>
        /// No date is passed, so the implementation chooses the time it records.
        /// </summary>
        Task AddOrUpdateLastConnectedDate(uint serialNumber, PedDeviceVariant variant, CancellationToken cancellationToken = default);

        Task TryUpdateUserId(uint serialNumber, PedDeviceVariant variant, Guid userId, CancellationToken cancellationToken = default);

        Task SetOrganisationIdAsync(uint serialNumber, PedDeviceVariant variant, Guid organisationId, CancellationToken cancellationToken = default);
    }
}
