/*
 * Base protocol message whose Read and Write do nothing, so payload-free messages need no
 * overrides.
 */
using System.IO;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

public abstract record Message : IMessage
{
    public virtual void Read(Stream stream)
    {
        // default implementation
    }

    public virtual void Write(Stream stream)
    {
        // default implementation
    }
}
