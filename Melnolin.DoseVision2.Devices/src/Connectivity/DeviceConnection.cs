/*
 * Serializes request/response exchanges with a device over a pair of streams that subclasses
 * provide, adding retries, per-attempt hooks and callbacks. A send snapshots its options, takes a
 * per-connection transaction semaphore, then runs each attempt through UseStream, which takes a
 * second semaphore guarding the streams. Each attempt writes the request and reads the reply
 * through a stream wrapper around this connection. Failed attempts are collected, and after the
 * last one they are thrown together. Both semaphores hold one slot and are not reentrant, so
 * calling Send or UseStream from inside a UseStream function waits on itself.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Melnolin.DoseVision2.Devices.Protocol;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands;
using Melnolin.DoseVision2.Devices.Protocol.DeviceCommands.Common;

namespace Melnolin.DoseVision2.Devices.Connectivity
{
    /// <summary>
    /// Base class for a device connection.
    /// </summary>
    public abstract class DeviceConnection : IDeviceConnection
    {
        /// <summary>
        /// Used only in Send's outer catch, which logs the command before the exception is
        /// rethrown.
        /// </summary>
        protected readonly ILogger<DeviceConnection> Logger;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="logger">The logger.</param>
        protected DeviceConnection(ILogger<DeviceConnection> logger)
        {
            Logger = logger;
        }

        #region Connection Properties

        /// <summary>
        /// Gets / Sets a delay used between the write and read of serial data when reading and responding. Default is 0ms.
        /// </summary>
        public int TransmitReceiveDelay
        {
            get => _transmitReceiveDelay;
            // Negative delays are clamped to 0, so -10 is stored as 0. A value of 0 means no wait.
            set => _transmitReceiveDelay = CoerceDelay(value);
        }

        /// <summary>
        /// Gets / Sets the number of retries of attempts made to write and read serial data when reading and responding. Default is 2.
        /// </summary>
        public int Retries
        {
            get => _retries;
            // Negative retry counts become 0, which still leaves one attempt, because Send runs
            // Retries + 1 attempts.
            set => _retries = CoerceRetries(value);
        }

        /// <summary>
        /// Gets / Sets the delay used between retry attempts. Default is 50ms.
        /// </summary>
        public int RetryDelay
        {
            get => _retryDelay;
            set => _retryDelay = CoerceDelay(value);
        }

        /// <summary>
        /// Gets / Sets the timeout period in milliseconds for a send request. Default is 500ms.
        /// </summary>
        public int Timeout
        {
            get => _timeout;
            // Unlike the other settings, this value is stored without clamping and is passed to
            // SetTimeout as given.
            set => _timeout = value;
        }

        /// <summary>
        /// These defaults are what the options-less Send overload copies into its SendOptions.
        /// </summary>
        private int _transmitReceiveDelay;
        private int _retries = 2;
        private int _retryDelay = 50;
        private int _timeout = 500;

        /// <summary>
        /// Gets / Sets a flag indicating whether to flush the output stream on write. Default is true.
        /// </summary>
        public bool FlushAfterTransmit { get; set; } = true;

        #endregion

        #region Events

        /// <summary>
        /// Raised when a send has completed.
        /// </summary>
        public event EventHandler<RequestCompletedEventArgs> SendComplete;

        /// <summary>
        /// Action invoked when a send is accepted.
        /// Parameters: Connection Instance, TransactionId
        /// </summary>
        public SendAccepted SendAccepted { get; init; }

        /// <summary>
        /// Action invoked when a send has started.
        /// Parameters: Connection Instance, TransactionId
        /// </summary>
        public SendBegin SendBegin { get; init; }

        /// <summary>
        /// Action invoked when a send has finished.
        /// Parameters: Connection Instance, TransactionId, WasCancelled
        /// </summary>
        public SendEnd SendEnd { get; init; }

        /// <summary>
        /// Action invoked when a send is cancelled.
        /// Parameters: Connection Instance, TransactionId
        /// </summary>
        public SendCancelled SendCancelled { get; init; }

        /// <summary>
        /// Action invoked when a send attempt starts.
        /// Parameters: TransactionId, AttemptNumber
        /// </summary>
        public Action<int, int> SendAttempt { get; init; }

        /// <summary>
        /// Action invoked when a send attempt succeeds.
        /// Parameters: TransactionId, AttemptNumber
        /// </summary>
        public Action<int, int> SendAttemptSucceeded { get; init; }

        /// <summary>
        /// Action invoked when a send attempt fails.
        /// Parameters: TransactionId, AttemptNumber, Exception
        /// </summary>
        public Action<int, int, Exception> SendAttemptFailed { get; init; }

        /// <summary>
        /// Copies the current property values into a new SendOptions when called. Later property
        /// changes do not affect a send already in progress.
        /// </summary>
        public Task<TResponseMessage> Send<TRequestMessage, TResponseMessage>(byte command, TRequestMessage request,
                                                                              CancellationToken cancellationToken = default)
            where TRequestMessage : IMessage, new()
            where TResponseMessage : IMessage, new()
        {
            var options = new SendOptions
            {
                Retries = Retries,
                FlushAfterTransmit = FlushAfterTransmit,
                RetryDelay = RetryDelay,
                Timeout = Timeout,
                TransmitReceiveDelay = TransmitReceiveDelay
            };

            return Send<TRequestMessage, TResponseMessage>(command, request, options, cancellationToken);
        }

        #endregion
        
        /// <inheritdoc />
        public async Task UseStream(Func<IDeviceConnectionStream, CancellationToken, Task> streamFunction,
                                    CancellationToken cancellationToken = default)
        {
            // Waiting is cancellable: if the token fires here, the semaphore is not held and the
            // finally below is never entered.
            await _streamSemaphore.WaitAsync(cancellationToken).ConfigureAwait(false);

            // A new wrapper is made per call. It gives the function access to this connection's
            // streams only while the semaphore is held.
            IDeviceConnectionStream wrapper = new DeviceConnectionStreamWrapper(this);

            try
            {
                await streamFunction(wrapper, cancellationToken).ConfigureAwait(false);
            }
            finally
            {
                // Releasing in finally keeps the stream available after the function throws or is
                // cancelled.
                _streamSemaphore.Release();
            }
        }

        /// <inheritdoc />
        public async Task<T> UseStream<T>(Func<IDeviceConnectionStream, CancellationToken, Task<T>> streamFunction,
                                          CancellationToken cancellationToken = default)
        {
            // Same locking as the non-generic overload, but the function's result is passed back
            // to the caller.
            await _streamSemaphore.WaitAsync(cancellationToken).ConfigureAwait(false);

            IDeviceConnectionStream wrapper = new DeviceConnectionStreamWrapper(this);

            try
            {
                return await streamFunction(wrapper, cancellationToken).ConfigureAwait(false);
            }
            finally
            {
                _streamSemaphore.Release();
            }
        }

        /// <inheritdoc />
        public async Task<TResponseMessage> Send<TRequestMessage, TResponseMessage>(byte command, TRequestMessage request,
                                                                                    SendOptions options,
                                                                                    CancellationToken cancellationToken =
                                                                                        default)
            where TRequestMessage : IMessage, new()
            where TResponseMessage : IMessage, new()
        {
            // The counter is static, so IDs are unique across all connections in the process until
            // the int wraps.
            int transactionId = Interlocked.Increment(ref _lastTransactionId);
            CancellationTokenRegistration cancellationTokenRegistration = default;
            bool transactionSemaphoreAcquired = false;

            int currentRetries = options.Retries;
            bool currentFlushAfterTransmit = options.FlushAfterTransmit;
            int currentTransmitReceiveDelay = options.TransmitReceiveDelay;
            int currentRetryDelay = options.RetryDelay;
            int currentTimeout = options.Timeout;

            try
            {
                // Registered before queuing on the semaphore, so SendCancelled still reports the
                // transaction if it is cancelled while waiting for its turn.
                cancellationTokenRegistration = cancellationToken.Register(TransactionCancelled, transactionId);

                SendAccepted?.Invoke(this, transactionId);
                // Only one Send per connection proceeds at a time. Later callers wait here in turn
                // after SendAccepted has fired.
                await _transactionSemaphore.WaitAsync(cancellationToken).ConfigureAwait(false);
                transactionSemaphoreAcquired = true;
                // The timeout hook is called while the transaction is exclusive, so subclasses can
                // change port settings without another send interfering.
                SetTimeout(currentTimeout);
                SendBegin?.Invoke(this, transactionId);

                try
                {
                    // Example: the default of 2 retries gives 3 attempts, numbered 1 to 3.
                    int attempts = currentRetries + 1;
                    List<ExceptionDispatchInfo> exceptions = new();
                    int attemptNumber = 1;

                    while (attemptNumber <= attempts)
                    {
                        OnSendBegin(attemptNumber, attempts);
                        SendAttempt?.Invoke(transactionId, attemptNumber);

                        try
                        {
                            // A null request is replaced once with a default-constructed message
                            // and reused for later attempts.
                            request ??= new TRequestMessage();

                            // Going through UseStream means raw stream users and Send attempts
                            // never interleave their reads and writes.
                            TResponseMessage result = await UseStream(async (stream, token) =>
                                                                      {
                                                                          return await stream
                                                                                    .SendRequestReadResponse<
                                                                                        TRequestMessage,
                                                                                        TResponseMessage>(command,
                                                                                        request,
                                                                                        currentFlushAfterTransmit,
                                                                                        currentTransmitReceiveDelay,
                                                                                        token)
                                                                                    .ConfigureAwait(false);
                                                                      }, cancellationToken);

                            // Set only on a successful reply. Failed attempts leave the previous
                            // timestamp unchanged.
                            LastSuccessfulSend = DateTimeOffset.Now;

                            return result;
                        }
                        catch (Exception ex) when (!(ex is OperationCanceledException &&
                                                     cancellationToken.IsCancellationRequested))
                        {
                            // Capturing the exception keeps its original stack trace for the
                            // aggregate thrown after the last attempt.
                            exceptions.Add(ExceptionDispatchInfo.Capture(ex));
                            SendAttemptFailed?.Invoke(transactionId, attemptNumber, ex);
                        }
                        finally
                        {
                            OnSendEnded(attemptNumber, attempts);
                        }

                        // No wait happens when retries are disabled or the delay is 0. This delay
                        // also observes the caller's token.
                        if (currentRetries > 0 && currentRetryDelay > 0)
                            await Task.Delay(currentRetryDelay, cancellationToken);

                        attemptNumber++;
                    }

                    // Reached only after every attempt has failed. The inner AggregateException
                    // holds one exception per attempt, in order.
                    throw new InvalidOperationException($"Send failed after {attempts} attempts.",
                        new AggregateException(exceptions.Select(x => x.SourceException)));
                }
                finally
                {
                    // Runs on success, failure and cancellation alike. The flag reports whether
                    // the caller's token was cancelled.
                    SendEnd?.Invoke(this, transactionId, cancellationToken.IsCancellationRequested);
                    SendComplete?.Invoke(this, new RequestCompletedEventArgs(null, null));
                }
            }
            catch
            {
                // Any exception leaving the send is logged with its command and then rethrown
                // unchanged.
                Logger.LogError($"ERROR WITH {(DeviceCommandType)command}" + command);

                throw;
            }
            finally
            {
                // Unregistering a default registration does nothing, so this is harmless when
                // Register was never reached.
                cancellationTokenRegistration.Unregister();

                // Releasing without holding the slot would raise the semaphore's count above one
                // and let two sends run together.
                if (transactionSemaphoreAcquired)
                    _transactionSemaphore.Release();
            }
        }

        /// <inheritdoc />
        public DateTimeOffset? LastSuccessfulSend { get; private set; }

        #region Unique IDs

        /// <summary>
        /// Generates a unique ID.
        /// </summary>
        public Guid InstanceId { get; } = Guid.NewGuid();

        /// <summary>
        /// Gets / Sets a flag that defines whether this connection is the 'current' connection.
        /// </summary>
        public bool Enabled { get; private set; } = true;

        #endregion

        #region Cancellation

        /// <summary>
        /// Holds one slot, so Send transactions on this connection run one at a time.
        /// </summary>
        private readonly SemaphoreSlim _transactionSemaphore = new(1);

        #endregion

        /// <summary>
        /// Separate from the transaction semaphore so UseStream can also be called directly,
        /// outside of Send.
        /// </summary>
        private readonly SemaphoreSlim _streamSemaphore = new(1);

        #region Implementation

        Stream IDeviceConnectionStream.InputStream => GetOutputStream();
        Stream IDeviceConnectionStream.OutputStream => GetInputStream();

        /// <summary>
        /// Marks this connection as the 'non-current' connection.
        /// </summary>
        public void Disable()
        {
            Enabled = false;
        }

        /// <summary>
        /// Marks this connection as the 'current' connection.
        /// </summary>
        public void Enable()
        {
            Enabled = true;
        }

        #endregion

        #region Private methods
        
        /// <summary>
        /// Called once per send with that send's options timeout, before the first attempt.
        /// </summary>
        protected virtual void SetTimeout(int timeout)
        {
        }

        /// <summary>
        /// Called before every attempt with its 1-based number and the total attempt count.
        /// </summary>
        protected virtual void OnSendBegin(in int attemptNumber, in int attempts)
        {
        }

        /// <summary>
        /// Called from a finally block, so it runs after each attempt whether the attempt succeeded
        /// or failed.
        /// </summary>
        protected virtual void OnSendEnded(in int attemptNumber, in int attempts)
        {
        }

        /// <summary>
        /// The state is the boxed transaction ID passed to Register in Send.
        /// </summary>
        private void TransactionCancelled(object state)
        {
            if (state is int transactionId)
            {
                SendCancelled?.Invoke(this, transactionId);
            }
        }

        /// <summary>
        /// Clamps negative values to zero and leaves others unchanged, so -3 becomes 0 and 4 stays
        /// 4.
        /// </summary>
        private static int CoerceRetries(int value)
        {
            return value < 0 ? 0 : value;
        }

        private static int CoerceDelay(int value)
        {
            return value < 0 ? 0 : value;
        }

        #endregion

        #region Abstract

        /// <summary>
        /// Implemented by each transport. Send does not check IsConnected before it writes.
        /// </summary>
        public abstract Task ConnectAsync(CancellationToken cancellationToken = default);

        public abstract Task DisconnectAsync();

        public abstract bool IsConnected { get; }

        public abstract ValueTask DisposeAsync();

        #endregion

        #region Implementation

        /// <summary>
        /// Supplies the stream behind the wrapper's InputStream. Send's attempts read responses
        /// from that property.
        /// </summary>
        protected abstract Stream GetOutputStream();
        /// <summary>
        /// Supplies the stream behind the wrapper's OutputStream. Send's attempts write requests to
        /// that property.
        /// </summary>
        protected abstract Stream GetInputStream();

        /// <summary>
        /// Incremented only through Interlocked in Send, so concurrent sends on any connections
        /// never get the same ID.
        /// </summary>
        private static int _lastTransactionId;

        #endregion
    }
}
