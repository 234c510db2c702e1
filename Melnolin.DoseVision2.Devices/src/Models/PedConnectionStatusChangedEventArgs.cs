/*
 * Event data for a connection status change, exposing the new status and whether the connection is
 * doing work.
 */
using System;

namespace Melnolin.DoseVision2.Devices.Models;

/// <summary>
/// EventArgs for ConnectionStatusChanged event on <see cref="PedConnection" />
/// </summary>
[Serializable]
public sealed class PedConnectionStatusChangedEventArgs : System.EventArgs
{
    public PedConnectionStatusChangedEventArgs(PedConnectionStatus connectionStatus)
    {
        ConnectionStatus = connectionStatus;
    }

    public PedConnectionStatus ConnectionStatus { get; }

    /// <summary>
    /// Every status other than Idle counts as busy.
    /// </summary>
    public bool IsBusy => ConnectionStatus != PedConnectionStatus.Idle;
}
