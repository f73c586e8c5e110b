/*
 * Shows the connect dialog modally, and when OK is clicked writes the entered server, port,
 * encryption flag and, if remembered, user and password into the settings, saves them and builds a
 * browser control for that server. The dialog receives this command in its constructor, and its OK
 * callback is assigned here before ShowDialog so it is in place while the dialog is open. The
 * command also exposes the localized label texts, the list of port settings, an available port and
 * port validation. Any exception raised while building or showing the dialog is written to the
 * trace output and not rethrown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using Rennetor.LiveLink.ApplicationsLaunching.Interfaces;
using Rennetor.LiveLink.ApplicationsLaunching.Views;
using RallaVik;

namespace Rennetor.LiveLink.ApplicationsLaunching.UICommands
{
	/// <summary>
	/// This command displays the ConnectDialog.
	/// </summary>
	/// <seealso cref="Rennetor.LiveLink.ApplicationsLaunching.Interfaces.ICommand" />
	/// <seealso cref="Rennetor.LiveLink.ApplicationsLaunching.Views.ConnectDialog" />
	public class ModelConnect : ICommand
	{
		/// <summary>
		/// Localized text of the Default port entry; only GetPortNumberSettings fills it, so
		/// DefaultPortString is null before that call.
		/// </summary>
		private string _defaultPortString;
		private string _manualPortString;

		public ModelConnect(IBuilder builder, IApplicationsLaunchingSettings settings)
		{
			Localization = builder.CreateLocalization();
			DialogService = builder.CreateDialogService();
			ApplicationsLaunchingSettings = settings;
		}

		public IApplicationsLaunchingSettings ApplicationsLaunchingSettings { get; set; }

		// Window that the connect dialog will appear over        
		public IWin32Window DialogOwner { get; set; }

		public ILocalization Localization { get; set; }

		public IDialogService DialogService { get; set; }

		public string DefaultPortString { get {
			return _defaultPortString;
		} }

		public string ManualPortString { get {
				return _manualPortString;
			}
			set { _manualPortString = value; } }

		public WpfWebBrowserUserControl BrowserControl { get; set; }

		public void Execute()
		{
			try
			{
				var modelConnectDlg = new ConnectDialog(this);
				// Runs when OK is clicked, while the dialog is still open, so the view's fields
				// can still be read.
				modelConnectDlg.OnOK = () =>
				{
					IModelConnectView view = modelConnectDlg;

					ApplicationsLaunchingSettings.Server = view.Server;
					ApplicationsLaunchingSettings.Port = view.PortNumber;
					ApplicationsLaunchingSettings.RememberPassword = view.RememberPassword;                    

					// Both stay empty unless a non-blank user name is entered, so a password typed
					// without a user name is dropped.
					String tempUserName = "";
					String tempPassword = "";
					if (!string.IsNullOrWhiteSpace(view.UserName))
					{
						tempUserName = view.UserName;

						if (!string.IsNullOrWhiteSpace(view.Password))
						{
							// A password equal to the stored one is passed through unchanged
							// because it is already the remembered value, and any other password
							// is encrypted: with stored "x", the field "x" gives "x", while the
							// field "y" gives the encrypted form of "y".
							if (view.Password != ApplicationsLaunchingSettings.Password)
							{
								tempPassword = new string(SecurityUtil.Encrypt(view.Password.ToCharArray()));
							}
							else
							{
								tempPassword = view.Password;
							}
						}
					}

					// Unchecking clears the stored credentials, but the browser control below
					// still receives the values from this session.
					if (view.RememberPassword)
					{
						ApplicationsLaunchingSettings.User = tempUserName;
						ApplicationsLaunchingSettings.Password = tempPassword;
					}
					else
					{
						ApplicationsLaunchingSettings.User = "";
						ApplicationsLaunchingSettings.Password = "";
					}

					ApplicationsLaunchingSettings.Encryption = view.Encryption;

					//save the ls settings
					ApplicationsLaunchingSettings.Save();

					//display the url
					BrowserControl = new WpfWebBrowserUserControl(view.Server, view.PortNumber, ApplicationsLaunchingSettings.Encryption,
													 tempUserName, tempPassword, ApplicationsLaunchingSettings.RememberPassword);
					BrowserControl.Localization = Localization;
					// A null owner is not copied, so in that case the dialog service keeps
					// whatever owner it already had.
					if (DialogOwner != null)
					{
						DialogService.DialogOwner = DialogOwner;
					}

					BrowserControl.DialogService = DialogService;

					//finally, close the dialog
					modelConnectDlg.Close();
				};

				// Without an owner the dialog is shown unparented.
				if (DialogOwner != null) // Console does not have an owner.
				{
					modelConnectDlg.ShowDialog(DialogOwner);
				}
				else
				{
					modelConnectDlg.ShowDialog();
				}

			}
			catch (Exception ex)
			{
				Trace.WriteLine(ex);
			}
		}

		public string TitleText
		{
			get
			{
				// Each label text falls back to an empty string when Localization is null.
				return Localization != null ? Localization.LocalizeAndCapitalize("Connect_to_server") : string.Empty;
			}
		}

		public string ServerText
		{
			get
			{
				return Localization != null ? Localization.LocalizeAndCapitalize("Server") : string.Empty;
			}
		}

		public string PortText
		{
			get
			{
				return Localization != null ? Localization.LocalizeAndCapitalize("Port") : string.Empty;
			}
		}

		public string UserText
		{
			get
			{
				return Localization != null ? Localization.LocalizeAndCapitalize("User") : string.Empty;
			}
		}

		public string PasswordText
		{
			get
			{
				return Localization != null ? Localization.LocalizeAndCapitalize("Password") : string.Empty;
			}
		}

		public string EncryptionText
		{
			get
			{
				return Localization != null ? Localization.LocalizeAndCapitalize("Encryption") : string.Empty;
			}
		}

		public bool RememberPassword
		{
			get { return ApplicationsLaunchingSettings.RememberPassword; }
		}

		public bool Encryption
		{
			get { return ApplicationsLaunchingSettings.Encryption; }
		}

		public IEnumerable<string> GetPortNumberSettings()
		{
			// Both fields are set before the array is built, so the returned items match
			// DefaultPortString and ManualPortString exactly.
			_defaultPortString = Localization.Localize("Default");
			ManualPortString = Localization.Localize("Manual");
			IEnumerable<string> settings = new[] { DefaultPortString, ManualPortString };

			return settings;
		}

		public int GetAvailablePort()
		{
			int port = ServerLaunchUtil.GetNextAvailablePortNumber(2036);
			return port;
		}

		public string GetPortNumberFormatErrorMessage(string portStr)
		{
			if (Localization != null)
			{
				int value;
				// Accepts 0 to 65535 inclusive: "8080" returns an empty string, while "70000" and
				// "abc" return the localized error. When Localization is null, every input, valid
				// or not, returns an empty string.
				if (!int.TryParse(portStr, out value) || value < 0 || value > 65535)
				{
					return Localization.LocalizeError("The_port_must_be_an_integer_between_0_and_65535");
				}
			}

			return string.Empty;
		}
	}
}
