using System.IO.Pipes;

namespace Melnolin.DoseVision2.Devices.Connectivity.NamedPipe;

/// <summary>
/// A connected client end of a named pipe.
/// </summary>
public sealed class NamedPipe
{
    private NamedPipe(NamedPipeClientStream namedPipeClientStream)
    {
        NamedPipeClientStream = namedPipeClientStream;
    }

    public NamedPipeClientStream NamedPipeClientStream { get; }

    /// <summary>
    /// Connects to the pipe on this machine, waiting at most timeout milliseconds.
    /// </summary>
    public static async Task<NamedPipe> ConnectAsync(string name, int timeout, CancellationToken cancellationToken)
    {
        var stream = new NamedPipeClientStream(".", name, PipeDirection.InOut, PipeOptions.Asynchronous);
        try
        {
            await stream.ConnectAsync(timeout, cancellationToken).ConfigureAwait(false);
        }
        catch
        {
            await stream.DisposeAsync().ConfigureAwait(false);
            throw;
        }

        return new NamedPipe(stream);
    }
}
