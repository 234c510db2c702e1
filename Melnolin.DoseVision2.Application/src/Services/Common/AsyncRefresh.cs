/*
 * Runs an async callback in the background so that each new refresh call cancels the one before
 * it. Refresh stores the parameter, cancels the previous run's token and its returned task, starts
 * the callback on the thread pool with a token linked to the caller's, and returns a task that
 * completes when that run does. The parameterless overload reruns with the last stored parameter.
 * The non-generic wrapper adapts a callback that takes only a token.
 */
namespace Melnolin.DoseVision2.Application.Services.Common;

public sealed class AsyncRefresh<TParameter> : IDisposable
{
    private readonly object _syncLock = new();
    private readonly Func<TParameter, CancellationToken, Task> _callback;

    private CancellationTokenSource? _refreshCancellationTokenSource;
    private TaskCompletionSource? _refreshTaskCompletionSource;
    private TParameter _parameter = default!;

    public AsyncRefresh(Func<TParameter, CancellationToken, Task> callback)
    {
        _callback = callback;
    }

    /// <summary>
    /// The inner Refresh takes the same lock again, which Monitor allows on one thread; holding it
    /// here keeps _parameter from changing between read and reuse.
    /// </summary>
    public Task Refresh(CancellationToken cancellationToken = default)
    {
        lock (_syncLock)
        {
            return Refresh(_parameter, cancellationToken);
        }
    }

    public Task Refresh(TParameter parameter, CancellationToken cancellationToken = default)
    {
        lock (_syncLock)
        {
            _parameter = parameter;
            // Cancelling signals the previous callback through its token; its returned task is
            // then cancelled at once, even if that callback is still running.
            _refreshCancellationTokenSource?.Cancel();
            var previousCancellationTokenSource = _refreshCancellationTokenSource;
            var previousToken = previousCancellationTokenSource?.Token ?? CancellationToken.None;
            _refreshTaskCompletionSource?.TrySetCanceled(previousToken);
            _refreshCancellationTokenSource = CancellationTokenSource.CreateLinkedTokenSource(cancellationToken);
            _refreshTaskCompletionSource = new TaskCompletionSource();
            // We do not await this task, as we want this method call to return to the caller immediately.
            // The task we return is the refresh task completion which will be cancelled once a new refresh is called after this call.
            var refreshTcs = _refreshTaskCompletionSource;
            var refreshToken = _refreshCancellationTokenSource.Token;
            // Local copies are captured so a later Refresh that replaces the fields does not
            // affect this run; CancellationToken.None makes sure the run is always scheduled.
            _ = Task.Run(() => RunCallback(parameter, refreshTcs, refreshToken).ConfigureAwait(false), CancellationToken.None).ConfigureAwait(false);
            // The old source is disposed only after it has been cancelled and replaced by the new
            // linked source.
            previousCancellationTokenSource?.Dispose();
            return _refreshTaskCompletionSource.Task;
        }
    }

    private async Task RunCallback(TParameter parameter, TaskCompletionSource taskCompletionSource, CancellationToken cancellationToken = default)
    {
        try
        {
            await _callback.Invoke(parameter, cancellationToken);
            taskCompletionSource.TrySetResult();
        }
        catch (TaskCanceledException)
        {
            // If a newer Refresh already cancelled this task, the TrySet calls here do nothing.
            taskCompletionSource.TrySetCanceled(cancellationToken);
        }
        catch (Exception ex)
        {
            taskCompletionSource.TrySetException(ex);
            throw;
        }
    }

    public void Dispose()
    {
        _refreshCancellationTokenSource?.Dispose();
    }
}

public sealed class AsyncRefresh : IDisposable
{
    private readonly AsyncRefresh<object> _refreshCallback;

    public AsyncRefresh(Func<CancellationToken, Task> callback)
    {
        _refreshCallback = new(callback: (_, cancellationToken) => callback.Invoke(cancellationToken));
    }

    /// <summary>
    /// The null parameter is never read, since the wrapping lambda discards it.
    /// </summary>
    public Task Refresh(CancellationToken cancellationToken = default) => _refreshCallback.Refresh(parameter: null!, cancellationToken);

    public void Dispose()
    {
        _refreshCallback?.Dispose();
    }
}
