using System;
using System.Threading;
using System.Threading.Tasks;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Connectivity;

/// <summary>
/// A message sender.
/// </summary>
public interface IMessageSender
{
    /// <summary>
    /// Gets the last successful send or receive.
    /// </summary>
    DateTimeOffset? LastSuccessfulSend { get; }

    /// <summary>
    /// Sends the specified command.
    /// </summary>
    /// <typeparam name="TRequest">The type of the request.</typeparam>
    /// <typeparam name="TResponse">The type of the response.</typeparam>
    /// <param name="command">The command.</param>
    /// <param name="request">The request.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>Returns the response.</returns>
    public Task<TResponse> Send<TRequest, TResponse>(ICommandMessage<TRequest, TResponse> command, TRequest request, CancellationToken cancellationToken = default)
        where TRequest : IMessage, new()
        where TResponse : IMessage, new()
    {
        // Forwards the command's number. Which overload finally runs, and with which options, is
        // decided by the implementation.
        return Send<TRequest, TResponse>(command.CommandNumber, request, cancellationToken);
    }

    /// <summary>
    /// Sends the specified command.
    /// </summary>
    /// <typeparam name="TRequest">The type of the request.</typeparam>
    /// <typeparam name="TResponse">The type of the response.</typeparam>
    /// <param name="command">The command.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>Returns the response.</returns>
    public Task<TResponse> Send<TRequest, TResponse>(ICommandMessage<TRequest, TResponse> command, CancellationToken cancellationToken = default)
        where TRequest : IMessage, new()
        where TResponse : IMessage, new()
    {
        // Sends a default-constructed request, for commands that carry no payload.
        return Send<TRequest, TResponse>(command.CommandNumber, new TRequest(), cancellationToken);
    }

    /// <summary>
    /// Sends the specified command.
    /// </summary>
    /// <typeparam name="TRequest">The type of the request.</typeparam>
    /// <typeparam name="TResponse">The type of the response.</typeparam>
    /// <param name="command">The command.</param>
    /// <param name="options">The send options.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>Returns the response.</returns>
    public Task<TResponse> Send<TRequest, TResponse>(ICommandMessage<TRequest, TResponse> command, SendOptions options, CancellationToken cancellationToken = default)
        where TRequest : IMessage, new()
        where TResponse : IMessage, new()
    {
        // Uses a fresh default request together with explicit options, in place of the
        // connection-wide settings.
        return Send<TRequest, TResponse>(command.CommandNumber, new TRequest(), options, cancellationToken);
    }

    /// <summary>
    /// Sends the specified command.
    /// </summary>
    /// <typeparam name="TRequest">The type of the request.</typeparam>
    /// <typeparam name="TResponse">The type of the response.</typeparam>
    /// <param name="command">The command.</param>
    /// <param name="request">The request.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>Returns the response.</returns>
    Task<TResponse> Send<TRequest, TResponse>(byte command, TRequest request, CancellationToken cancellationToken = default)
        where TRequest : IMessage, new()
        where TResponse : IMessage, new();

    /// <summary>
    /// Sends the specified command.
    /// </summary>
    /// <typeparam name="TRequest">The type of the request.</typeparam>
    /// <typeparam name="TResponse">The type of the response.</typeparam>
    /// <param name="command">The command.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>Returns the response.</returns>
    Task<TResponse> Send<TRequest, TResponse>(byte command, CancellationToken cancellationToken = default)
        where TRequest : IMessage, new()
        where TResponse : IMessage, new()
    {
        // Default body. Implementers only need the two abstract byte-command overloads.
        return Send<TRequest, TResponse>(command, new TRequest(), cancellationToken);
    }

    /// <summary>
    /// Sends the specified command.
    /// </summary>
    /// <typeparam name="TRequest">The type of the request.</typeparam>
    /// <typeparam name="TResponse">The type of the response.</typeparam>
    /// <param name="command">The command.</param>
    /// <param name="request">The request.</param>
    /// <param name="options">The send options.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>Returns the response.</returns>
    Task<TResponse> Send<TRequest, TResponse>(byte command, TRequest request, SendOptions options, CancellationToken cancellationToken = default)
        where TRequest : IMessage, new()
        where TResponse : IMessage, new();
}
