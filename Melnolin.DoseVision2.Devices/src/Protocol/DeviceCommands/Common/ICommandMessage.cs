/*
 * Generic command interface whose default implementations report its type arguments as the
 * non-generic Request and Response types.
 */
using System;

namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

public interface ICommandMessage<TRequest, TResponse> : ICommandMessage where TRequest : IMessage, new()
    where TResponse : IMessage, new()
{
    Type ICommandMessage.Request => typeof(TRequest);

    Type ICommandMessage.Response => typeof(TResponse);
}
