/*
 * Holds the enable and visibility flags, keyed by control id, that the ribbon answers from. The
 * constructor fills both dictionaries with defaults. SetEnableState then rewrites the enable
 * flags: an optional group of always-on controls follows the requested value, and the
 * server-dependent controls are forced off whenever the diagnostics report no running server. Both
 * dictionaries are handed out by reference, so the ribbon reads and edits the same objects this
 * class updates. A few ids, such as parameters_all, variables_select and help, are never changed
 * after construction.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace ExcelAddIn1
{
	/// <summary>
	/// Create the ribbon control 'enabled' state dictionary.
	/// </summary>
	public sealed class RibbonControlStateBuilder: IRibbonControlStateBuilder, IDisposable
	{
		/// <summary>
		/// Cache the diagnostics inteface shared from the caller.
		/// </summary>
		private IRennetorDiagnostics _Rennetor;

		/// <summary>
		/// Exposes the shared diagnostics so that Ribbon.SetLanguage can give it the current
		/// localisation resolver.
		/// </summary>
		public IRennetorDiagnostics RennetorDiagnostics
		{
			get
			{
				return _Rennetor;
			}
		}

		/// <summary>
		/// Cache the ribbon.
		/// </summary>
		private readonly Ribbon _Ribbon;

		public IDictionary<string, bool> ControlEnableState
		{
			get
			{
				// Returns the live dictionary, not a copy, so edits made by the ribbon land here.
				return _ControlEnableState;
			}
		}

		public IDictionary<string, bool> ControlVisibleState
		{
			get
			{
				return _ControlVisibleState;
			}
		}

		/// <summary>
		/// These fields are readonly, so only the entries change and never the dictionary object;
		/// the references the ribbon holds therefore stay valid.
		/// </summary>
		private readonly IDictionary<string, bool> _ControlEnableState = new Dictionary<string, bool> ();

		private readonly IDictionary<string, bool> _ControlVisibleState = new Dictionary<string, bool>();

		public RibbonControlStateBuilder(IRennetorDiagnostics rennetorDiagnostics, Ribbon ribbon)
		{
			if( null == rennetorDiagnostics )
			{
				throw new ArgumentNullException ("rennetorDiagnostics");
			}

			if( null == ribbon )
			{
				throw new ArgumentNullException( "ribbon" );
			}

			_Rennetor = rennetorDiagnostics;

			_Ribbon = ribbon;

			// Dictionary.Add throws on a repeated key, so each populate method may run only once,
			// as it does here.
			PopulateEnableStateDictionary();
			PopulateVisibleStateDictionary();
		}

		/// <summary>
		/// Dynamic menus set to visible by
		/// default in xml, set to false by
		/// default in the code.
		/// </summary>
		private void PopulateVisibleStateDictionary()
		{
			// Only these four ids get visibility entries, and the ribbon's visibility callback
			// needs the queried id to be present.
			_ControlVisibleState.Add ("dynamicmenu_mesh",	false);
			_ControlVisibleState.Add ("plot_mesh",			true);
			_ControlVisibleState.Add ("dynamicmenu_geom",	false);
			_ControlVisibleState.Add ("plot_geom",			true);
		}

		/// <summary>
		/// Populate the dictionary with default states.
		/// Send to the Ribbon on Load and then, for each Get...State
		/// call.
		/// </summary>
		private  void PopulateEnableStateDictionary()
		{
			// Model file menu
			_ControlEnableState.Add ("model_status",		true);
			_ControlEnableState.Add ("model_open",			true);
			_ControlEnableState.Add ("model_save",			false);
			_ControlEnableState.Add ("model_saveas",		false);
			_ControlEnableState.Add ("insert_graphics",		false);

			// Rennetor menu
			_ControlEnableState.Add ("break_link",			true);
			_ControlEnableState.Add ("open_preferences",	true);

			// Parameters
			_ControlEnableState.Add ("splitbutton_parameters",	false);
			// parameters_all and parameters_menu are not touched by SetEnableState, so these
			// defaults stay in force.
			_ControlEnableState.Add ("parameters_all",			true);
			_ControlEnableState.Add ("parameters_menu",			true);
			_ControlEnableState.Add ("parameters_extern",		false);

			// Variables
			_ControlEnableState.Add ("splitbutton_variables",	false);
			// Apart from the split button and function, the variables controls are not touched by
			// SetEnableState and keep these values.
			_ControlEnableState.Add ("variables_all",			true);
			_ControlEnableState.Add ("variables_menu",			true);
			_ControlEnableState.Add ("variables_extern",		true);
			_ControlEnableState.Add ("variables_select",		true);
			_ControlEnableState.Add ("function",				false);

			// Update
			_ControlEnableState.Add ("splitbutton_update_definitions",	false);

			_ControlEnableState.Add ("update_definitions",			false);
			_ControlEnableState.Add ("update_definitions_menu",		false);
			_ControlEnableState.Add ("update_definitions_all",		false);
			_ControlEnableState.Add ("update_definitions_selected",	false);

			// View menu
			_ControlEnableState.Add ("plot_geom",			false);
			_ControlEnableState.Add ("dynamicmenu_geom",	true);
			_ControlEnableState.Add ("plot_mesh",			false);
			_ControlEnableState.Add ("dynamicmenu_mesh",	true);


			//admin stuff
			_ControlEnableState.Add ("study_compute",		false);
			_ControlEnableState.Add ("study_sweep",			false);
			_ControlEnableState.Add ("dynamicmenu_study",	false);

			_ControlEnableState.Add ("dynamicmenu_plotgroups",		false);
			_ControlEnableState.Add ("plotgroups_plotsettings",		false);


			_ControlEnableState.Add ("results_derived",false);
			_ControlEnableState.Add ("results_pointdata",false);
			_ControlEnableState.Add ("results_particle",false);
			_ControlEnableState.Add ("results_interp",false);
			_ControlEnableState.Add ("results_tables",false);
			_ControlEnableState.Add ("results_update",false);

			_ControlEnableState.Add ("material_settings",true);
			_ControlEnableState.Add ("material_new",true);
			_ControlEnableState.Add ("material_append",true);
			_ControlEnableState.Add ("material_batch",true);

			// documentation and help are outside both groups in SetEnableState, so they stay
			// enabled.
			_ControlEnableState.Add ("documentation",true);
			_ControlEnableState.Add ("help",true);
			// close_rennetor starts disabled and afterwards follows the server-dependent rule in
			// SetEnableState.
			_ControlEnableState.Add ("close_rennetor",false);
		}

		/// <summary>
		/// Assume to be always be called just after Ribbon Load event.
		/// </summary>
		/// <param name="enable"></param>
		/// <param name="protectAlwaysOnControls">Do we protect the model status etc ?</param>
		public void SetEnableState( bool enable, bool protectAlwaysOnControls=true )
		{
			Debug.Assert(null != _Rennetor, "_Rennetor != null");

			if( !protectAlwaysOnControls )
			{
				// These eight controls follow enable only when protection is off. For example,
				// EnableControls(false) keeps them as they were, while UpdateRibbon's call with
				// false turns them on.
				_ControlEnableState["model_status"] = enable;
				_ControlEnableState["model_open"] = enable;
				_ControlEnableState["break_link"] = enable;
				_ControlEnableState["open_preferences"] = enable;

				_ControlEnableState["material_settings"] = enable;
				_ControlEnableState["material_new"] = enable;
				_ControlEnableState["material_append"] = enable;
				_ControlEnableState["material_batch"] = enable;
			}

			// Controls below are protected by runnning server as well
			if( !_Rennetor.IsServerRunning( _Ribbon, false ) )
			{
				// Only the local copy changes, after the always-on group has been written, so
				// those eight keep the caller's value while every id below goes off. For example,
				// EnableControls(true, false) with no server leaves model_open true but model_save
				// and results_update false.
				enable = false;
			}

			_ControlEnableState["model_save"] = enable;
			_ControlEnableState["model_saveas"] = enable;
			_ControlEnableState["insert_graphics"] = enable;

			_ControlEnableState["splitbutton_parameters"] = enable;
			_ControlEnableState["parameters_extern"] = enable;

			_ControlEnableState["splitbutton_variables"] = enable;
			_ControlEnableState["function"] = enable;

			_ControlEnableState["splitbutton_update_definitions"] = enable;
			_ControlEnableState["update_definitions"] = enable;
			_ControlEnableState["update_definitions_menu"] = enable;
			_ControlEnableState["update_definitions_all"] = enable;
			_ControlEnableState["update_definitions_selected"] = enable;

			_ControlEnableState["plot_geom"] = enable;
			_ControlEnableState["dynamicmenu_geom"] = enable;
			_ControlEnableState["plot_mesh"] = enable;
			_ControlEnableState["dynamicmenu_mesh"] = enable;

			_ControlEnableState["study_compute"] = enable;
			_ControlEnableState["dynamicmenu_study"] = enable;
			_ControlEnableState["study_sweep"] = enable;

			_ControlEnableState["dynamicmenu_plotgroups"] = enable;
			_ControlEnableState["plotgroups_plotsettings"] = enable;

			_ControlEnableState["results_pointdata"] = enable;
			_ControlEnableState["results_interp"] = enable;
			_ControlEnableState["results_derived"] = enable;
			_ControlEnableState["results_particle"] = enable;
			_ControlEnableState["results_tables"] = enable;
			_ControlEnableState["results_update"] = enable;


			// The same rule also overrides any value that EnableCloseControls set earlier.
			_ControlEnableState["close_rennetor"] = enable;
		}

		/// <summary>
		/// This disposes the diagnostics that Ribbon.Init passed in. Disposing this builder
		/// therefore also disposes the instance reached through RennetorDiagnostics.
		/// </summary>
		public void Dispose()
		{
			if( null != _Rennetor )
			{
				_Rennetor.Dispose();
				_Rennetor = null;
			}
		}
	}
}
