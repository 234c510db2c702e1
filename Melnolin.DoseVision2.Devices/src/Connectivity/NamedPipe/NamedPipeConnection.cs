/*
 * Connects to a device over a named pipe. ConnectAsync opens the pipe by name using the Timeout
 * property and stores it, and its single client stream serves as both the input and the output
 * stream. Disposal closes and disposes that stream and clears the reference, so IsConnected then
 * reports false. Equality depends only on the pipe name.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Threading;

using Microsoft.Extensions.Logging;

namespace Melnolin.DoseVision2.Devices.Connectivity.NamedPipe
{
    public sealed class NamedPipeConnection : DeviceConnection, IEquatable<NamedPipeConnection>
    {
        private readonly string _pipeName;

        public NamedPipe NamedPipe { get; private set; }

        public NamedPipeConnection(string pipeName, ILogger<NamedPipeConnection> logger) : base(logger)
        {
            _pipeName = pipeName;
        }

        public override async System.Threading.Tasks.Task ConnectAsync(System.Threading.CancellationToken cancellationToken = default)
        {
            // If the connect throws, nothing is assigned and NamedPipe keeps its previous value.
            NamedPipe = await Connectivity.NamedPipe.NamedPipe.ConnectAsync(_pipeName, Timeout, cancellationToken);
        }

        public override async System.Threading.Tasks.Task DisconnectAsync()
        {
            await DisposeAsync();
        }

        /// <summary>
        /// The null-conditional chain yields false before the first connect and after disposal.
        /// </summary>
        public override bool IsConnected => NamedPipe?.NamedPipeClientStream?.IsConnected ?? false;

        public override async System.Threading.Tasks.ValueTask DisposeAsync()
        {
            if (NamedPipe != null)
            {
                if (NamedPipe.NamedPipeClientStream.IsConnected)
                {
                    NamedPipe.NamedPipeClientStream.Close();
                }

                await NamedPipe.NamedPipeClientStream.DisposeAsync();

                // Because NamedPipe is cleared and checked for null above, calling DisposeAsync
                // again, for example through DisconnectAsync, does nothing.
                NamedPipe = null;
            }
        }

        protected override Stream GetOutputStream()
        {
            // Throws a NullReferenceException if called before ConnectAsync or after disposal.
            return NamedPipe.NamedPipeClientStream;
        }

        protected override Stream GetInputStream()
        {
            return NamedPipe.NamedPipeClientStream;
        }

        #region IEquatable
        public bool Equals(NamedPipeConnection other)
        {
            if (ReferenceEquals(null, other))
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Two separate instances with the same pipe name are equal, whatever their connection
            // state.
            return _pipeName == other._pipeName;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            if (obj.GetType() != GetType())
            {
                return false;
            }

            return Equals((NamedPipeConnection)obj);
        }

        public override int GetHashCode()
        {
            if (_pipeName == null)
            {
                // A null name hashes to 0, which keeps the hash consistent with two null-named
                // instances being equal.
                return default;
            }

            return _pipeName.GetHashCode();
        }

        public static bool operator ==(NamedPipeConnection left, NamedPipeConnection right)
        {
            // The static object.Equals handles the null cases and then calls the override above.
            return Equals(left, right);
        }

        public static bool operator !=(NamedPipeConnection left, NamedPipeConnection right)
        {
            return !Equals(left, right);
        }
        #endregion
    }
}
