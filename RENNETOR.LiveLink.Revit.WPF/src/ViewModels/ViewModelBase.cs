using System;
using System.Windows.Input;

namespace RENNETOR.LiveLink.Revit.WPF.ViewModels
{
    /// <summary>
    /// Base of the dialog view-models: the Ok, Cancel and Help buttons, their texts and actions, and
    /// the shared can-execute state that the derived commands ask through GetCanExecute.
    /// </summary>
    public class ViewModelBase
    {
        protected bool canExecute = true;
        private ICommand okCommand;
        private ICommand cancelCommand;
        private ICommand helpCommand;

        public string OkButtonText { get; set; } = "Ok";
        public string CancelButtonText { get; set; } = "Cancel";
        public string HelpButtonText { get; set; } = "Help";

        public Action OnOk { get; set; }
        public Action OnCancel { get; set; }
        public Action OnHelp { get; set; }
        public Action<Configuration> OnPreviewConfiguration { get; set; }

        public ICommand OkCommand => okCommand ?? (okCommand = new CommandHandler(() => OnOk?.Invoke(), canExecute, GetCanExecute));
        public ICommand CancelCommand => cancelCommand ?? (cancelCommand = new CommandHandler(() => OnCancel?.Invoke(), true, null));
        public ICommand HelpCommand => helpCommand ?? (helpCommand = new CommandHandler(() => OnHelp?.Invoke(), true, null));

        public bool GetCanExecute()
        {
            return canExecute;
        }

        public void RaiseCanExecuteChanged()
        {
            (okCommand as CommandHandler)?.RaiseCanExecuteChanged();
        }
    }
}
