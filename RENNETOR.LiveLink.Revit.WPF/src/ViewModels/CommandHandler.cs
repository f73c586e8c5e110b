using System;
using System.Windows.Input;

namespace RENNETOR.LiveLink.Revit.WPF.ViewModels
{
    /// <summary>
    /// A command that runs an action, with or without the command parameter. It can execute while
    /// the can-execute function says so, or, without one, as it was created.
    /// </summary>
    public class CommandHandler : ICommand
    {
        private readonly Action<object> action;
        private readonly bool canExecute;
        private readonly Func<bool> getCanExecute;

        public CommandHandler(Action action, bool canExecute, Func<bool> getCanExecute)
            : this(parameter => action(), canExecute, getCanExecute)
        {
        }

        public CommandHandler(Action<object> action, bool canExecute, Func<bool> getCanExecute)
        {
            this.action = action;
            this.canExecute = canExecute;
            this.getCanExecute = getCanExecute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter)
        {
            return getCanExecute != null ? getCanExecute() : canExecute;
        }

        public void Execute(object parameter)
        {
            action(parameter);
        }

        public void RaiseCanExecuteChanged()
        {
            CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
