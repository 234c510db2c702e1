namespace Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

/// <summary>
/// A base class that specifies a <see cref="CommandNumber"/>
/// </summary>
public abstract record CommandMessage<TRequest, TResponse>(byte CommandNumber) : ICommandMessage<TRequest, TResponse>
    where TRequest : IMessage, new()
    where TResponse : IMessage, new()
{
    /// <inheritdoc />
    public byte CommandNumber { get; init; } = CommandNumber;
}
