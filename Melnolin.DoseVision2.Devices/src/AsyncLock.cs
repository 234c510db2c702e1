using System;
using System.Threading;
using System.Threading.Tasks;

namespace Melnolin.DoseVision2.Devices
{
    /// <summary>
    /// An async compatible lock.
    /// </summary>
    public sealed class AsyncLock
    {
        /// <summary>
        /// The minimum initial count of the semaphore.
        /// </summary>
        private const int MINIMUM_INITIAL_COUNT = 1;

        /// <summary>
        /// The semaphore count caps how many callers hold the lock at once; the default of 1 makes
        /// it mutual exclusion.
        /// </summary>
        private readonly SemaphoreSlim _semaphoreSlim;
        /// <summary>
        /// The depth is tracked per async flow, so nested calls in the same flow are told apart
        /// from calls in other flows.
        /// </summary>
        private readonly AsyncLocal<int> _taskDepth = new();

        public AsyncLock(int initialCount = MINIMUM_INITIAL_COUNT)
        {
            if (initialCount < MINIMUM_INITIAL_COUNT)
            {
                throw new InvalidOperationException($"Initial count must be greater than or equal to {MINIMUM_INITIAL_COUNT}.");
            }

            _semaphoreSlim = new SemaphoreSlim(initialCount);
        }

        public void Release()
        {
            // Nested callers never took the semaphore, so they must not release it.
            if (_taskDepth.Value is not 0)
            {
                return;
            }

            _semaphoreSlim.Release();
        }

        public async Task WaitAsync()
        {
            if (_taskDepth.Value is 0)
            {
                await _semaphoreSlim.WaitAsync();
            }
            else
            {
                // Only reached when the depth is already non-zero; ExecuteTaskExclusivelyAsync
                // raises it from zero.
                _taskDepth.Value++;
            }
        }

        /// <summary>
        /// Ensures that this task gets an exclusive lock on performing the specified action
        /// by ensuring that this task can not run in parallel with another task that is
        /// accessing the Communications method.
        /// </summary>
        /// <typeparam name="T">The result type.</typeparam>
        /// <param name="action">The action to execute inside a lock.</param>
        /// <returns>Returns a task containing the result of the action.</returns>
        public async Task<T> ExecuteTaskExclusivelyAsync<T>(Func<Task<T>> action)
        {
            try
            {
                await WaitAsync();
                _taskDepth.Value++;

                // The action is awaited inside the try so the lock is released even when it
                // throws.
                return await action.Invoke();
            }
            finally
            {
                _taskDepth.Value--;
                Release();
            }
        }

        public Task ExecuteTaskExclusivelyAsync(Func<Task> action)
        {
            // Wraps the action to return a dummy result so both overloads share one locking path.
            return ExecuteTaskExclusivelyAsync(async () =>
            {
                await action.Invoke();
                return true;
            });
        }
    }
}
