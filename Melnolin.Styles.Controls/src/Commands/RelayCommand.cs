/*
 * Wraps a synchronous action as an ICommand, optionally gated by a parameterless predicate.
 */
using System;
using System.Windows.Input;

namespace Melnolin.Styles.Commands
{
    /// <summary>
    /// CanExecute is requeried through CommandManager.RequerySuggested, so callers never raise
    /// CanExecuteChanged themselves.
    /// </summary>
    public class RelayCommand : ICommand
    {
        private readonly Action<object?> _execute;
        private readonly Func<bool>? _canExecute;

        /// <summary>
        /// Only this constructor sets _canExecute, after chaining to the other constructor, which
        /// sets _execute; the command parameter is dropped.
        /// </summary>
        public RelayCommand(Action execute, Func<bool> canExecute) : this(_ => execute())
        {
            _canExecute = canExecute;
        }

        public RelayCommand(Action<object?> execute)
        {
            _execute = execute;
        }

        public event EventHandler? CanExecuteChanged
        {
            add => CommandManager.RequerySuggested += value;
            remove => CommandManager.RequerySuggested -= value;
        }

        /// <summary>
        /// Without a predicate the command is always enabled, and the parameter never reaches the
        /// predicate.
        /// </summary>
        public bool CanExecute(object? parameter) => _canExecute?.Invoke() ?? true;

        public void Execute(object? parameter) => _execute(parameter);
    }
}
