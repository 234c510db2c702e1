/*
 * Keeps a thread-safe set of PedDevice objects that mirrors the device manager and exposes it as
 * the master list of a master/detail selection. Connect and disconnect events from the manager
 * update the set, are re-raised as DeviceAdded or DeviceRemoved, and then trigger a list refresh.
 * Selecting a device by serial number makes the selected-device data block service reload that
 * device's data. Devices only appear after InitialiseAsync has started the manager in the
 * background.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Melnolin.DoseVision2.Application.DeviceManagement;
using Melnolin.DoseVision2.Application.Services.Common;
using Melnolin.DoseVision2.Devices;

namespace Melnolin.DoseVision2.Application.Devices.Services;

public class DeviceService : MasterDetail<PedDevice>, IDeviceService
{
    private readonly IDeviceManager _deviceManager;
    private readonly ISelectedDeviceDataBlockService _selectedDeviceDataBlockService;
    /// <summary>
    /// Guards _pedDevices, which is touched by manager event handlers, the startup loop and list
    /// reads on different threads.
    /// </summary>
    private readonly object _pedDevicesLock = new();
    /// <summary>
    /// Serialises add and remove handling so that each set change and its re-raised event stay in
    /// the same order.
    /// </summary>
    private readonly object _deviceConnectionEventLock = new();
    private readonly HashSet<PedDevice> _pedDevices = new();

    public event EventHandler<PedDeviceEventArgs>? DeviceAdded;
    public event EventHandler<PedDeviceEventArgs>? DeviceRemoved;

    public DeviceService(IDeviceManager deviceManager, ISelectedDeviceDataBlockService selectedDeviceDataBlockService)
    {
        _deviceManager = deviceManager;
        _selectedDeviceDataBlockService = selectedDeviceDataBlockService;

        _deviceManager.DeviceConnected += OnDeviceAdded;
        _deviceManager.DeviceDisconnected += OnDeviceRemoved;
    }

    public Task InitialiseAsync(CancellationToken cancellationToken = default)
    {
        // Runs in the background and is not awaited, so the returned task completes before any
        // devices are loaded.
        _ = Task.Run(StartDeviceManagerAsync, cancellationToken);
        return Task.CompletedTask;
    }

    public void SelectDevice(int? serialNumber)
    {
        if (serialNumber is null)
        {
            SetSelectedItem(null);
            return;
        }

        var device = FindPedDeviceBySerialNumber(serialNumber.Value);
        SetSelectedItem(device);
    }

    /// <summary>
    /// Prefers a connected device with the serial number, then any device with it, and returns null
    /// if none matches.
    /// </summary>
    private PedDevice? FindPedDeviceBySerialNumber(int serialNumber)
    {
        lock (_pedDevicesLock)
        {
            var device = _pedDevices.FirstOrDefault(pedDevice =>
                pedDevice.SerialNumber == serialNumber && pedDevice.IsConnected);

            if (device is not null)
            {
                return device;
            }

            return _pedDevices.FirstOrDefault(pedDevice => pedDevice.SerialNumber == serialNumber);
        }
    }

    private async Task StartDeviceManagerAsync()
    {
        await _deviceManager.Start();

        foreach (var kv in _deviceManager.Devices)
        {
            lock (_pedDevicesLock)
            {
                _pedDevices.Add(kv.Value);
            }

            DeviceAdded?.Invoke(this, new PedDeviceEventArgs(kv.Value));
        }

        // Not awaited.
        await RefreshList();
    }

    private void OnDeviceAdded(object sender, PedDeviceEventArgs e)
    {
        lock (_deviceConnectionEventLock)
        {
            lock (_pedDevicesLock)
            {
                if (!_pedDevices.Contains(e.Device))
                {
                    _pedDevices.Add(e.Device);
                }
            }

            DeviceAdded?.Invoke(this, e);
        }

        // Called without awaiting and outside both locks.
        RefreshList();
    }

    private void OnDeviceRemoved(object sender, PedDeviceEventArgs e)
    {
        lock (_deviceConnectionEventLock)
        {
            lock (_pedDevicesLock)
            {
                _pedDevices.Remove(e.Device);
            }

            DeviceRemoved?.Invoke(this, e);
        }

        RefreshList();
    }

    protected override bool HasSelectedItemChanged(PedDevice? oldItem, PedDevice? newItem)
        => !Equals(oldItem?.SerialNumber, newItem?.SerialNumber);

    protected override Task SelectedItemRefresh(PedDevice? selectedItem, CancellationToken cancellationToken = default)
        => Task.WhenAll(_selectedDeviceDataBlockService.Refresh(selectedItem, cancellationToken));

    protected override IAsyncEnumerable<PedDevice> GetListItems(CancellationToken cancellationToken = default)
    {
        lock (_pedDevicesLock)
        {
            // Copies the set under the lock, so the list is built from a snapshot that later
            // events cannot change.
            return _pedDevices.ToList().ToAsyncEnumerable();
        }
    }
}
