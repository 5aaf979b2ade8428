using System;
using System.Diagnostics;
using System.Windows.Input;

namespace Lanvivio.Client.ClientCommon.Common.Infrastructure
{
    /// <summary>
    /// Command whose parameter is cast to T before reaching the delegates. A parameter that is not
    /// a T throws InvalidCastException, and a null parameter throws when T is a non-nullable value
    /// type.
    /// </summary>
    public class RelayCommand<T> : ICommand
    {
        /// <summary>
        ///     Function deciding whether the command can execute.
        /// </summary>
        private readonly Predicate<T> _canExecute;

        /// <summary>
        ///     Function to invoke when the command executes.
        /// </summary>
        private readonly Action<T> _execute;

        /// <summary>
        ///     Allows you to create a command for the target object.
        /// </summary>
        /// <param name="execute">The function to invoke when the command executes.</param>
        public RelayCommand(Action<T> execute)
            : this(execute, null)
        {
        }

        /// <summary>
        ///     Allows you to create a command for the target object.
        /// </summary>
        /// <param name="execute">The function to invoke when the command executes.</param>
        /// <param name="canExecute">The function to invoke when the system needs to know if this command can execute.</param>
        public RelayCommand(Action<T> execute, Predicate<T> canExecute)
        {
            // execute is required; canExecute may be null, which means the command is always
            // executable.
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }

            _execute = execute;
            _canExecute = canExecute;
        }

        /// <summary>
        ///     Event raised when something about the ability to execute this command changes.
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add
            {
                // Without a predicate CanExecute never changes, so handlers are not attached to
                // RequerySuggested at all. With one, WPF re-evaluates CanExecute whenever the
                // CommandManager suggests a requery.
                if (_canExecute != null)
                {
                    CommandManager.RequerySuggested += value;
                }
            }
            remove
            {
                if (_canExecute != null)
                {
                    CommandManager.RequerySuggested -= value;
                }
            }
        }

        /// <summary>
        ///     Checks to see if this command can execute in its current state.
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns>
        ///     True if the command can execute, false if it can not.
        /// </returns>
        [DebuggerStepThrough]
        public bool CanExecute(object parameter)
        {
            // A null predicate means the command is always enabled.
            return _canExecute == null || _canExecute((T) parameter);
        }

        /// <summary>
        ///     Executes this command with the given parameter.
        /// </summary>
        /// <param name="parameter">Parameter to execute this command with.</param>
        public void Execute(object parameter)
        {
            // The predicate is not consulted here; this relies on the caller having checked
            // CanExecute first.
            _execute((T) parameter);
        }
    }

    /// <summary>
    ///     A command for wpf - <a href="http://www.simple-talk.com/dotnet/.net-framework/the-model-view-viewmodel-mvvm-design-pattern/">MVVM</a>
    /// </summary>
    public class RelayCommand : ICommand
    {
        /// <summary>
        ///     Checking if can execute command
        /// </summary>
        private readonly Func<bool> _canExecute;

        /// <summary>
        ///     Executing the command
        /// </summary>
        private readonly Action _execute;

        /// <summary>
        ///     Constructor accepting the action to execute
        /// </summary>
        /// <param name="execute">
        ///     The action to be execute if command gets
        ///     executed
        /// </param>
        public RelayCommand(Action execute)
            : this(execute, null)
        {
        }

        /// <summary>
        ///     Constructor which accept two delegates as parameter
        /// </summary>
        /// <param name="execute">The action to be execute if command gets executed</param>
        /// <param name="canExecute">
        ///     The function which will be invoked to check
        ///     whether the the command can be executed or not
        /// </param>
        public RelayCommand(Action execute, Func<bool> canExecute)
        {
            // execute is required; a null canExecute means the command is always executable.
            if (execute == null)
            {
                throw new ArgumentNullException("execute");
            }

            _execute = execute;
            _canExecute = canExecute;
        }

        /// <summary>
        ///     Subscribing and unsubscribing the event
        /// </summary>
        public event EventHandler CanExecuteChanged
        {
            add
            {
                // Handlers are only forwarded to RequerySuggested when there is a predicate that
                // could change its answer.
                if (_canExecute != null)
                {
                    CommandManager.RequerySuggested += value;
                }
            }
            remove
            {
                if (_canExecute != null)
                {
                    CommandManager.RequerySuggested -= value;
                }
            }
        }

        /// <summary>
        ///     Check if the command can be executed or not
        /// </summary>
        /// <param name="parameter">Unused parameter</param>
        /// <returns>
        ///     A bool value indicating whether command can be executed or not
        /// </returns>
        [DebuggerStepThrough]
        public bool CanExecute(object parameter)
        {
            // The parameter is ignored by both delegates.
            return _canExecute == null || _canExecute();
        }

        /// <summary>
        ///     Script for the intended action
        /// </summary>
        /// <param name="parameter">Unused parameter</param>
        public void Execute(object parameter)
        {
            _execute();
        }
    }
}
