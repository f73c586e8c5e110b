/*
 * Runs the connect dialog, which gathers host, port, encryption, user and password, then opens a
 * bridge session and brings up the rest of the client. On OK, the password is hashed unless it is
 * the stored default hash. Connect then builds a WebSocketBridgeCommandManager, installs it on the
 * MainWindow and calls NewClient. It runs the apply operations in order, each answering OK,
 * SERVER_BUSY or CLOSEDIALOG. A server reporting the service client type either goes to a server
 * browser window or gets an application launched through a second NewClient and a re-init. After
 * success, credentials go to the FileUserManager and the host to a known-hosts file. Any failure
 * puts a NullBridgeCommandManager back on the MainWindow and disposes the new manager.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.ServiceModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Communication;
using IxteTia.Bridge;
using IxteTia.Controls;
using Rennetor.Command;
using Rennetor.NData;
using RallaVik;
using Rennetor.Communication;
using Rennetor.Communication.Util;
using global::Util;
using MineLia;

namespace IxteTia
{

	public partial class ConnectWindow : Window
	{

		/// <summary>
		/// Filled in the constructor from saved credentials; DefaultPasswordHash is the stored hash
		/// shown in the password box, so handleOkClick can tell an untouched stored password from a
		/// typed one.
		/// </summary>
		private string DefaultUser;
		/// <summary>
		/// Port defaults, replaced by saved preferences when present; UpdatePortState writes one of
		/// these into Port while the port type is Default.
		/// </summary>
		private string DefaultUnencryptedPort = "2036";
		private string DefaultEncryptedPort = "2037";
		private string DefaultPasswordHash;

		/// <summary>
		/// Holds one host per line; AddKnownHost appends to it and IsKnownHost looks for an exact
		/// line match.
		/// </summary>
		private static string KnownHostsFile = Path.Combine(SystemUtil.getSettingsDirName(), "knownhosts.prefs");

		FileUserManager UserManager = new FileUserManager();

		/// <summary>
		/// Run in array order by Connect once NewClient succeeds; CancelClick sets this to null,
		/// which makes any later Connect throw.
		/// </summary>
		public IConnectWindowApplyOperation[] ApplyOperations { private get; set; }
		/// <summary>
		/// Stays true after a successful connect; only SERVER_BUSY results and exceptions in
		/// handleOkClick set it back to false.
		/// </summary>
		bool isApplying = false;
		public MainWindow MainWindow { get; set; }
		public bool ExitOnCancel { get; set; }


		public delegate void AfterServerBusyHookDelegate();
		/// <summary>
		/// Called by the server-busy delegate in ConnectApplyOperation after the manager is
		/// disposed; handleOkClick sets it to a retry of the same Connect call in
		/// application-client mode.
		/// </summary>
		public AfterServerBusyHookDelegate AfterServerBusyHookRunnable {get; set; }

		/// <summary>
		/// Set to true by the constructor; OnClosed runs abortConnectCommand only when this is true
		/// and a command was given.
		/// </summary>
		public bool RestoreOnAbort { get; set; }

		private AbortedConnectCommand abortConnectCommand = null;

		/// <summary>
		/// Plain connect: connect and authenticate, then initialize, with no abort command.
		/// </summary>
		public ConnectWindow() : this(new IConnectWindowApplyOperation[] {
			new ConnectApplyOperation(),
			new InitializeApplyOperation(),
		}, null)
		{}

		/// <summary>
		/// Only CreateReconnectWindow sets these; the token is passed to NewClient and
		/// ReInitDesktopServerConnection, and the timeout settings replace the manager's own.
		/// </summary>
		private string staleSessionToken = null;
		private ChannelBasedCommandManager.TimeoutSettings overriddenTimeoutSettings = null;

		internal static ConnectWindow CreateReconnectWindow(MainWindow mainWindow, string staleSessionToken) {
			return new ConnectWindow(GetReconnectOperations(), null) {
				MainWindow = mainWindow,
				staleSessionToken = staleSessionToken,
				overriddenTimeoutSettings = ChannelBasedCommandManager.TimeoutSettings.RECONNECT
			};
		}

		/// <summary>
		/// Builds a re-initialize step from disconnect info with an empty model path and empty
		/// license lists, placed after the usual connect step.
		/// </summary>
		private static IConnectWindowApplyOperation[] GetReconnectOperations() {
			NDisconnectInfo info = new NDisconnectInfo();
			info.ModelPath = "";
			info.BlockedLicenses = new String[0];
			info.Licenses = new String[0];
			info.NoTestLicenses = new String[0];
			return new IConnectWindowApplyOperation[] {
				new ConnectApplyOperation(),
				new ReInitializeApplyOperation(new InitializeApplyOperation(info))
			};
		}

		public ConnectWindow(IConnectWindowApplyOperation[] applyOperations, AbortedConnectCommand abortConnectCommand)
		{

			ApplyOperations = applyOperations;
			this.abortConnectCommand = abortConnectCommand;
			
			InitializeComponent();
			Icon = (ImageSource)WidgetUtil.GetSmallLogo();

			// The encryption box is only made visible here for the application client; otherwise
			// it keeps its layout visibility.
			if (SystemUtil.IsApplicationClient()) {
				Encryption.Visibility = Visibility.Visible;
			}

			Title = FlLocale.getString("Connect_to_server", true);
			ServerGroup.Header = FlLocale.getString("Server");
			ServerLabel.Content = FlLocale.getString("Server") + ":";
			PortLabel.Content = FlLocale.getString("Port") + ":";
			UserGroup.Header = FlLocale.getString("User");
			UsernameLabel.Content = FlLocale.getString("Username") + ":";
			PasswordLabel.Content = FlLocale.getString("Password") + ":";
			Remember.Content = FlLocale.getString("Remember_password");
			Encryption.Content = FlLocale.getString("Encryption");
			Ok.Content = FlLocale.getString("OK");
			Cancel.Content = FlLocale.getString("Cancel");
			// Index 0 is Default and index 1 is Manual; UpdatePortState and SetInitialSettings
			// depend on this order.
			ComboBoxItem portTypeItem1 = PortType.Items[0] as ComboBoxItem;
			portTypeItem1.Content = FlLocale.getString("Default");
			ComboBoxItem portTypeItem2 = PortType.Items[1] as ComboBoxItem;
			portTypeItem2.Content = FlLocale.getString("Manual");

			Server.GotFocus += (s, e) => Server.SelectAll();
			Username.GotFocus += (s, e) => Username.SelectAll();
			Port.GotFocus += (s, e) => Port.SelectAll();
			Password.GotFocus += (s, e) => Password.SelectAll();

			// If the saved default user is missing or has no stored hash, the first entry the
			// dictionary enumerates is used. For example, map {a: h1} with default "b" gives user
			// a and hash h1.
			DefaultUser = UserManager.DefaultUsername;
			DefaultPasswordHash = null;
			// With no saved users the fields stay blank and DefaultPasswordHash stays null.
			if (UserManager.UserToPassword.Count > 0)
			{
				if (DefaultUser == null || !UserManager.UserToPassword.ContainsKey(DefaultUser))
				{
					var userToPasswordEnum = UserManager.UserToPassword.GetEnumerator();
					userToPasswordEnum.MoveNext();
					DefaultUser = userToPasswordEnum.Current.Key;
					DefaultPasswordHash = userToPasswordEnum.Current.Value;
				}
				else
				{
					DefaultPasswordHash = UserManager.UserToPassword[DefaultUser];
				}
				Username.Text = DefaultUser;
				Password.Password = DefaultPasswordHash;
			}

			string defaultHost = "localhost";
			int defaultPortType = 0;
			bool defaultEncryption = false;

			ConnectionPreferences preferences = ConnectionPreferences.GetConnectionPreferences();

			if (preferences.HostName != null)
				defaultHost = preferences.HostName;

			// A saved port type outside the item range falls back to index 0 (Default).
			if(preferences.PortType >= 0 && preferences.PortType < PortType.Items.Count)
				defaultPortType = preferences.PortType;

			if (preferences.EncryptedPort != null)
				DefaultEncryptedPort = preferences.EncryptedPort;

			if (preferences.UnEncryptedPort != null)
				DefaultUnencryptedPort = preferences.UnEncryptedPort;

			defaultEncryption = preferences.Encryption;

			Server.Text = defaultHost;
			(PortType.Items[defaultPortType] as ComboBoxItem).IsSelected = true;
			// UpdatePortState below overwrites this text again whenever the port type is Default.
			if (defaultEncryption) {
				Port.Text = DefaultEncryptedPort;
			} else {
				Port.Text = DefaultUnencryptedPort;
			}
			Encryption.IsChecked = defaultEncryption;
			UpdatePortState();

			// Kept hidden until SetInitialSettings finds a host missing from the known-hosts file.
			WarningGroup.Visibility = Visibility.Collapsed;
			WarningIcon.Source = WidgetUtil.SystemWarning;
			WarningLabel.Text = FlLocale.getString("RENNETOR_Client_has_not_connected_to_this_server_before_Connecting_to_unknown_servers_can_potentially_harm_your_computer_Only_proceed_if_you_trust_the_owner_of_the_server");
			AlwaysWarnForThisHost.Content = FlLocale.getString("Always_ask_before_connecting_to_this_server");

			RestoreOnAbort = true;
		}

		/// <summary>
		/// Does nothing when host is null. Otherwise it fixes server, port and encryption and
		/// disables those fields. A differing port switches the type to Manual so it is not
		/// replaced by a default. A differing user clears the password so the previous user's
		/// stored hash is not sent.
		/// </summary>
		public void SetInitialSettings(string host, string port, string basePath, string user, bool encryption) {
			if (host != null) {
				Server.Text = host + basePath;
				if (!IsKnownHost(host)) {
					WarningGroup.Visibility = Visibility.Visible;
				}
				if (port != null && Port.Text != port) {
					Port.Text = port;
					(PortType.Items[1] as ComboBoxItem).IsSelected = true;
				}
				if (user != null && Username.Text != user) {
					Username.Text = user;
					Password.Password = "";
				}
				Encryption.IsChecked = encryption;
				Server.IsEnabled = false;
				Port.IsEnabled = false;
				PortType.IsEnabled = false;
				Encryption.IsEnabled = false;
			} 
		}

		private void OkClick(object sender, RoutedEventArgs e)
		{
			handleOkClick();
		}

		/// <summary>
		/// Reads the form and hands it to Connect; exceptions propagate to the caller after the
		/// guard and retry hook are reset.
		/// </summary>
		private void handleOkClick() {
			if (isApplying)
				return; //Prevents multiple concurrent connect attempts.
			isApplying = true;
			try {

				string host = Server.Text;
				// Splits any path after the host into basePath and leaves only the host in host,
				// through the ref parameter.
				string basePath = ConnectUtil.extractBasePath(ref host);
				string port = Port.Text;
				bool encryption = Encryption.IsChecked == true;
				string user = Username.Text;
				string passwordInSockBox = Password.Password;
				string passwordHash;
				// The box holds the stored hash only while both user and password match the
				// defaults; any edit to either means the text is plain and gets encrypted.
				if (user.Equals(DefaultUser) && passwordInSockBox.Equals(DefaultPasswordHash))
				{
					// It is already encrypted, use it without encrypting again.
					passwordHash = passwordInSockBox;
				}
				else
				{
					passwordHash = new string(SecurityUtil.Encrypt(passwordInSockBox.ToCharArray()));
				}
				// With an application server property set, a server-busy answer retries the same
				// connect with the same values.
				if (SystemUtil.IsApplicationClient() && SystemUtil.GetProperty("cs.applicationserver") != null) {
					AfterServerBusyHookRunnable = () =>
					{
						Connect(host, port, basePath, encryption, user, passwordHash, null);
					};
				}
				Connect(host, port, basePath, encryption, user, passwordHash, null);

			}
			catch (Exception) {
				AfterServerBusyHookRunnable = null;
				isApplying = false;
				throw;
			}

		}



		/// <summary>
		/// Compares whole lines exactly, so the case and form of the host must match what was
		/// stored; a missing file means no host is known.
		/// </summary>
		public static bool IsKnownHost(string host) {
			if (File.Exists(KnownHostsFile)) {
				string[] knownHosts = File.ReadAllLines(KnownHostsFile);
				return Array.IndexOf(knownHosts, host) != -1;
			} else {
				return false;
			}
		}

		private static void AddKnownHost(string host) {
			File.AppendAllText(KnownHostsFile, host + Environment.NewLine);
		}

        /// <summary>
        /// Returns false on any exception and drops it; it also returns true when Connect stopped
        /// early on a server-busy answer.
        /// </summary>
        public bool TryConnectWithInitialSettings()
        {
            try
            {
                handleOkClick();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// A user with a null hash takes the saved hash for that user, and an unknown user throws.
        /// Null ApplyOperations, as after Cancel, also throws before any connection is made.
        /// </summary>
        public void Connect(String host, String port, String basePath, bool encryption, String user, String passwordHash, String connectionString) {
            if(user != null && passwordHash == null && !UserManager.UserToPassword.TryGetValue(user, out passwordHash))
				throw new CsException("Unknown user: "+user);
			if (ApplyOperations == null)
				throw new NullReferenceException("ApplyOperations must be set before opening the connect window.");

			SeparateThreadProgressHandler.StartProgress(this);

			// The manager is put on the MainWindow before connecting, so the apply operations and
			// answer handlers work through it.
			WebSocketBridgeCommandManager cmdMgr = new WebSocketBridgeCommandManager(new ICommandAnswerHandler[] {
                new DesktopAnswerHandler(App.DesktopApplication),
                new Rennetor.CommunicationUtil.CommonCommandAnswerHandler(App.DesktopApplication.FileManager, MainWindow.CadOperation)
			}, 
			new DesktopBlocker(App.DesktopApplication), 
			new DesktopCommunicationErrorHandler(MainWindow, App.DesktopApplication), 
			"The_program_will_be_closed");

			if (overriddenTimeoutSettings != null) {
				cmdMgr.SetTimeoutSettings(overriddenTimeoutSettings);
			}

			this.MainWindow.CommandManager = cmdMgr;
			
			// All connect work happens only while the manager has no session token; otherwise the
			// method returns without doing anything.
			if (cmdMgr.SessionToken.Length == 0) {
				if (user == null && passwordHash == null) {
					user = DefaultUser;
					passwordHash = DefaultPasswordHash;
				}

                IConnectWindowApplyOperation[] ops = ApplyOperations;

                try {
					// The client type sent is CADDESKTOP for the CAD window view and DESKTOP
					// otherwise; the later ClientType check reads what the server made of it.
					cmdMgr.NewClient(host, port, basePath, encryption,
                        MainWindow.MainView.IsCadWindowView()? Rennetor.Communication.ClientType.CADDESKTOP : Rennetor.Communication.ClientType.DESKTOP,
						connectionString, staleSessionToken);

					cmdMgr.Host = host;
					cmdMgr.Port = port;
					cmdMgr.BasePath = basePath;
					cmdMgr.Encryption = encryption;
					cmdMgr.Username = user;
					cmdMgr.PasswordHash = passwordHash;

					// A service-client server gets only a connect step and a session-info step,
					// with a null manager on the MainWindow; a non-service server is rejected
					// outright in application-client mode.
					if (cmdMgr.ClientType.Equals(ClientType.SERVICECLIENT)) {
						this.MainWindow.CommandManager = new NullBridgeCommandManager();
						ops = new List<IConnectWindowApplyOperation>() { new ConnectApplyOperation(), new SessionInfoOperation() }.ToArray();
					} else if (SystemUtil.IsApplicationClient()) {
						CsException e = new CsException("Failed_to_connect_to_server");
						e.AppendMessage("#Cannot connect RENNETOR Client to RENNETOR Multiphysics Server.");
						throw e;						
					}

					// SERVER_BUSY and CLOSEDIALOG both return at once, which skips saving
					// credentials and recording the host.
					foreach (IConnectWindowApplyOperation op in ops) {
						ApplyResult result = op.Apply(this, cmdMgr, host, port, basePath, encryption);
						switch (result) {
						case ApplyResult.OK: continue;
						case ApplyResult.SERVER_BUSY: isApplying = false; return;
						case ApplyResult.CLOSEDIALOG: Close(); return;
						default: throw new Exception("Unknown apply result.");
						}
					}
				}
				catch (Exception) {
					SeparateThreadProgressHandler.StopProgress();
					this.MainWindow.CommandManager = new NullBridgeCommandManager();
					cmdMgr.Dispose();
					throw;
				}
				
				if (cmdMgr.ClientType.Equals(ClientType.SERVICECLIENT)) {
					if (SystemUtil.IsApplicationClient())
					{
						// Without an application to launch, the dialog hands over to a server
						// browser window. DialogResult is set to true first so OnClosed does not
						// shut down when ExitOnCancel is set.
						if (SystemUtil.GetProperty("cs.applicationserver") == null) {
							this.MainWindow.CommandManager = new NullBridgeCommandManager();
							cmdMgr.Dispose();
							RennetorServerBrowserWindow newWindow = new RennetorServerBrowserWindow(host + basePath, port, encryption, user, passwordHash, this);
							DialogResult = true;
							Close();
							newWindow.Show();
							newWindow.Activate();
						} else {

							try
							{
								string application = SystemUtil.GetProperty("cs.applicationserver");
								// The connection string is "new=" plus the application, a bar, and
								// a title. The title is the matching application node's "title";
								// failing that, the file name if the application is an existing
								// file; otherwise "undefined".
								string response = cmdMgr.NewClient(cmdMgr.Host, cmdMgr.Port, cmdMgr.BasePath, cmdMgr.Encryption, ClientType.SERVICECLIENT, "new=" + application + "|" + (getAppDataNode(cmdMgr, application) == null ? (!File.Exists(application) ? "undefined" : Path.GetFileName(application)) : getAppDataNode(cmdMgr, application)["title"]),
									null);

								if (!"failed".Equals(response))
								{
									// A successful response is JSON with a "uris" list, used for
									// the re-init, and an optional "id" kept as the reconnect id.
									Dictionary<string, object> responseMap = JSONConverter.fromJSON(response);
									List<object> responseUris = (List<object>)responseMap["uris"];
									String[] newUris = new String[responseUris.Count];
									for (int i = 0; i < responseUris.Count; ++i)
										newUris[i] = (string)responseUris[i];


									string reconnectId = responseMap.ContainsKey("id") ? (string)responseMap["id"] : null;
									if (!String.IsNullOrWhiteSpace(reconnectId))
									{
										SystemUtil.SetProperty("cs.reconnectid", reconnectId);
									}

									// Do not add the reconnect handler/listener until after the NEW opertion has been run.
									// This is because the NEW operation will int invoke the close session command, and
									// the listener will also do this leading to an exception. 
									this.MainWindow.CommandManager = cmdMgr;

                                    // Invoke ReInit
									cmdMgr.ReInitDesktopServerConnection(newUris, MainWindow.MainView.IsCadWindowView() ? ClientType.CADDESKTOP : ClientType.DESKTOP, staleSessionToken);

                                    // Runs the window's own ApplyOperations against the
                                    // re-initialized manager, not the service-client list chosen
                                    // earlier.
                                    foreach (IConnectWindowApplyOperation op in ApplyOperations)
                                    {
                                        ApplyResult result = op.Apply(this, cmdMgr, host, port, basePath, encryption);
                                        switch (result)
                                        {
                                            case ApplyResult.OK: continue;
                                            case ApplyResult.SERVER_BUSY: isApplying = false; return;
                                            case ApplyResult.CLOSEDIALOG: Close(); return;
                                            default: throw new Exception("Unknown apply result.");
                                        }
                                    } 
                                    
									cmdMgr.RegisterLostConnectionListener(new ReconnectHandler(MainWindow,
										host, port, basePath, encryption, user, passwordHash, cmdMgr.SessionToken));
									}
								else {
									CsException e = new CsException(FlLocale.getString("Failed_to_launch_application"));
									e.AddParameterPair("Application", application);
									throw e;
								}
							}
							catch (Exception)
							{
								this.MainWindow.CommandManager = new NullBridgeCommandManager();
								cmdMgr.Dispose();
								throw;
							}
						}	
					} else {
						// A service-client server without application-client mode ends in an error
						// whose link points to the server's root over http.
						this.MainWindow.CommandManager = new NullBridgeCommandManager();
						cmdMgr.Dispose();
						CsException e = new CsException("Failed_to_connect_to_server");
						string messageStr = FlLocale.getString("The_server_at_the_host_is_a_RENNETOR_Server_RENNETOR_Multiphysics_can_only_connect_to_RENNETOR_Multiphysics_Servers_Use_RENNETOR_Client_or_a_web_browser_to_connect_to_the_RENNETOR_Server");
						e.AppendMessage("#" + messageStr);
						e.MessageUrl = "http://" + host + ":" + port + "/";
						e.MessageUrlText = "#" + e.MessageUrl;
						throw e;
					}
				} else if(!this.MainWindow.MainView.IsCadWindowView()) {
					cmdMgr.RegisterLostConnectionListener(new ReconnectHandler(this.MainWindow,
						host, port, basePath, encryption, user, passwordHash, cmdMgr.SessionToken));
				}

				// With Remember checked, the user's entry is replaced and becomes the default;
				// unchecked, every saved user is removed. Save then writes the result either way.
				Dictionary<string, string> userToPassword = UserManager.UserToPassword;
				if (Remember.IsChecked == true) {
					if (userToPassword.ContainsKey(user))
					{
						userToPassword.Remove(user);
					}
					userToPassword.Add(user, passwordHash);
					UserManager.DefaultUsername = user;
				}
				else {
					userToPassword.Clear();
				}
				UserManager.Save();

				// The host is appended only when the always-ask box is unchecked; repeated
				// connects may append it again, and IsKnownHost needs only one matching line.
				if (AlwaysWarnForThisHost.IsChecked == false) {
					AddKnownHost(host);
				}
			}
		}

		/// <summary>
		/// Searches the "availableApplications" tree in the manager's session info.
		/// </summary>
		private Dictionary<string, object> getAppDataNode( WebSocketBridgeCommandManager mgr, string key)
		{
			return getAppDataNode((Dictionary<string, object>)((Dictionary<string,object>)mgr.SessionInfo)["availableApplications"], key);
		}

		/// <summary>
		/// Depth-first search for a node whose "id" equals key. Folders have isfolder "TRUE" and a
		/// "children" dictionary; the first match in key order is returned, and null when nothing
		/// matches.
		/// </summary>
		private Dictionary<string, object> getAppDataNode(Dictionary<string, object> apps, string key)
		{
			if (key.Equals((string)apps["id"]))
				return apps;

			if ("TRUE".Equals(apps["isfolder"]) && apps["children"] != null)
			{
				foreach (String child in ((Dictionary<string, object>)apps["children"]).Keys)
				{
					Dictionary<string, object> check = getAppDataNode((Dictionary<string, object>)((Dictionary<string, object>)apps["children"])[child], key);
					if (check != null)
						return check;
				}
			}
			return null;
		}

		
		/// <summary>
		/// Clearing ApplyOperations makes any later Connect on this window throw.
		/// </summary>
		private void CancelClick(object sender, RoutedEventArgs e)
		{
			ApplyOperations = null;
			Close();
		}

		/// <summary>
		/// Stops progress and clears App.ConnectWindow. It runs the abort command if allowed, and
		/// shuts the application down when ExitOnCancel is set and DialogResult is not true.
		/// </summary>
		protected override void OnClosed(EventArgs e)
		{
			base.OnClosed(e);
			SeparateThreadProgressHandler.StopProgress();
			App.ConnectWindow = null;

			if (RestoreOnAbort && abortConnectCommand != null)
				MainWindow.CommandManager.Run(abortConnectCommand);
			if (ExitOnCancel && !(DialogResult == true)) {
				Application.Current.Shutdown();
			}
		}

		private void ChangePortType(object sender, RoutedEventArgs e) {
			UpdatePortState();
		}

		private void ChangeEncryption(object sender, RoutedEventArgs e) {
			UpdatePortState();
		}

		/// <summary>
		/// Default type fills Port from the encryption box and locks it; Manual unlocks it and
		/// keeps its text. For example, Default with encryption and no preferences gives "2037".
		/// </summary>
		private void UpdatePortState() {
			bool isEnabled;
			if (PortType.SelectedIndex == 0) {
				Port.Text = Encryption.IsChecked == true ? DefaultEncryptedPort : DefaultUnencryptedPort;
				isEnabled = false;
			} else {
				isEnabled = true;
			}
			Port.IsEnabled = isEnabled;
		}

    }



	/// <summary>
	/// Sends a ConnectCommand, then an AuthenticateCommand built from the manager's stored
	/// username, hash and session token. On server busy, both share one delegate: it swaps in a
	/// null manager, disposes this one and runs the window's retry hook.
	/// </summary>
	public class ConnectApplyOperation : IConnectWindowApplyOperation
	{
		public ApplyResult Apply(ConnectWindow connectWindow, IBridgeCommandManager mgr, String host, String port, String basePath, bool encryption)
		{
			ConnectCommand.AfterServerBusyHookDelegate serverBusyDelegate = () => {
				connectWindow.MainWindow.CommandManager = new NullBridgeCommandManager();
				((IDisposable)mgr).Dispose();
				if (connectWindow.AfterServerBusyHookRunnable != null)
				{
					connectWindow.AfterServerBusyHookRunnable();
				}
			};
			ConnectCommand connectCommand = new ConnectCommand();
			connectCommand.AfterServerBusyHookRunnable = serverBusyDelegate;
			CommandAnswer answer = mgr.RunAndWait(connectCommand);
            
			// No answer or an expired license shows an error dialog and closes the connect window.
			if (answer == null || answer.LicenseExpired != null) {
				if (answer == null) {
					App.ShowErrorDialog(new CsException("Failed_to_connect_to_server"));
				} else if (answer.LicenseExpired != null) {
					App.ShowErrorDialog(new CsException("The_license_has_expired"));
				}
				return ApplyResult.CLOSEDIALOG;
			}

			if (answer.ServerAnswer() == ServerAnswerType.LOCKED) {
				return ApplyResult.SERVER_BUSY;
			}

			AuthenticateCommand authenticateCommand = new AuthenticateCommand(mgr.Username, mgr.PasswordHash, mgr.SessionToken);
			authenticateCommand.AfterServerBusyHookRunnable = serverBusyDelegate;
			answer = mgr.RunAndWait(authenticateCommand);

			if (answer.LicenseExpired != null) {
				App.ShowErrorDialog(new CsException("The_license_has_expired"));
				return ApplyResult.CLOSEDIALOG;
			}

			if (answer.ServerAnswer() == ServerAnswerType.LOCKED) {
				return ApplyResult.SERVER_BUSY;
			}
			return ApplyResult.OK;
		}
	}

	/// <summary>
	/// Sends a ServiceCommand and, for a channel-based manager with a JSON answer, passes it to
	/// handleServiceAnswer and parses any "applicationuri" in the session info. An expired license
	/// closes the window without a dialog, and a locked server reports busy.
	/// </summary>
	public class SessionInfoOperation : IConnectWindowApplyOperation
	{
		public ApplyResult Apply(ConnectWindow connectWindow, IBridgeCommandManager mgr, String host, String port, String basePath, bool encryption)
		{
			ServiceCommand serviceCommand = new ServiceCommand(null, new int[] { 80 });
			CommandAnswer answer = mgr.RunAndWait(serviceCommand);

			if(answer.Jsonmap != null && mgr is ChannelBasedCommandManager) {
				ChannelBasedCommandManager cmdManager = (ChannelBasedCommandManager)mgr;
				cmdManager.handleServiceAnswer(answer);
				
				if(((Dictionary<string, object>)cmdManager.SessionInfo).ContainsKey("applicationuri")) {
					App.parseApplicationUri((String)((Dictionary<string, object>)cmdManager.SessionInfo)["applicationuri"]);
				}
			}
			if (answer.LicenseExpired != null) {
				return ApplyResult.CLOSEDIALOG;
			}
			if (answer.ServerAnswer() == ServerAnswerType.LOCKED) {
				return ApplyResult.SERVER_BUSY;
			}

			return ApplyResult.OK;
		}
	}

}
