/*
 * Ribbon command that opens the server connect dialog and, when the user confirms, reconnects with
 * the entered server, port and credentials. It saves those values to the add-in settings only when
 * the connection succeeds. The dialog receives this object and reads its label properties, binding
 * methods and bound settings values. The OK callback reads the user's input back through
 * `IModelConnectView`. Once `ShowDialog` returns, `Execute` disposes the dialog service, the
 * server service and the Excel utility, and sets those fields to null.
 */
using RennetorServerBrowser = global::ExcelAddIn1.Dialogs.ConnectDialog;
using RallaVik;
using Rennetor.LiveLink.Excel.Core.Interfaces;
using Rennetor.LiveLink.Excel.Core.Services;
using Rennetor.LiveLink.Excel.Core.Util;
using Diags = System.Diagnostics;
using System;
using System.Collections.Generic;
namespace Rennetor.LiveLink.Excel.Ribbon
{
  public class ModelConnect : ICommand
  {
    private readonly IRibbonServiceBuilder _Builder;
    private IRennetorServerService _RennetorServerService;
    private readonly IExcelActive _Active;
    private IDialogService _Dialog;
    private readonly IExcelAddinGlobals _Globals;
    private readonly ILocalisationResolver _Localisation;
    private readonly IModelFileLockResolver _ModelFileLockResolver;
    private readonly IModelFileSelector _ModelFileSelector;
    private readonly IModelImageLoader _ModelImageLoader;
    private readonly IModelLoader _ModelLoader;
    private readonly IModelUtil _ModelUtil;
    private readonly IExcelRangeUtil _RangeUtil;
    private readonly ILiveLinkRibbon _Ribbon;
    private readonly IFileNameCommentResolver _FileNameCommentResolver;
    /// <summary>
    /// Created on first use by `GetDefaultUser` or `GetPasswordForUserText`, then reused.
    /// </summary>
    private FileUserManager _fileUserManager;
    private readonly IRennetorUserManager _RennetorUserManager;
    private IExcelUtil _ExcelUtil;
    private readonly IExcelAddinSettings _Settings;

    public string DefaultPortString
    {
      get { return _defaultPortString; }
    }
    /// <summary>
    /// Null until `GetPortNumberSettings` assigns the localized "Default" text.
    /// </summary>
    private string _defaultPortString;

    public string ManualPortString
    {
      get { return _manualPortString; }
      set { _manualPortString = value; }
    }
    private string _manualPortString;

    public ModelConnect(IRibbonServiceBuilder ribbonServiceBuilder, ILiveLinkRibbon ribbon, IExcelAddinGlobals globals, IExcelAddinSettings settings)
    {
      if (ribbonServiceBuilder == null)
      {
        throw new ArgumentNullException("ribbonServiceBuilder");
      }
      if (ribbon == null)
      {
        throw new ArgumentNullException("ribbon");
      }
      if (globals == null)
      {
        throw new ArgumentNullException("globals");
      }

      this._Builder = ribbonServiceBuilder;
      this._Ribbon = ribbon;
      this._Globals = globals;
      this._Settings = settings;
      this._RennetorUserManager = new RennetorUserManager();

      _Localisation = _Builder.CreateLocalisationResolver();
      _RennetorServerService = _Builder.CreateRennetorServerService();
      _Dialog = _Builder.CreateDialogService();
      _ExcelUtil = _Builder.CreateExcelUtil();
      _Active = _Builder.CreateExcelActive();
      _RangeUtil = _Builder.CreateExcelRangeUtil();
      _ModelUtil = _Builder.CreateModelUtility();
      _FileNameCommentResolver = _Builder.CreateFileNameCommentResolver();
      _ModelFileSelector = _Builder.CreateModelFileSelector();
      _ModelFileLockResolver = _Builder.CreateModelFileLockResolver();
      _ModelLoader = _Builder.CreateModelLoader(_Ribbon);
      _ModelImageLoader = _Builder.CreateModelImageLoader();
    }

