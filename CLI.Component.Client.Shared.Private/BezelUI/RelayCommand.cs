/*
 * Wraps an action delegate and an optional predicate as a WPF ICommand. Execute and CanExecute
 * accept null or a value of type T and throw on any other type. CanExecuteChanged forwards
 * handlers to CommandManager.RequerySuggested, so WPF re-queries CanExecute whenever that event
 * fires. The non-generic subclass fixes T to object for untyped parameters.
 */
using System;
using System.Windows.Input;

namespace VELVIVEX.CLI.Component.Client.Shared.Private
{
    public class RelayCommand<T> : ICommand
    {
        private readonly Action<T> ExecuteAction_;
        private readonly Predicate<T> CanExecute_;

        /// <summary>
        /// Predicate used when no canExecute is given; it accepts every parameter, so the command
        /// is always enabled.
        /// </summary>
        protected static readonly Predicate<T> DefaultCanExecute_ = o => true;

        public RelayCommand(Action<T> action) : this(action, DefaultCanExecute_)
        {
        }

        public RelayCommand(Action<T> action, Predicate<T> canExecute)
        {
            if (action == null)
            {
                throw new ArgumentNullException("action");
            }
            ExecuteAction_ = action;
            CanExecute_ = canExecute;
        }

        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            // A null parameter is passed on as default(T). For example, RelayCommand<int> given
            // null calls the predicate with 0.
            if (parameter is T || parameter == null)
            {
                return CanExecute_(parameter == null ? default(T) : (T) parameter);
            }
            throw new InvalidOperationException(string.Format("CanExecute parameter must be of type {0}", typeof(T)));
        }

        public void Execute(object parameter)
        {
            if (parameter is T || parameter == null)
            {
                ExecuteAction_(parameter == null ? default(T) : (T) parameter);
            }
            else
            {
                throw new InvalidOperationException(string.Format("Command Parameter must be of type {0}", typeof(T)));
            }
        }
    } // end class RelayCommand<T>

    /// <summary>
    /// With T as object, any parameter passes the type check, so neither method throws the
    /// InvalidOperationException.
    /// </summary>
    public class RelayCommand : RelayCommand<object>
    {
        public RelayCommand(Action<object> action) : base(action, DefaultCanExecute_)
        {
        }

        public RelayCommand(Action<object> action, Predicate<object> canExecute)
                       : base(action, canExecute)
        {
        }
    } // end class RelayCommand
} // end namespace VELVIVEX.CLI.Component.Client.Shared.Private
