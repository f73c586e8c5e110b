namespace Rennetor.LiveLink.Excel.Ribbon
{
  using System;
  using System.IO;
  using System.Collections.Generic;
  using System.Collections.Specialized;
  using System.Diagnostics;
  using System.Reflection;
  using System.Runtime.InteropServices;
  using System.Windows.Forms;
  using Microsoft.Office.Core;
  using Rennetor.LiveLink.Excel.Core;
  using Rennetor.LiveLink.Excel.Core.Interfaces;
  using Rennetor.LiveLink.Excel.Core.Util;

  /// <summary>
  ///   Represents a Ribbon instance.
  /// </summary>
  [ComVisible( true )]
  public class Ribbon : IRibbonExtensibility, ILiveLinkRibbon
  {
    /// <summary>
    ///   Flag to indicate when Excel is in edit mode.
    /// </summary>
    private bool _IsInEditingMode;

    private IRibbonUI                                     _Ribbon;
    private IExcelAddinGlobals                            _Globals;
    private IRibbonServiceBuilder                         _Builder;
    private Core.Util.ILocalisationResolver              _Localisation;
    private ICommandFactory                               _CommandFactory;
    private IRibbonControlStateBuilder                    _ControlState;

    /// <summary>
    ///   Maps control IDs to localized labels.
    /// </summary>
    private StringDictionary                              _ControlIDMap = new StringDictionary();

    private IDictionary<string, bool>                     _ControlEnableState = new Dictionary<string, bool>();

    private IDictionary<string, bool>                     _ControlVisibleState = new Dictionary<string, bool>();

    private IRennetorConnectionService                     _ConnectionService;

    private FileNameControlState                          _FilenameControlState = new FileNameControlState();

    private DynamicMenuContent                            _DynamicMenuContent = new DynamicMenuContent();

    private readonly IConstants                          _Constants = new Constants();

    private string _PlotGroupTag = "";
    public string PlotGroupTag { get { return _PlotGroupTag; } set{ _PlotGroupTag = value; } } 

    /// <summary>
    ///   Ribbon tab label (e.g. "RENNETOR Multiphysics" for native Excel Ribbons).
    /// </summary>
    private string ribbonLabel
    {
      get
      {
        if ( _Constants != null ) 
        { 
          return _Constants.RibbonTabText;
        }

        return (string.Empty);
      } 
    }

    public IRibbonServiceBuilder Builder { get { return _Builder; } } 

    public IRibbonUI RibbonUI { get { return _Ribbon; } } 

    private readonly IExcelAddinSettings                 _Settings = new ExcelAddinSettings();


    /// <summary>
    ///   A list of commands that can be executed if the add-in is not connected to
    ///   a RENNETOR server.
    /// </summary>
    private List<string> _DisconnectedCommands = new List<string>() 
                                                         { 
                                                           "model_connect", 
                                                           "model_run_application", 
                                                           "model_rennetor_server", 
                                                           "model_open", 
                                                           "break_link", 
                                                           "open_preferences", 
                                                           "material_settings", 
                                                           "material_new", 
                                                           "material_append",
                                                           "material_batch",
                                                           "documentation", 
                                                           "help", 
                                                           "model_status"
                                                         };      

    /// <summary>
    ///   Initializes a new instance of the Ribbon class.
    /// </summary>
    public Ribbon()
    {
    }

    /// <summary>
    /// Returns the XML that defines the RENNETOR Excel Ribbon, in a string. The value should begin with <customUI>.
    /// </summary>
    public string GetCustomUI( string ribbonID )
    {
      // _Globals is created in Init, so Init must run before the ribbon asks for its XML;
      // otherwise this line throws. The filter that was registered before is kept in
      // oldMessageFilter.
      System.Diagnostics.Debug.WriteLine( "CoRegisterMessageFilter" );
      NativeMethods.CoRegisterMessageFilter( _Globals.ThisAddIn, out _Globals.ThisAddIn.oldMessageFilter );
      System.Diagnostics.Debug.WriteLine("Excel GetCustomUI called... composing Ribbon XML about to start");
      // Returns null if no embedded resource has exactly this name, which would leave the tab
      // undefined.
      return GetResourceText( "ExcelAddIn1.Ribbon.xml" );
    }

    /// <summary>
    /// Custom callback for the Ribbon_Load event.
    /// </summary>
    /// <param name="ribbonUI">The underlying IRibbonUI object for the current ribbon.</param>
    public void Ribbon_Load( IRibbonUI ribbonUI )
    {
      _Ribbon = ribbonUI;

      // A Windows Forms timer raises Tick on the UI thread, so the handler can use the Excel
      // object model and the ribbon directly. It polls every 500 ms because nothing here is
      // notified when cell editing starts or ends.
      System.Windows.Forms.Timer timer       = new System.Windows.Forms.Timer();
      timer.Interval                         = 500; // Time interval, in milliseconds
      timer.Tick                            += new EventHandler( timer_Tick );

      timer.Start();

    }

    private void timer_Tick(object sender, EventArgs e)
    {
      // The ribbon is invalidated only when the mode actually flips, not on every tick.
      // Invalidating on every tick would refetch every callback twice a second.
      if ( IsInEditingMode() != _IsInEditingMode ) 
      {
        _IsInEditingMode = !_IsInEditingMode;
        _Ribbon.Invalidate();
      }
    }

    /// <summary>
    /// Initializes variables relating to the Ribbon that do not rely 
    /// on Excel being active.
    /// </summary>
    public void Init() 
    {            
      _Globals                              = new ExcelAddinGlobals(); 

      _Builder                              = new RibbonServiceBuilder
                                              {                                                
                                                Settings = _Settings,
                                                Globals = _Globals,
                                                Ribbon = this
                                              };

      _ConnectionService                    = new RennetorConnectionService( _Globals, this, new DialogService() );
        
      _ControlState                         = new RibbonControlStateBuilder( this );

      _ControlEnableState                   = _ControlState.ControlEnableState;

      _ControlVisibleState                  = _ControlState.ControlVisibleState;

      // populate table of control ID/localized label mappings
      this.PopulateControlIDMap( "ExcelAddIn1.Resources.ControlIdMap.txt" );

      _CommandFactory                       = new CommandFactory( _Builder, _Globals, this, _Settings );
    }

    /// <summary>
    /// Returns true if Excel is in editing mode.
    /// </summary>
    private bool IsInEditingMode()
    {
      // While a cell is being edited, Excel disables the built-in FileNewDefault command. Its
      // disabled state is used as the edit-mode signal.
      return !_Globals.ThisAddIn.Application.CommandBars.GetEnabledMso("FileNewDefault");
    }

    /// <summary>
    /// Custom callback for the CommandEnabled event.
    /// Returns boolean indicating whether the specified control is enabled (when the
    /// control's GetEnableState property is not set).
    /// </summary>
    /// <param name="control">The ribbon control.</param>
    /// <returns>True if the control should be enabled; false if it should be disabled.</returns>
    public bool GetEnableState( IRibbonControl control ) 
    {
      // While editing, every control that uses this callback reports disabled, whatever its stored
      // state.
      if ( _IsInEditingMode ) 
      {
        return false;
      }

      // The indexer throws KeyNotFoundException for an id that is not in the enable-state
      // dictionary. Every control bound to this callback needs an entry.
      return (_ControlEnableState[control.Id]);
    }

    /// <summary>
    /// Custom callback for the CommandVisible event.
    /// Returns boolean indicating whether the control should be visible when the control's 
    /// GetVisibilityState property is not set.
    /// </summary>
    /// <param name="control">The ribbon control.</param>
    /// <returns>True if the control should be visible; false if it should be hidden.</returns>
    public bool GetVisibilityState( IRibbonControl control )
    {
      // Same rule as the enable state: each control bound to this callback needs a key. After
      // SetMenusAndButtons runs, the keys come from the dictionary that the dynamic content
      // builder produced.
      return (_ControlVisibleState[control.Id]);
    }

    /// <summary>
    /// Custom callback for the Click event.
    /// </summary>
    /// <param name="control">The ribbon control.</param>
    public void RibbonClickCallback(IRibbonControl control)
    {
      // Created lazily because a click can arrive before any label callback has created the
      // resolver. The connection service is given the same resolver every time.
      if ( null == _Localisation )
      {
        _Localisation = _Builder.CreateLocalisationResolver();
      }
      _ConnectionService.Localisation = _Localisation; 
      if ( _ConnectionService.ModelUtil == null ) 
      {
        _ConnectionService.ModelUtil = _Builder.CreateModelUtility();
      }
        
      ICommand command = null;

      // the command associated with this control does not need a connection to RENNETOR
      if ( _DisconnectedCommands.Contains( control.Id ) )
      {
        command = _CommandFactory.Create( control.Id );
      }
      else
      {
        // continue only if we can connect to a RENNETOR server
        bool serverRunning = _ConnectionService.IsServerRunning( true );    

        if ( serverRunning )
        {
          command = _CommandFactory.Create( control.Id );
        }
        else if ( _Globals.IsConnected )
        {
          _Globals.IsConnected = false;
          this.EnableControls(true);
        }
      }            

      // The factory may return null for an id it does not handle; then the click does nothing.
      if ( null != command )
      {          
        command.Execute();
      }
    }

    /// <summary>
    /// Custom callback for the OnAction event.
    /// This function is called when a dynamic menu item (e.g. selection in geometry
    /// menu) is clicked.
    /// </summary>
    /// <param name="control">The ribbon control.</param>
    public void DynamicMenuItemSelected( IRibbonControl control )
    {
      ICommand command = null;

      // Unlike plain clicks, no dynamic menu item can run without a server; the click is dropped
      // silently.
      bool serverRunning = _ConnectionService.IsServerRunning( true );    

      if ( !serverRunning )
      { 
        return;
      }
         
      // All four recognised prefixes build the command the same way from the id and the item's
      // Tag. An id with any other prefix is only logged and nothing runs.
      if ( control.Id.StartsWith( "dynamicmenu_geom" ) )
      {
        command = _CommandFactory.CreateDynamic( control.Id, control.Tag );
      }
      else if ( control.Id.StartsWith( "dynamicmenu_mesh" ) )
      {
        command = _CommandFactory.CreateDynamic( control.Id, control.Tag );
      }
      else if ( control.Id.StartsWith( "dynamicmenu_study" ) )
      {
        command = _CommandFactory.CreateDynamic( control.Id, control.Tag );
      }
      else if ( control.Id.StartsWith( "dynamicmenu_plotgroups" ) )
      {
        command = _CommandFactory.CreateDynamic( control.Id, control.Tag );
      }
      else
      {
        Debug.WriteLine( string.Format( "Dynamic menu item type not found for: {0}", control.Id ) );
      }

      if ( null != command )
      {
        command.Execute();
      }
    }

    /// <summary>
    /// Custom callback for the GetScreenTip event.
    /// Returns the string to display inside the control's tooltip.
    /// </summary>
    /// <param name="control">The ribbon control.</param>
    /// <returns>The control's screen tip (tooltip).</returns>
    public string GetScreentip( IRibbonControl control )
    {
      if ( null == _Localisation )
      {
        _Localisation = _Builder.CreateLocalisationResolver();
      }

      // A missing map entry yields the text "controlID not found", which is then passed to the
      // resolver as if it were a label id.
      return ( _Localisation.LocalizeAndCapitalize( this.GetLabelID( string.Format( "{0}_screentip", control.Id ) ), false ) );
    }

    /// <summary>
    /// Custom callback for the GetSuperTip event.
    /// Returns the string to display below tooltip.  
    /// </summary>
    /// <param name="control">The ribbon control.</param>
    /// <returns>The control's super tip.</returns>
    public string GetSupertip( IRibbonControl control )
    {
      if ( null == _Localisation )
      {
        _Localisation = _Builder.CreateLocalisationResolver();
      }

      return ( _Localisation.Localize( this.GetLabelID( string.Format( "{0}_supertip", control.Id ) ) ) );
    }

    /// <summary>
    /// Custom callback for the GetDescription event.
    /// Returns the string to display below the control name in a menu or combobox.
    /// </summary>
    /// <param name="control">The ribbon control.</param>
    /// <returns>The description string.</returns>
    public string GetDescription( IRibbonControl control )
    {
      if ( null == _Localisation )
      {
        _Localisation = _Builder.CreateLocalisationResolver();
      }

      return ( _Localisation.LocalizeAndCapitalize( this.GetLabelID( string.Format( "{0}_description", control.Id ) ), false ) );
    }

    /// <summary>
    /// Custom callback for the CommandLabel event.
    /// Returns the string for the specified control's label.
    /// </summary>
    /// <param name="control">The ribbon control.</param>
    /// <returns>The control's label.</returns>
    public string GetLabel( IRibbonControl control )
    {
      if ( null == _Localisation )
      {
        _Localisation = _Builder.CreateLocalisationResolver();
      }
      Debug.Assert( null != _Localisation, "null != _Localisation" );

      string result = _Localisation.LocalizeAndCapitalize( this.GetLabelID( string.Format( "{0}_label", control.Id ) ), false );
      Debug.Assert( !string.IsNullOrEmpty( result ), "!String.IsNullOrEmpty(result)" );

      return result;
    }

    /// <summary>
    /// Custom callback for the GetKeytip event.
    /// Returns the string for the specified control's key tip.
    /// </summary>
    /// <param name="control">The ribbon control.</param>
    /// <returns>The control's key tip.</returns>
    public string GetKeytip(IRibbonControl control)
    {
      // The key tip is the mapped value itself, with no localisation step.
      return ( this.GetLabelID( string.Format( "{0}_keytip", control.Id ) ) );
    }

    /// <summary>
    /// Custom callback for the GetItemContent event.
    /// Returns the XML to populate the specified dynamic control (i.e. a dropdown or menu).
    /// </summary>
    /// <param name="control">The ribbon control.</param>
    /// <returns>The control's initialized contents.</returns>
    public string GetContent(IRibbonControl control)
    {
      // Content comes from the last SetMenusAndButtons call. Before that call, the initial empty
      // DynamicMenuContent instance answers.
      return ( _DynamicMenuContent[control.Id] );
    }

    public string GetFilenameText(IRibbonControl control)
    {
      return _FilenameControlState.Text;
    }

    public string GetFilenameScreentip( IRibbonControl control)
    {
      return _FilenameControlState.ScreenTip;
    }

    public string GetFilenameSupertip( IRibbonControl control)
    {
      return _FilenameControlState.SuperTip;
    }

    public object GetImage( IRibbonControl control )
    {      
      object image = null;

      // Group ids share an icon with one of their buttons. Any id not listed falls to the default
      // icon and is logged.
      switch ( control.Id )
      {          
        case "model_server":            
        case "model_connect":
          image = Properties.Resources.llexcel_connect;
          break;
        case "model_import_application":
          image = Properties.Resources.llexcel_import_model_from_server;
          break;  
        case "model_remove_applications":
          image = Properties.Resources.llexcel_remove_models_from_server;
          break;                            
        case "applications":
          image = Properties.Resources.llexcel_run_application_32;
          break;
        case "model_run_application":
          image = Properties.Resources.llexcel_run_application;
          break;            
        case "model_rennetor_server":
          image = Properties.Resources.llexcel_rennetor_server;
          break;            
        case "model_status":
          image = Properties.Resources.llexcel_rennetor_modelroot;
          break;
        case "group_file":
        case "model_open":
          image = Properties.Resources.llexcel_open;
          break;
        case "model_save":
          image = Properties.Resources.llexcel_save;
          break;
        case "model_saveas":
          image = Properties.Resources.llexcel_saveas;
          break;
        case "insert_graphics":
          image = Properties.Resources.llexcel_file_graphics;
          break;
        case "group_edit":
        case "break_link":
          image = Properties.Resources.llexcel_removecomment;
          break; 
        case "open_preferences":
          image = Properties.Resources.llexcel_preferences;
          break;
        case "group_settings":
        case "parameters_all":
          image = Properties.Resources.llexcel_parameters;
          break;
        case "parameters_extern":
          image = Properties.Resources.llexcel_parameters_filter;
          break;
        case "variables_all":
        case "variables_menu":          
          image = Properties.Resources.llexcel_variable;
          break;
        case "variables_extern":
          image = Properties.Resources.llexcel_variables_filter;
          break;
        case "variables_select":
          image = Properties.Resources.llexcel_variables_select;
          break;
        case "function":
          image = Properties.Resources.llexcel_function;
          break;
        case "update_definitions":
        case "update_definitions_menu":
          image = Properties.Resources.llexcel_settings_update;
          break;
        case "update_definitions_all":
          image = Properties.Resources.llexcel_updateall;
          break;
        case "update_definitions_selected":
          image = Properties.Resources.llexcel_update_selected;
          break; 
        case "group_view":
        case "plot_geom":
        case "dynamicmenu_geom":
          image = Properties.Resources.llexcel_geometry;
          break;
        case "plot_mesh":
        case "dynamicmenu_mesh":
          image = Properties.Resources.llexcel_mesh;
          break;
        case "study_compute":
          image = Properties.Resources.llexcel_solver_compute;
          break;
        case "study_sweep":
          image = Properties.Resources.llexcel_sweep_settings;
          break;
        case "group_study":
        case "dynamicmenu_study":
          image = Properties.Resources.llexcel_study;
          break;
        case "group_plotgroups":
        case "dynamicmenu_plotgroups":
          image = Properties.Resources.llexcel_plotgroup;
          break;
        case "plotgroups_plotsettings":
          image = Properties.Resources.llexcel_plotsettings;
          break;
        case "group_results":
        case "results_derived":
          image = Properties.Resources.llexcel_derivedvalues;
          break;
        case "results_pointdata":
          image = Properties.Resources.llexcel_pointevaluation;
          break;
        case "results_particle":
          image = Properties.Resources.llexcel_particles;
          break;
        case "results_interp":
          image = Properties.Resources.llexcel_interpolation;
          break;
        case "results_tables":
          image = Properties.Resources.llexcel_tables;
          break;
        case "results_update":
          image = Properties.Resources.llexcel_results_update;
          break;
        case "material_settings":
          image = Properties.Resources.llexcel_material_constant;
          break;
        case "materialexport":
        case "material_new":
          image = Properties.Resources.llexcel_material_new;
          break;
        case "material_append":
          image = Properties.Resources.llexcel_material_append;
          break;
        case "material_batch":
          image = Properties.Resources.llexcel_material_multiple;
          break;
        case "group_help":
        case "documentation":
          image = Properties.Resources.llexcel_help_desk;
          break;
        case "help":
          image = Properties.Resources.llexcel_dynamic_help;
          break;
        case "close_rennetor":
          image = Properties.Resources.llexcel_close_rennetor;
          break;
        default:
          image = Properties.Resources.llexcel_material_undefined;
          Debug.WriteLine( string.Format( "Cannot find icon for: {0}", control.Id ) );
          break;
      }
      return image;
    }

    public string GetTabLabel( IRibbonControl control )
    {
      return ribbonLabel;
    }

    #region Helper Methods

    /// <summary>
    /// Gets the label ID corresponding to the specified control (whose label attribute
    /// is set to the label ID (e.g. "HelpMenu" or "IDH_SX_BUTTON" to enable localization).
    /// </summary>
    /// <param name="controlID">ID (e.g. "modelroot") of the control whose label attribute is set to the label ID (e.g. "HelpMenu")</param>
    /// <returns>The label ID of the specified control.</returns>
    private string GetLabelID( string controlID ) 
    {
      try
      {
        // StringDictionary stores its keys in lower case, so lookups ignore case. Ids differing
        // only in case map to one entry.
        if ( _ControlIDMap.ContainsKey( controlID ) )
        {
          return _ControlIDMap[controlID];
        }
         
        Debug.WriteLine( string.Format( "controlIDMap key not found: {0}", controlID ) );
        // This fixed text is returned instead of throwing, so a missing entry shows up on the
        // ribbon rather than stopping the callback.
        return "controlID not found";
      }
      catch (System.Collections.Generic.KeyNotFoundException e)
      {
        Debug.WriteLine( e );
        Debug.WriteLine( string.Format( "controlIDMap key not found: {0}", controlID ) );
        return "controlID not found";
      }
    }

    /// <summary>
    /// Populates a StringDictionary using the info in the specified resource
    /// (ControlIdMap.txt) which contains comma-separated pairs of control IDs
    /// and label IDs.
    /// 
    ///   control ID e.g. "modelnew"
    ///   label ID e.g. "From_clipboard"
    /// 
    /// Each line of the text resource has the following format:
    /// 
    ///   modelnew=From_clipboard
    /// 
    /// </summary>
    /// <param name="resourceName">
    /// The full name of the embedded resource to read; 
    /// e.g. ExcelAddIn1.Resources.ControlIdMap.txt
    /// </param>
    private void PopulateControlIDMap( string resourceName )
    {
      Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
      Debug.Assert( null != asm, "null != asm" );

      string[] resourceNames = asm.GetManifestResourceNames();
      Debug.Assert( null != resourceNames, "null != resourceNames" );
      Debug.Assert( resourceNames.Length > 0, "resourceNames.Length > 0" );

      for ( int i = 0; i < resourceNames.Length; ++i )
      {
        // The match is exact and case-sensitive, so the full resource name including its namespace
        // prefix must be given. If nothing matches, the map stays empty and every lookup falls
        // back to "controlID not found".
        if ( string.Compare( resourceName, resourceNames[i] ) == 0 )
        {
          using ( StreamReader reader = new StreamReader( asm.GetManifestResourceStream( resourceNames[i] ) ) )
          {
            if ( reader != null )
            {
              while ( !reader.EndOfStream )
              {
                string line = reader.ReadLine();

                // Lines starting with '#' are comments. An indented '#' is not treated as a
                // comment.
                if ( line.StartsWith( "#" ) )
                {
                  continue;
                }

                // The split is at the first '=' only. For example, "a = b=c" gives key "a" and
                // value "b=c". A line with no '=' is skipped.
                int colonPos = line.IndexOf( '=' );

                if ( colonPos != -1 ) 
                {                   
                  // StringDictionary.Add throws on a key already present, case-insensitively. A
                  // duplicate id in the resource stops the rest of the file from loading.
                  _ControlIDMap.Add( line.Substring( 0, colonPos ).Trim(), line.Substring( colonPos + 1 ).Trim() );
                }                
              }

              // we're done             
              break;
            }
          }
        }
      }
    }

    /// <summary>
    ///   Gets the embedded text content from an embedded resource.
    /// </summary>
    /// <param name="resourceName">The embedded resource name. To extract embedded resources, use the fully qualified resource name-the name of the resource includes the project's root namespace in the path. To display a list of resources that can be extracted for a project, use the Assembly.GetManifestResourceStream method. For more information, see the MSDN documentation.</param>
    /// <returns>
    ///   The text content of the embedded resource.
    /// </returns>
    private string GetResourceText( string resourceName )
    {
      Assembly asm = Assembly.GetExecutingAssembly();
      Debug.Assert( asm != null, "asm != null" );

      string[] resourceNames = asm.GetManifestResourceNames();
      Debug.Assert( resourceName != null, "resourceName != null" );
      Debug.Assert( resourceName.Length > 0, "resourceName > 0" );

      for ( int i = 0; i < resourceNames.Length; ++i )
      {
        if ( string.Compare( resourceName, resourceNames[i] ) == 0 )
        {
          using ( StreamReader resourceReader = new StreamReader( asm.GetManifestResourceStream( resourceNames[i] ) ) )
          {
            if ( resourceReader != null )
            {
              // Reads the whole resource at once. A name with no match falls through to null.
              return resourceReader.ReadToEnd();
            }
          }
        }
      }

      return null;
    }

    /// <summary>
    /// Sets the language to be used by LiveLink for Excel.
    /// </summary>
    public void SetLanguage(bool languagechanged, bool invalidateRibbon = false)
    {
      // The flag is set on the builder before the resolver is recreated, so the new resolver is
      // built for the newly chosen language.
      _Builder.LanguageChanged = languagechanged;
      // The new resolver replaces the cached one, so labels fetched after the next invalidate use
      // the new language.
      _Localisation = _Builder.CreateLocalisationResolver();

      System.Diagnostics.Debug.WriteLine( "SetLanguage called" );

      if ( invalidateRibbon )
      {
        _Ribbon.Invalidate();
      }

      IRennetorConnectionService connectionService = null;
      IDialogService dialogService = null;

      try
      {
        // These are short-lived instances used only for this check and message. The finally block
        // disposes them even if the check or the message box throws.
        connectionService = _Builder.CreateRennetorConnectionService();
        dialogService = _Builder.CreateDialogService();

        // if a RENNETOR server is currently connected - it needs to restart for language changes to take effect
        if ( connectionService.IsServerRunning( false ) )
        {
          dialogService.ShowMessageBox( _Localisation.Localize( "Restart_RENNETOR_server_for_changes_to_take_effect" ), "RENNETOR" );
        }
      }
      finally
      {
        if ( null != connectionService )
        {
          connectionService.Dispose();
          connectionService = null;
        }
        if ( null != dialogService )
        {
          dialogService.Dispose();
          dialogService = null;
        }
      }          
    }

    /// <summary>
    /// Enables or disables Ribbon controls (except the status icon) based on the
    /// value of the specified Boolean value.
    /// </summary>
    /// <param name="enable">True to enable the Ribbon controls; false to disable them.</param>
    /// <param name="protectAlwaysOnControls">Specify true if controls with enable state set to "always on" should not be affected; false if all controls are to be enabled/disabled.</param>
    public void EnableControls( bool enable, bool protectAlwaysOnControls = true ) 
    {           
      bool modelIsLoaded = false;
      // The server is checked again here rather than trusting _Globals.IsConnected. A model only
      // counts as loaded when the server is also reachable.
      bool isConnected = _ConnectionService.IsServerRunning( false );

      if ( isConnected && _Globals.RennetorModels != null )
      {
        if ( null != _Globals.RennetorModels.GetCurrentModel() )
        {
          modelIsLoaded = true;
        }
      }
            
      // This call resets study_sweep to modelIsLoaded. The sweep override below must therefore
      // come after it, or it would be overwritten.
      _ControlState.SetEnableState( enable, modelIsLoaded, isConnected, protectAlwaysOnControls );

      // disable sweep if not available
      if ( modelIsLoaded )
      {
        if ( !_Globals.RennetorModels.GetCurrentModel().HasSweep() )
        {
          // _ControlEnableState is the same dictionary instance that _ControlState holds. The
          // builder's state therefore sees this change too.
          _ControlEnableState["study_sweep"] = false;
        }
      }

      _ControlEnableState                   = _ControlState.ControlEnableState;
      // Without invalidating, the ribbon keeps showing cached enable states until its next
      // refresh.
      _Ribbon.Invalidate(); 
    }    

    /// <summary>
    /// Sets the specified Ribbon control's "Enabled" property value.
    /// </summary>
    /// <param name="enable">True or false.</param>
    public void EnableCloseAndServerApplicationControls( bool enable )
    {           
      // The connect button is always the opposite of the close and server-application controls.
      // This mirrors the isConnected rule in SetEnableState.
      _ControlEnableState["close_rennetor"]                = enable;
      _ControlEnableState["model_connect"]               = !enable;
      _ControlEnableState["server_menu"]                 = enable;
      _ControlEnableState["model_import_application"]    = enable;
      _ControlEnableState["model_remove_applications"]   = enable;

      _Ribbon.Invalidate();
    }

    /// <summary>
    /// Writes out a "no file" message in the filename control/button.
    /// </summary>
    public void SetNoFile()
    {
      if ( null == _Localisation )
      {
        _Localisation = _Builder.CreateLocalisationResolver();
      }
      _FilenameControlState.Text = string.Format( "<{0}>", _Localisation.Localize( "No_file" ) );
    }

    /// <summary>
    /// Updates the Ribbon's filename control to display the specified filename.
    /// </summary>
    /// <param name="filename">The filename to display in the filename control.</param>
    public void UpdateRibbon( string filename )
    {
      // A null or empty name means no file. The filename display is reset and model-dependent
      // controls turn off, while always-on controls stay as they are.
      if ( ( null == filename ) || ( filename.Length == 0 ) )
      {
        _FilenameControlState.Reset();
        EnableControls( false );
      }
      else
      {
        // grab just the filename
        string fname         = Path.GetFileName( filename );

        // crop the filename if it's too long
        if ( fname.Length > 16 )
        {
          fname              = string.Format( "{0}...", fname.Substring( 0, 14 ) );
        }

        _FilenameControlState.Text           = fname;
        if ( null == _Localisation )
        {
          _Localisation = _Builder.CreateLocalisationResolver();
        }
        _FilenameControlState.ScreenTip      = _Localisation.Localize( "Filename" );

        // The supertip keeps the full path as given, so the cropped text can still be checked.
        _FilenameControlState.SuperTip       = filename;
        // Passing false also re-enables the always-on controls, undoing an earlier call that
        // disabled them.
        EnableControls( true, false );
      }
    }

    /// <summary>
    ///   Set the default plot group menu and operations.
    /// </summary>
    public void SetMenusAndButtons( IRennetorModelService rennetorModelService )
    {
      // The plot manager is built with the current preference values. Preferences changed later do
      // not reach it until this method runs again.
      IPlotManager plotManager = new PlotManager( _Builder, rennetorModelService, _Settings.ShowProgress, _Settings.GeometryDetail );

      IRibbonBuilder builder = new RibbonDynamicContentBuilder( rennetorModelService, plotManager, _Localisation, this );
      builder.Execute();

      _DynamicMenuContent      = builder.DynamicMenuContent;
      // The visible-state dictionary is replaced, not merged. The builder's result must cover
      // every control that GetVisibilityState is asked about, or that callback throws.
      _ControlVisibleState     = builder.ControlVisibleState;
    }

    #endregion // Helper Methods      

    #region Control state (ILiveLinkRibbon.Controls)

    public void SetVisible( string controlId, bool visible, bool invalidate = true )
    {
      _ControlVisibleState[controlId] = visible;
      if ( invalidate )
      {
        Invalidate();
      }
    }

    public void SetEnable( bool enable, bool invalidate = true )
    {
      foreach ( string id in new List<string>( _ControlEnableState.Keys ) )
      {
        _ControlEnableState[id] = enable;
      }
      if ( invalidate )
      {
        Invalidate();
      }
    }

    public void Invalidate()
    {
      _Ribbon.Invalidate();
    }

    public void InvalidateControl( string controlId )
    {
      _Ribbon.InvalidateControl( controlId );
    }

    /// <summary>
    /// The control's label becomes the given label id, localized as the other labels are.
    /// </summary>
    public void ChangeButtonLabel( string controlId, string label )
    {
      _ControlIDMap[string.Format( "{0}_label", controlId )] = label;
      InvalidateControl( controlId );
    }

    #endregion
  }
}