    #region ICommand interface
    public void Execute()
    {
      try
      {
        Microsoft.Office.Interop.Excel.Workbook wb;

        Diags.Debug.WriteLine("model_connect_Click");
        // Same guard as the base class check: with no active workbook, it shows a localized error
        // and returns before any dialog opens.
        wb = _Active.GetActiveWorkbook();

        if (wb == null)
        {
          Diags.Debug.WriteLine("No workbook is open");
          string msg = _Localisation.LocalizeError("A_Workbook_must_be_open_before_opening_a_RENNETOR_model");
          _Dialog.ShowErrorDialog(msg);
          return;
        }

        RennetorServerBrowser connectDialog = new RennetorServerBrowser(this);
        connectDialog.OnOK = new System.Action(() =>
          {
            // Any existing connection is dropped and `IsConnected` is cleared first. If the new
            // attempt fails, the add-in therefore stays disconnected rather than on the old
            // server.
            if (_Globals.IsConnected)
            {
              _RennetorServerService.Disconnect();
              _Globals.IsConnected = false;
            }

            IModelConnectView connectView = connectDialog as IModelConnectView;
            // Host and port are written into settings before connecting, but they are persisted
            // only by the `Save` call on the success path.
            _Settings.HostName = connectView.Server;
            _Settings.Port = connectView.PortNumber;

            // Or if the credentials from the settings haven't changed
            bool connected = false;
            // The last argument is true exactly when both username and password equal the stored
            // settings. The bound `Password` property hands the dialog the stored value, which may
            // be encrypted, so an untouched password field compares equal.
            if (_Settings.Username == connectView.UserName && _Settings.Password == connectView.Password)
            {
              // `Int32.Parse` throws `FormatException` for a non-numeric port.
              // `GetPortNumberFormatErrorMessage` is the check the dialog can use beforehand.
              connected = _RennetorServerService.Connect(connectView.Server, Int32.Parse(connectView.PortNumber), connectView.UserName, connectView.Password, true);
            }
            else
            {
              connected = _RennetorServerService.Connect(connectView.Server, Int32.Parse(connectView.PortNumber), connectView.UserName, connectView.Password, false);
            }

            if (connected)
            {
              this._Globals.IsConnected = true;
              _Settings.RememberPassword = connectView.RememberPassword;
              if (connectView.RememberPassword)
              {
                _Settings.Username = connectView.UserName;
                // The stored password is already the encrypted form. Encrypting again only when
                // the entered value differs keeps an unchanged password from being encrypted a
                // second time.
                if (_Settings.Password != connectView.Password)
                {
                  string password = new string(SecurityUtil.Encrypt(connectView.Password.ToCharArray()));
                  _Settings.Password = password;
                }
              }
              else
              {
                // When the user does not want the password remembered, both stored credentials are
                // cleared.
                _Settings.Username = string.Empty;
                _Settings.Password = string.Empty;
              }

              // Settings are saved, the dialog is closed and the ribbon's server controls are
              // enabled, in that order. On a failed connect none of this runs and the dialog stays
              // open.
              _Settings.Save();
              connectDialog.Close();
              _Ribbon.EnableCloseAndServerApplicationControls(true);
            }
          });
        connectDialog.ShowDialog();
      }
      catch (Exception e)
      {
        // Exceptions raised before or during the dialog are shown through the dialog service, and
        // the `finally` block still disposes the services.
        _Dialog.ShowErrorDialog(e);
      }
      finally
      {
        if (this._Dialog != null)
        {
          this._Dialog.Dispose();
          this._Dialog = null;
        }
        if (this._RennetorServerService != null)
        {
          this._RennetorServerService.Dispose();
          this._RennetorServerService = null;
        }
        if (this._ExcelUtil != null)
        {
          this._ExcelUtil.Dispose();
          this._ExcelUtil = null;
      }
    }
    }
    #endregion
    
    #region XAML Labels
    public string TitleText
    {
      get
      {
        // Each label property localizes and capitalizes its key on every read and returns an empty
        // string when no localisation resolver exists.
        if (this._Localisation != null)
        {
          return _Localisation.LocalizeAndCapitalize("Connect_to_server");
        }
        return string.Empty;
      }
    }

    public string ServerText
    {
      get
      {
        if (this._Localisation != null)
        {
          return _Localisation.LocalizeAndCapitalize("Server");
        }
        return string.Empty;
      }
    }

    public string PortText
    {
      get
      {
        if (this._Localisation != null)
        {
          return _Localisation.LocalizeAndCapitalize("Port");
        }
        return string.Empty;
      }
    }

    public string UserText
    {
      get
      {
        if (this._Localisation != null)
        {
          return _Localisation.LocalizeAndCapitalize("User");
        }
        return string.Empty;
      }
    }

    public string PasswordText
    {
      get
      {
        if (this._Localisation != null)
        {
          return _Localisation.LocalizeAndCapitalize("Password");
        }
        return string.Empty;
      }
    }
    #endregion

    public bool RememberPassword
    {
      get { return _Settings.RememberPassword; }
    }

    #region Binding methods
    /// <summary>
    /// Returns the two localized port modes, "Default" then "Manual". It also records them in
    /// `DefaultPortString` and `ManualPortString` so the dialog can compare a selected entry
    /// against them.
    /// </summary>
    public IEnumerable<string> GetPortNumberSettings()
    {
      this._defaultPortString = _Localisation.Localize("Default");
      this.ManualPortString = _Localisation.Localize("Manual");
      IEnumerable<string> arr = new string[] { DefaultPortString, ManualPortString };
      return arr;
    }

    public string GetDefaultUser()
    {
      if (_fileUserManager == null)
      {
        this._fileUserManager = new FileUserManager();
      }
      return _fileUserManager.DefaultUsername;
    }

    /// <summary>
    /// Returns an empty string when the user is unknown to the file user manager, instead of
    /// throwing `KeyNotFoundException`.
    /// </summary>
    public string GetPasswordForUserText(string username)
    {
      if (_fileUserManager == null)
      {
        this._fileUserManager = new FileUserManager();
      }
      if (_fileUserManager.UserToPassword.ContainsKey(username))
      {
        return _fileUserManager.UserToPassword[username];
      }
      return string.Empty;
    }

    public int GetAvailablePort()
    {
      int nextPort = ServerLaunchUtil.GetNextAvailablePortNumber(2036);
      return nextPort;
    }

    /// <summary>
    /// Returns an empty string for a valid port, or when no resolver exists. Examples: "8080" and
    /// "0" give an empty string, while "abc" and "70000" give the localized range error.
    /// </summary>
    public string GetPortNumberFormatErrorMessage(string portStr)
    {
      if (this._Localisation != null)
      {
        int port;
        // check number format
        if (!int.TryParse(portStr, out port) || port < 0 || port > 65535)
        {
          return _Localisation.LocalizeError("The_port_must_be_an_integer_between_0_and_65535");
        }
      }
      return string.Empty;
    }
    #endregion

    #region Bound element
    /// <summary>
    /// The bound values read straight from the current settings, so they reflect whatever the OK
    /// callback last wrote there.
    /// </summary>
    public string PortNumber
    {
      get
      {
        return _Settings.Port;
      }
    }

    public string HostName
    {
      get
      {
        return _Settings.HostName;
      }
    }

    public string Username
    {
      get
      {
        return _Settings.Username;
      }
    }

    public string Password
    {
      get
      {
        return _Settings.Password;
      }
    }
    #endregion
  }
}
