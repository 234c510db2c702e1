/*
 * Tracks a shared set of device connections and, on a background loop, polls for new ones and
 * pings each existing one. Subclasses supply discovery by overriding PollForNewConnections and
 * register what they find through AddConnection, which raises ConnectionAdded only for connections
 * not already in the set. Each cycle waits PollingDelay, polls, then processes a snapshot of all
 * connections in parallel. Each ping outcome is published through the injected event manager as
 * DeviceConnectionPingEventArgs, with a null response for a failed ping or a disabled device.
 * Disconnected connections are disposed and removed, raising ConnectionRemoved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Melnolin.DoseVision2.Devices.Connectivity;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Ping;

namespace Melnolin.DoseVision2.Devices
{
    public abstract class DeviceConnectionManager : IDeviceConnectionManager
    {
        /// <summary>
        /// Guards _activeConnections; every read and write of the list takes this lock.
        /// </summary>
        private readonly object _activeConnectionsLock = new object();
        private readonly List<IDeviceConnection> _activeConnections = new();
        protected readonly ILogger Logger;
        private readonly IAsynchronousEventManager _asynchronousEventManager;
        /// <summary>
        /// Milliseconds between polling cycles; half of it is also the window in which a recent
        /// successful send makes a ping unnecessary.
        /// </summary>
        public int PollingDelay { get; set; } = 1000;

        protected DeviceConnectionManager(ILogger logger, IAsynchronousEventManager asynchronousEventManager)
        {
            Logger = logger;
            _asynchronousEventManager = asynchronousEventManager;
        }

        protected bool HasConnection(IDeviceConnection connection)
        {
            lock (_activeConnectionsLock)
            {
                return _activeConnections.Contains(connection);
            }
        }

        protected void AddConnection(IDeviceConnection connection)
        {
            // The event is raised after the lock is released, so handlers never run while holding
            // it; adding a connection that is already present raises nothing.
            bool raiseEvent = default;
            lock (_activeConnectionsLock)
            {
                if (!_activeConnections.Contains(connection))
                {
                    _activeConnections.Add(connection);
                    raiseEvent = true;
                }
            }

            if (raiseEvent)
            {
                ConnectionAdded?.Invoke(this, connection);
            }
        }

        protected void RemoveConnection(IDeviceConnection connection)
        {
            bool raiseEvent = default;
            lock (_activeConnectionsLock)
            {
                if (_activeConnections.Contains(connection))
                {
                    raiseEvent = _activeConnections.Remove(connection);
                }
            }

            if (raiseEvent)
            {
                ConnectionRemoved?.Invoke(this, connection);
            }
        }

        protected IReadOnlyCollection<IDeviceConnection> GetConnections()
        {
            lock (_activeConnectionsLock)
            {
                // Returns a copy so callers can iterate while other threads add or remove
                // connections.
                return _activeConnections.ToArray();
            }
        }

        public virtual Task Start(CancellationToken cancellationToken = default)
        {
            // The loop runs on a background thread, which won't keep the process alive, and Start
            // returns at once without waiting for any cycle.
            ThreadStart start = PollingLoop;
            new Thread(start)
            {
                IsBackground = true
            }.Start();
            return Task.CompletedTask;
        }

        public event DeviceConnectionAdded ConnectionAdded;
        public event DeviceConnectionRemoved ConnectionRemoved;

        protected virtual Task PollForNewConnections()
        {
            return Task.CompletedTask;
        }
        protected virtual async void PollingLoop()
        {
            while (true)
            {
                await Task.Delay(PollingDelay); // First avoid contention
                try
                {
                    await PollForNewConnections(); // Poll for new...
                    await ProcessAllConnectionsAsync(); // Process existing...
                }
                catch (Exception ex)
                {
                    // An exception from either step is logged and the loop goes on to the next
                    // cycle, so it never ends.
                    Logger.LogWarning(ex, "Polling error");
                }
            }
                
            // ReSharper disable once FunctionNeverReturns
        }

        private async Task ProcessAllConnectionsAsync()
        {
            // Connections are pinged concurrently over a snapshot, so one added during this cycle
            // waits for the next.
            await Task.WhenAll(GetConnections().ToArray().Select(ProcessConnectionAsync));
        }

        protected async Task ProcessConnectionAsync(IDeviceConnection deviceConnection)
        {
            try
            {
                PingResponse? pingResponse = default;
                if (deviceConnection.IsConnected)
                {
                    if (!deviceConnection.Enabled)
                    {
                        // A connected but disabled device is reported as a null ping without
                        // sending anything to it.
                        _asynchronousEventManager.Raise(deviceConnection, new DeviceConnectionPingEventArgs(default));
                        return; // Device is disabled... (skip queries)...
                    }

                    if (deviceConnection.LastSuccessfulSend is not null)
                    {
                        var elapsed = DateTimeOffset.UtcNow.Subtract(deviceConnection.LastSuccessfulSend.Value);
                        // With PollingDelay 1000, a successful send less than 500 ms away (either
                        // direction, given Math.Abs) skips the ping and raises no event this
                        // cycle.
                        if (Math.Abs(elapsed.TotalMilliseconds) < (PollingDelay / 2d))
                        {
                            // Recently sent something...
                            return;
                        }
                    }

                    Logger.LogTrace("Pinging device connection {T}", deviceConnection);
                    try
                    {
                        // A failing ping is swallowed and leaves pingResponse null, which is then
                        // reported like any missed reply.
                        pingResponse= await deviceConnection.FastPing();
                    }
                    catch
                    {
                        // IGNORED
                    }
                }

                if (pingResponse is not null)
                {
                    _asynchronousEventManager.Raise(deviceConnection, new DeviceConnectionPingEventArgs(pingResponse));
                }
                else
                {
                    // A null response is also reached when the connection is not connected; only
                    // then is it disposed and dropped from the set, raising ConnectionRemoved.
                    _asynchronousEventManager.Raise(deviceConnection, new DeviceConnectionPingEventArgs(default));
                    if (!deviceConnection.IsConnected)
                    {
                        await deviceConnection.DisposeAsync();
                        RemoveConnection(deviceConnection);
                    }
                }
            }
            catch (Exception)
            {
                _asynchronousEventManager.Raise(deviceConnection, new DeviceConnectionPingEventArgs(default));
                // Other failures in this method are reported as a null ping; they are rethrown,
                // reaching the polling loop's log, only after a disconnected connection has been
                // disposed and removed, and are otherwise swallowed.
                if (!deviceConnection.IsConnected)
                {
                    await deviceConnection.DisposeAsync();
                    RemoveConnection(deviceConnection);
                    throw;
                }
            }
        }
    }
}
