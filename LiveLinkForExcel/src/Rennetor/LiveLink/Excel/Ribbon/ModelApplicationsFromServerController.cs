/*
 * Copies the display texts, the list of available models, the selection mode and the OK action
 * from a command onto the applications view. The constructor rejects null arguments and binds
 * immediately, so the view is ready as soon as the controller is created.
 */
namespace Rennetor.LiveLink.Excel.Ribbon
{
    using ExcelAddIn1.Interfaces;

    using Rennetor.LiveLink.Excel.Core.Interfaces;

    /// <summary>
    /// Controller class for setting up a ModelApplicationsFromServer window form.
    /// </summary>
    internal class ModelApplicationsFromServerController
    {
        private readonly IModelApplicationsOnServerView _applicationsFromServerView;

        private readonly ICommand _command;

        public ModelApplicationsFromServerController(IModelApplicationsOnServerView applicationsFromServerView, ICommand command)
        {
            if (applicationsFromServerView == null)
            {
                throw new System.ArgumentNullException("applicationsFromServerView");
            }

            if (command == null)
            {
                throw new System.ArgumentNullException("command");
            }

            _command = command;
            _applicationsFromServerView = applicationsFromServerView;
            Bind();
        }

        /// <summary>
        /// Public, so it can be called again to refresh the view from the command's current values.
        /// Each call replaces the whole list of models.
        /// </summary>
        public void Bind()
        {
            // Expects the command to be a ModelApplicationFromServerBase; every value below is
            // read from it.
            var c = _command as ModelApplicationFromServerBase;

            this._applicationsFromServerView.TitleLabel = c.TitleLabel;

            this._applicationsFromServerView.OkText = c.OkText;

            this._applicationsFromServerView.CancelText = c.CancelText;

            this._applicationsFromServerView.ModelListLabel = c.ModelListLabel;

            this._applicationsFromServerView.AvailableModels = c.AvailableModels;

            this._applicationsFromServerView.IsMultiSelect = c.IsMultiSelect;

            // The view's OK button then calls the command's own OnOk directly, without passing
            // through this controller.
            this._applicationsFromServerView.OnOK = c.OnOk;
        }
    }
}
