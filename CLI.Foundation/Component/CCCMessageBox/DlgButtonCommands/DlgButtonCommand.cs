/*
 * Wraps a delegate and an optional predicate as a WPF ICommand whose parameter is checked against
 * T. CanExecuteChanged is forwarded to CommandManager.RequerySuggested, so WPF re-queries
 * CanExecute on its own triggers rather than the command raising the event. The non-generic
 * subclass fixes T to object, which lets any parameter through.
 */
using System;
using System.Windows.Input;

namespace VELVIVEX.CLI.Component.CCCMessageBox.DlgButtonCommands
{
    public class DlgButtonCommand<T>: ICommand
    {
        public DlgButtonCommand(Action<T> action) : this(action, DefaultCanExecute_)
        {
        }

        public DlgButtonCommand(Action<T> action, Predicate<T> canExecute)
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
            // null passes the type check and is passed on cast to T.
            if (parameter is T || parameter == null)
            {
                bool retVal = CanExecute_((T)parameter);

                return retVal;
            }
            throw new InvalidOperationException(string.Format("CanExecute parameter must be of type {0}", typeof(T)));
        }

        public void Execute(object parameter)
        {
            if (parameter is T || parameter == null)
            {
                ExecuteAction_((T)parameter);
                return;
            }
            throw new InvalidOperationException(string.Format("Command Parameter must be of type {0}", typeof(T)));
        }

        readonly Action<T> ExecuteAction_;
        readonly Predicate<T> CanExecute_;
        /// <summary>
        /// Always returns true, so a command built without a predicate is always enabled.
        /// </summary>
        protected static readonly Predicate<T> DefaultCanExecute_ = o => true;
    }

    public class DlgButtonCommand : DlgButtonCommand<Object>
    {
        public DlgButtonCommand(Action<object> action) : base(action, DefaultCanExecute_)
        {
        }

        public DlgButtonCommand(Action<object> action, Predicate<object> canExecute) : base(action, canExecute)
        {
        }
    }
}
