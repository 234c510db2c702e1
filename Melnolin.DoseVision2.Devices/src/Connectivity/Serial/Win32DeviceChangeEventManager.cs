/*
 * Raises DeviceChangeEvent whenever WMI reports a device arrival or removal through
 * Win32_DeviceChangeEvent. The constructor only wires up the watcher: no events arrive until Start
 * is called, and Stop or Dispose ends them. Each WMI event is forwarded with empty arguments, so
 * listeners learn only that something changed, and the event is raised on the thread that delivers
 * the WMI event.
 */
using System;
using System.Management;

namespace Melnolin.DoseVision2.Devices.Connectivity.Serial;

public sealed class Win32DeviceChangeEventManager : IWin32DeviceChangeEventManager, IDisposable
{
    // The configured query has:
    //
    // 2 as value for EventType which specifies device arrival
    //     https://docs.microsoft.com/en-us/windows/win32/cimwin32prov/win32-deviceChangeEvent
    // or
    // 3 as value for EventType which specifies device removal
    //     https://docs.microsoft.com/en-us/windows/win32/cimwin32prov/win32-deviceChangeEvent
    private const           string             QUERY = "SELECT * FROM Win32_DeviceChangeEvent WHERE EventType = 2 or EventType = 3";
    private readonly        ManagementEventWatcher _eventWatcher = new(QUERY);
    
    public Win32DeviceChangeEventManager()
    {
        _eventWatcher.EventArrived += OnEventArrived;
    }

    private void OnEventArrived(object? sender, EventArrivedEventArgs e)
    {
        OnDeviceChangeEvent();
    }

    public void Dispose()
    {
        _eventWatcher?.Dispose();
    }

    public event EventHandler? DeviceChangeEvent;

    public void Start()
    {
        _eventWatcher.Start();
    }

    public void Stop()
    {
        _eventWatcher.Stop();
    }

    private void OnDeviceChangeEvent()
    {
        DeviceChangeEvent?.Invoke(this, System.EventArgs.Empty);
    }
}
