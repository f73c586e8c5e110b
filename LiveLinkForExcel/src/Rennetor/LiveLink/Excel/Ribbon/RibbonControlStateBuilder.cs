/*
 * Keeps the ribbon's enabled and visible flags in two tables keyed by control ID, fills them with
 * defaults when constructed, and recomputes the enabled flags from whether a model is loaded and
 * whether a server is connected. The properties hand out the tables themselves rather than copies,
 * so the ribbon's callbacks read the same entries that SetEnableState writes. When no model is
 * loaded, SetEnableState also calls back into the owning ribbon to show the "no file" text, so the
 * ribbon has to be fully set up before it is called.
 */
namespace Rennetor.LiveLink.Excel.Ribbon
{
  using System;
  using System.Collections.Generic;

  public sealed class RibbonControlStateBuilder : IRibbonControlStateBuilder
  {
    private readonly Ribbon                    _Ribbon;
    /// <summary>
    /// Reading an ID that is missing from this table through the indexer throws
    /// KeyNotFoundException, so each control whose enabled state the ribbon asks for needs an entry
    /// here.
    /// </summary>
    private readonly IDictionary<string, bool> _ControlEnableState = new Dictionary<string, bool>();
    private readonly IDictionary<string, bool> _ControlVisibleState = new Dictionary<string, bool>();

    public IDictionary<string, bool> ControlEnableState { get { return _ControlEnableState; } }

    public IDictionary<string, bool> ControlVisibleState { get { return _ControlVisibleState; } }


    /// <summary>
    /// Both tables are filled here, so they are complete before any caller can read them through
    /// the properties.
    /// </summary>
    public RibbonControlStateBuilder( Ribbon ribbon )
    {
      if ( null == ribbon )
      {
        throw new ArgumentNullException( "ribbon" );
      }

      _Ribbon                              = ribbon;

      this.PopulateEnableStateDictionary();
      this.PopulateVisibleStateDictionary();
    }


    /// <summary>
    /// Each view pair starts with its static button shown and its dynamic menu hidden, for example
    /// plot_mesh visible and dynamicmenu_mesh hidden.
    /// </summary>
    private void PopulateVisibleStateDictionary()
    {
      _ControlVisibleState.Add( "dynamicmenu_mesh", false );
      _ControlVisibleState.Add( "plot_mesh", true );
      _ControlVisibleState.Add( "dynamicmenu_geom", false );
      _ControlVisibleState.Add( "plot_geom", true );
    }

    /// <summary>
    /// Add throws ArgumentException on a duplicate key, so each ID may appear only once. Controls
    /// that need a loaded model or a server start disabled, and the rest start enabled.
    /// </summary>
    private void PopulateEnableStateDictionary()
    {
      _ControlEnableState.Add( "model_status", true );
      _ControlEnableState.Add( "splitbutton_server", true );
      _ControlEnableState.Add( "model_server", true );
      _ControlEnableState.Add( "model_connect", true );
      _ControlEnableState.Add( "server_menu", false );
      _ControlEnableState.Add( "splitbutton_applications", true );
      _ControlEnableState.Add( "applications", true );
      _ControlEnableState.Add( "model_import_application", false );
      _ControlEnableState.Add( "model_remove_applications", false );
      _ControlEnableState.Add( "model_run_application", true );
      _ControlEnableState.Add( "model_rennetor_server", true );
      _ControlEnableState.Add( "model_open", true );
      _ControlEnableState.Add( "model_save", false );
      _ControlEnableState.Add( "model_saveas", false );
      _ControlEnableState.Add( "insert_graphics", false );
      _ControlEnableState.Add( "break_link", true );
      _ControlEnableState.Add( "open_preferences", true );
      _ControlEnableState.Add( "splitbutton_parameters", false );
      _ControlEnableState.Add( "parameters_all", true );
      _ControlEnableState.Add( "parameters_menu", true );
      _ControlEnableState.Add( "parameters_extern", false );
      _ControlEnableState.Add( "splitbutton_variables", false );
      _ControlEnableState.Add( "variables_all", true );
      _ControlEnableState.Add( "variables_menu", true );
      _ControlEnableState.Add( "variables_extern", true );
      _ControlEnableState.Add( "variables_select", true );
      _ControlEnableState.Add( "function", false );
      _ControlEnableState.Add( "splitbutton_update_definitions", false );
      _ControlEnableState.Add( "update_definitions", false );
      _ControlEnableState.Add( "update_definitions_menu", false );
      _ControlEnableState.Add( "update_definitions_all", false );
      _ControlEnableState.Add( "update_definitions_selected", false );
      _ControlEnableState.Add( "plot_geom", false );
      _ControlEnableState.Add( "dynamicmenu_geom", true );
      _ControlEnableState.Add( "plot_mesh", false );
      _ControlEnableState.Add( "dynamicmenu_mesh", true );
      _ControlEnableState.Add( "study_compute", false );
      _ControlEnableState.Add( "study_sweep", false );
      _ControlEnableState.Add( "dynamicmenu_study", false );
      _ControlEnableState.Add( "dynamicmenu_plotgroups", false );
      _ControlEnableState.Add( "plotgroups_plotsettings", false );
      _ControlEnableState.Add( "results_derived", false );
      _ControlEnableState.Add( "results_pointdata", false );
      _ControlEnableState.Add( "results_particle", false );
      _ControlEnableState.Add( "results_interp", false );
      _ControlEnableState.Add( "results_tables", false );
      _ControlEnableState.Add( "results_update", false );
      _ControlEnableState.Add( "material_settings", true );
      _ControlEnableState.Add( "material_new", true );
      _ControlEnableState.Add( "material_append", true );
      _ControlEnableState.Add( "material_batch", true );
      _ControlEnableState.Add( "documentation", true );
      _ControlEnableState.Add( "help", true );
      _ControlEnableState.Add( "close_rennetor", false );
    }

