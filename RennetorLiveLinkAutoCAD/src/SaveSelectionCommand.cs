/*
 * Commits the parameter selection held by a view model to the open drawing through an
 * ITransactionManager and reports the result as messages. The constructor records the drawing's
 * file name, and Execute saves nothing when the current file name differs from it. A save first
 * calls SaveSelectionToExternalModel with the append flag. It then passes a copy of the parameters
 * to CreateParameterSelection, and picks messages by the append flag and by whether any parameter
 * is selected. The Window given as the command parameter is closed whatever happens.
 */
namespace Rennetor.LiveLink.AutoCAD
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using Rennetor.LiveLink.AutoCAD.Interfaces;

    public class SaveSelectionCommand : ICommand
    {
        #region Fields

        private readonly ITransactionManager _TransactionManager;
        private readonly string _DwgFilename;
        private readonly IParameterRootViewModel _ViewModel;

        #endregion

        #region Constructors

        public SaveSelectionCommand(ITransactionManager transactionManager, IParameterRootViewModel viewModel)
        {
            // Only the transaction manager is checked here; the view model is first dereferenced
            // in Execute.
            if (transactionManager == null)
            {
                throw new ArgumentNullException("transactionManager");
            }

            this._TransactionManager = transactionManager;
            this._ViewModel = viewModel;
            // Read once at construction, so the comparison in Execute detects a switch to another
            // drawing after this command was created.
            this._DwgFilename = this._TransactionManager.GetFileName();
        }

        #endregion

        #region ICommand Members

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public event EventHandler CanExecuteChanged;

        public void Execute(object parameter)
        {
            // With no parameter collection nothing is saved or reported, but the window is still
            // closed.
            if (this._ViewModel.ObservableParameters != null)
            {
                if (!this._DwgFilename.Equals(this._TransactionManager.GetFileName()))
                {
                    this._TransactionManager.SendMessage("No selection saved\n");
                }
                else
                {
                    this._TransactionManager.SaveSelectionToExternalModel(this._ViewModel.AppendToDwgFile);
                    // The List constructor copies the items, so later edits to the observable
                    // collection do not change the list handed on.
                    List<ConstraintParameter> confirmedParams = new List<ConstraintParameter>(this._ViewModel.ObservableParameters);
                    this._TransactionManager.CreateParameterSelection(confirmedParams);
                    string file = this._TransactionManager.GetFileName();
                    // In the append branch the messages name the file and remind the user to save
                    // it; otherwise only a short created or cleared notice is sent.
                    if (this._ViewModel.AppendToDwgFile)
                    {
                        if (this._ViewModel.ObservableParameters.Any(x => x.IsSelectedForTransfer))
                        {
                            this._TransactionManager.SendMessage(string.Format(CultureInfo.CurrentCulture, "Parameter selection tag(s) appended to file {0} for transfer to RENNETOR Multiphysics\n", file));
                            this._TransactionManager.SendMessage(string.Format(CultureInfo.CurrentCulture, "To retain this selection in {0}, remember to save the file\n", file));
                        }
                        else
                        {
                            this._TransactionManager.SendMessage(string.Format(CultureInfo.CurrentCulture, "Parameter selection cleared from file {0}\n", file));
                            this._TransactionManager.SendMessage(string.Format(CultureInfo.CurrentCulture, "To permanently clear parameter selection tag(s) from {0} remember to save the file\n", file));
                        }
                    }
                    else
                    {
                        if (this._ViewModel.ObservableParameters.Any(x => x.IsSelectedForTransfer))
                        {
                            this._TransactionManager.SendMessage(string.Format(CultureInfo.CurrentCulture, "Parameter selection created for transfer to RENNETOR Multiphysics\n"));
                        }
                        else
                        {
                            this._TransactionManager.SendMessage(string.Format(CultureInfo.CurrentCulture, "Parameter selection cleared\n"));
                        }
                    }
                }
            }

            this.CloseWindow(parameter);
        }

        #endregion

        #region Window Cleanup

        private void CloseWindow(object parameter)
        {
            // A null or non-Window parameter is ignored, so the command also works without a
            // window binding.
            Window w = parameter as Window;
            if (w != null)
            {
                w.Close();
            }
        }

        #endregion
    }
}
