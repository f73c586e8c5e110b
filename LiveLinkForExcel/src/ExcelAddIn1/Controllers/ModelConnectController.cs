/*
 * Fills a connection view from a command and keeps the view's port controls consistent with the
 * chosen port setting. The constructor rejects null arguments, stores both and binds at once, so
 * the view is populated as soon as the controller exists. Bind copies captions, saved credentials,
 * host and port from the command and wires delegates back into the view. PortSelectionChanged then
 * runs each time the view reports a new port setting. Both methods expect the command to be a
 * ModelConnect.
 */
using System;

using Rennetor.LiveLink.Excel.Core;
using Rennetor.LiveLink.Excel.Core.Interfaces;
using Rennetor.LiveLink.Excel.Ribbon;

namespace ExcelAddIn1.Controllers
{
    public class ModelConnectController
    {
        private readonly ICommand _command;

        private readonly IModelConnectView _view;

        public ModelConnectController(IModelConnectView connectView, ICommand command)
        {
            if (connectView == null)
            {
                throw new System.ArgumentNullException("connectView");
            }

            if (command == null)
            {
                throw new System.ArgumentNullException("command");
            }

            _view = connectView;
            _command = command;

            // Binding here means no caller has to remember a separate initialisation call.
            this.Bind();
        }

        private void Bind()
        {
            var connect = _command as ModelConnect;

            this._view.TitleLabel = connect.TitleText;

            this._view.ServerLabel = connect.ServerText + ":";

            this._view.ServerGroupLabel = connect.ServerText;

            this._view.PortLabel = connect.PortText + ":";

            this._view.UsernameLabel = connect.UserText + ":";

            this._view.UserGroupLabel = connect.UserText;

            this._view.PasswordLabel = connect.PasswordText + ":";

            // Saved credentials are copied only when the command says to remember them; otherwise
            // the user name and password boxes keep their current text.
            if (connect.RememberPassword)
            {
                this._view.UserName = connect.Username;
                this._view.Password = connect.Password;
            }

            this._view.PortNumberSettings = connect.GetPortNumberSettings();

            // A blank host name leaves the view's existing server text in place, for example the
            // dialog's designer default "localhost".
            if (!string.IsNullOrWhiteSpace(connect.HostName))
            {
                this._view.Server = connect.HostName;
            }

            // This delegate must be wired before the port setting is assigned below, because
            // assigning PortSetting raises the view's selection event, which calls back into
            // PortSelectionChanged.
            this._view.OnPortSelectionChanged = this.PortSelectionChanged;
            this._view.GetPortNumberFormatErrorMessage = connect.GetPortNumberFormatErrorMessage;
            // The view's remember box is always ticked here, whatever the command's
            // RememberPassword value is.
            this._view.RememberPassword = true;

            // Example: an empty, blank or "2036" port gives the default setting with 2036 shown. A
            // port of "8080" selects the manual setting, which enables the box, and then writes
            // 8080 into it.
            if (string.IsNullOrWhiteSpace(connect.PortNumber) || connect.PortNumber == "2036")
            {
                this._view.PortNumber = "2036";
                this._view.PortSetting = connect.DefaultPortString;
            }
            else
            {
                this._view.PortSetting = connect.ManualPortString;
                this._view.PortNumber = connect.PortNumber;
            }
        }

        /// <summary>
        /// Event handler for when the Manual/Default value is changed in the port number combobox, enables or disables the port number field accordingly
        /// </summary>
        /// <param name="portSettings">The selected port setting</param>
        public void PortSelectionChanged(string portSettings)
        {
            var connect = _command as ModelConnect;

            // Any setting other than the default or manual string leaves the enabled state and the
            // port number unchanged.
            if (portSettings == connect.DefaultPortString)
            {
                this._view.PortNumberEnabled = false;
                this._view.PortNumber = "2036";
            }
            else if (portSettings == connect.ManualPortString)
            {
                this._view.PortNumberEnabled = true;
            }
        }


    }
}