    /// <summary>
    /// Sets three groups of controls in turn: the always-on controls, the controls that need a
    /// model, and the controls that need a connection. For example, enable=false,
    /// modelIsLoaded=false, isConnected=true and protectAlwaysOnControls=true shows the no-file
    /// text, leaves the always-on group unchanged, disables every model control, disables
    /// model_connect, and enables model_import_application, model_remove_applications and
    /// close_rennetor.
    /// </summary>
    public void SetEnableState( bool enable, bool modelIsLoaded, bool isConnected, bool protectAlwaysOnControls = true )
    {
      if ( !modelIsLoaded )
      {
        // This only changes the filename text; redrawing the ribbon is left to the caller.
        _Ribbon.SetNoFile();
      }

      // Only in this branch does enable have any effect; otherwise the always-on controls keep the
      // values they already have.
      if ( !protectAlwaysOnControls )
      {
        _ControlEnableState["splitbutton_server"] = enable;
        _ControlEnableState["model_server"] = enable;
        _ControlEnableState["model_status"] = enable;
        _ControlEnableState["model_open"] = enable;
        _ControlEnableState["break_link"] = enable;
        _ControlEnableState["open_preferences"] = enable;
        _ControlEnableState["material_settings"] = enable;
        _ControlEnableState["material_new"] = enable;
        _ControlEnableState["material_append"] = enable;
        _ControlEnableState["material_batch"] = enable;
        _ControlEnableState["splitbutton_applications"] = enable;
        _ControlEnableState["model_run_application"] = enable;
        _ControlEnableState["model_rennetor_server"] = enable;
        _ControlEnableState["applications"] = enable;
      }

      // These flags follow modelIsLoaded whatever enable is. IDs that are not assigned anywhere in
      // this method, such as parameters_all or variables_menu, keep their seeded values.
      _ControlEnableState["model_save"] = modelIsLoaded;
      _ControlEnableState["model_saveas"] = modelIsLoaded;
      _ControlEnableState["insert_graphics"] = modelIsLoaded;
      _ControlEnableState["splitbutton_parameters"] = modelIsLoaded;
      _ControlEnableState["parameters_extern"] = modelIsLoaded;
      _ControlEnableState["splitbutton_variables"] = modelIsLoaded;
      _ControlEnableState["function"] = modelIsLoaded;
      _ControlEnableState["splitbutton_update_definitions"] = modelIsLoaded;
      _ControlEnableState["update_definitions"] = modelIsLoaded;
      _ControlEnableState["update_definitions_menu"] = modelIsLoaded;
      _ControlEnableState["update_definitions_all"] = modelIsLoaded;
      _ControlEnableState["update_definitions_selected"] = modelIsLoaded;
      _ControlEnableState["plot_geom"] = modelIsLoaded;
      _ControlEnableState["dynamicmenu_geom"] = modelIsLoaded;
      _ControlEnableState["plot_mesh"] = modelIsLoaded;
      _ControlEnableState["dynamicmenu_mesh"] = modelIsLoaded;
      _ControlEnableState["study_compute"] = modelIsLoaded;
      _ControlEnableState["dynamicmenu_study"] = modelIsLoaded;
      _ControlEnableState["study_sweep"] = modelIsLoaded;
      _ControlEnableState["dynamicmenu_plotgroups"] = modelIsLoaded;
      _ControlEnableState["plotgroups_plotsettings"] = modelIsLoaded;
      _ControlEnableState["results_pointdata"] = modelIsLoaded;
      _ControlEnableState["results_interp"] = modelIsLoaded;
      _ControlEnableState["results_derived"] = modelIsLoaded;
      _ControlEnableState["results_particle"] = modelIsLoaded;
      _ControlEnableState["results_tables"] = modelIsLoaded;
      _ControlEnableState["results_update"] = modelIsLoaded;

      // model_connect is the inverse of the connection flag, so the connect button is active only
      // while no server is connected.
      _ControlEnableState["model_connect"]               = !isConnected;
      _ControlEnableState["model_import_application"]    = isConnected;
      _ControlEnableState["model_remove_applications"]   = isConnected;
      _ControlEnableState["close_rennetor"]                = isConnected;

    }
  }
}
