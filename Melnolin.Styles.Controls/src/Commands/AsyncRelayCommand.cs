/*
 * An ICommand that runs an asynchronous delegate and is always enabled, with CanExecuteChanged
 * tied to CommandManager.RequerySuggested.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;

namespace Melnolin.Styles.Commands
{
    public class AsyncRelayCommand : ICommand
    {
        private readonly Func<object?, Task> _execute;

        /// <summary>
        /// The parameterless form wraps the delegate and drops the command parameter.
        /// </summary>
        public AsyncRelayCommand(Func<Task> execute) : this(_ => execute())
        {
        }

        public AsyncRelayCommand(Func<object?, Task> execute)
        {
            _execute = execute;
        }

        /// <summary>
        /// Runs the work on a thread-pool thread, so work that blocks does not freeze the UI thread.
        /// </summary>
        public bool ExecuteOnThreadPool { get; set; }

        public event EventHandler? CanExecuteChanged
        {
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }

        public bool CanExecute(object? parameter) => true;

        /// <summary>
        /// Execute returns at the first await, before the work ends, and nothing here awaits the
        /// task it left.
        /// </summary>
        public async void Execute(object? parameter)
        {
            // Task.Run moves even the delegate's synchronous part, before its first await, off the
            // caller's thread.
            if (ExecuteOnThreadPool)
                await Task.Run(() => _execute(parameter));
            else
                await _execute(parameter);
        }
    }
}
