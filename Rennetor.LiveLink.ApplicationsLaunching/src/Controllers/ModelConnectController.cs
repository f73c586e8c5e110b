/*
 * Fills an IModelConnectView from a ModelConnect command and its stored settings, and switches the
 * port field between the default 2036 and manual entry. The constructor rejects a null view or
 * command and then binds at once, so the view is populated before anyone shows it. After binding,
 * the view calls back into PortSelectionChanged whenever the port option changes.
 */
using System;
using Rennetor.LiveLink.ApplicationsLaunching.Interfaces;
using Rennetor.LiveLink.ApplicationsLaunching.UICommands;

namespace Rennetor.LiveLink.ApplicationsLaunching.Controllers
{
    public class ModelConnectController
    {
        private readonly ICommand _command;
        private readonly IModelConnectView _view;

        public ModelConnectController(IModelConnectView connectView, ICommand command)
        {
            if (connectView == null)
            {
                throw new ArgumentNullException("connectView");
            }

            if (command == null)
            {
                throw new ArgumentNullException("command");
            }

            this._view = connectView;
            this._command = command;

            Bind();
        }
        private void Bind()
        {
            var modelConnect = _command as ModelConnect;

            _view.TitleLabel = modelConnect.TitleText;
            // Single-field labels get a trailing colon, while the group captions use the bare
            // text, for example "Server:" against "Server".
            _view.ServerLabel = modelConnect.ServerText + ":";
            _view.ServerGroupLabel = modelConnect.ServerText;
            _view.PortLabel = modelConnect.PortText + ":";
            _view.UsernameLabel = modelConnect.UserText + ":";
            _view.UserGroupLabel = modelConnect.UserText;
            _view.PasswordLabel = modelConnect.PasswordText + ":";
            _view.EncryptionLabel = modelConnect.EncryptionText;
            _view.Encryption = modelConnect.ApplicationsLaunchingSettings.Encryption;
            _view.RememberPassword = modelConnect.ApplicationsLaunchingSettings.RememberPassword;
            // The user name and password are copied into the view only when RememberPassword is
            // set. The password comes back decrypted through the settings wrapper.
            if (modelConnect.RememberPassword)
            {
                _view.UserName = modelConnect.ApplicationsLaunchingSettings.User;
                _view.Password = modelConnect.ApplicationsLaunchingSettings.Password;
            }
            _view.PortNumberSettings = modelConnect.GetPortNumberSettings();
            if (!String.IsNullOrWhiteSpace(modelConnect.ApplicationsLaunchingSettings.Server))
            {
                _view.Server = modelConnect.ApplicationsLaunchingSettings.Server;
            }

            // Hands the view its callbacks: one for port option changes, and one for the message
            // shown when the port number has a bad format.
            _view.OnPortSelectionChanged = PortSelectionChanged;
            _view.GetPortNumberFormatErrorMessage = modelConnect.GetPortNumberFormatErrorMessage;

            // An empty stored port, or "2036", selects the default option. Any other value selects
            // manual entry and shows that number; for example, a stored "8080" gives manual with
            // 8080 in the field.
            if (string.IsNullOrWhiteSpace(modelConnect.ApplicationsLaunchingSettings.Port) || modelConnect.ApplicationsLaunchingSettings.Port == "2036")
            {
                _view.PortNumber = "2036";
                _view.PortSetting = modelConnect.DefaultPortString;
            }
            else
            {
                _view.PortSetting = modelConnect.ManualPortString;
                _view.PortNumber = modelConnect.ApplicationsLaunchingSettings.Port;
            }
        }

        /// <summary>
        /// The default option locks the field and resets it to 2036. The manual option unlocks it
        /// and keeps the current number. Any other string changes nothing.
        /// </summary>
        public void PortSelectionChanged(String portSettings)
        {
            var modelConnect = _command as ModelConnect;
            if (portSettings == modelConnect.DefaultPortString)
            {
                _view.PortNumberEnabled = false;
                _view.PortNumber = "2036";
                return;
            }

            if (portSettings == modelConnect.ManualPortString)
            {
                _view.PortNumberEnabled = true;
            }
        }
    }
}
