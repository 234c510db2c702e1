/*
 * The request and response of one completed send, passed with the SendComplete event of
 * IDeviceConnection; either may be null.
 */
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Connectivity;

public sealed class RequestCompletedEventArgs : System.EventArgs
{
    public RequestCompletedEventArgs(IMessage? request, IMessage? response)
    {
        Request = request;
        Response = response;
    }

    public IMessage? Request { get; }
    public IMessage? Response { get; }
}
