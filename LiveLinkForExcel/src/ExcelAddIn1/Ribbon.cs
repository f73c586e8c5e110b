/*
 * Serves the Office ribbon for the add-in through COM callbacks. It returns the ribbon XML,
 * answers enable, visibility, label, tip, image and dynamic-menu queries from cached state, and
 * turns clicks into commands built by a command factory. Init has to run before the callbacks
 * because it creates the globals, the service builder, the control state builder whose enable
 * dictionary this class shares, the control id map read from an embedded text resource, and the
 * command factory. Labels and tips are found by looking up the control id plus a suffix in that
 * map and then localised by a resolver that is created on first use. UpdateRibbon and
 * EnableControls end by invalidating the ribbon so that Office asks the callbacks again, while
 * SetMenusAndButtons only swaps the cached dynamic content and visibility.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Windows.Forms;
using System.IO;

using Microsoft.Office.Core;


namespace ExcelAddIn1
{
	/// <summary>
	/// ComVisible lets Office reach the public callback methods through COM.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible( true )]
	public class Ribbon : IRibbonExtensibility, ILiveLinkRibbon
	{
		private IRibbonUI _Ribbon;

		/// <summary>
		/// Maps a control id plus a suffix, for example "model_open_label", to a label key. It is
		/// filled once by PopulateControlIDMap, and StringDictionary compares keys without regard
		/// to case.
		/// </summary>
		private StringDictionary _ControlIDMap = new StringDictionary();

		/// <summary>
		/// After Init this refers to the same dictionary object as the control state builder's
		/// ControlEnableState, so changes made through either one are seen by both.
		/// </summary>
		private IDictionary<string, bool> _ControlEnableState = new Dictionary<string, bool>();

		/// <summary>
		/// This starts as the state builder's visibility dictionary and is replaced by the dynamic
		/// content builder's dictionary in SetMenusAndButtons.
		/// </summary>
		private IDictionary<string, bool> _ControlVisibleState = new Dictionary<string, bool>();

		/// <summary>
		/// Holds the text and tips read by the three filename callbacks; UpdateRibbon and SetNoFile
		/// write to it.
		/// </summary>
		private FileNameControlState _FilenameControlState = new FileNameControlState();

		/// <summary>
		/// Holds the dynamic menu content keyed by control id; it is replaced in
		/// SetMenusAndButtons.
		/// </summary>
		private DynamicMenuContent _DynamicMenuContent = new DynamicMenuContent();

		/// <summary>
		/// Cache the current constants.
		/// </summary>
		private readonly IConstants _Constants = new Constants();

		/// <summary>
		/// Cache the current plot group
		/// that is related to the current
		/// selecet plot group action.
		/// </summary>
		private string _PlotGroupTag = "";

		/// <summary>
		/// Exposed property for _PlotGroupTag
		/// </summary>
		public string PlotGroupTag
		{
			get
			{
				return _PlotGroupTag;
			}

			set
			{
				_PlotGroupTag = value;
			}
		}

		/// <summary>
		/// Get the Tab Text from the constants.
		/// </summary>
		private string ribbonLabel
		{
			get
			{
				// _Constants is readonly and initialised inline, and the empty-string fallback
				// covers a null value.
				if( _Constants != null )
				{
					return _Constants.RibbonTabText;
				}

				return String.Empty;
			}
		}

		private readonly IExcelAddinSettings _Settings = new ExcelAddinSettings();

		private IExcelAddinGlobals _Globals;

		private ICommonServiceBuilder _Builder;
		/// <summary>
		/// Used to build key services in a clean manner.
		/// FxCop suggestion to make this a read-only property.
		/// </summary>
		public ICommonServiceBuilder Builder
		{
			get
			{
				return _Builder;
			}
		}

		private LLutil.ILocalisationResolver _Localisation;

		private ICommandFactory _CommandFactory;

		private IRibbonControlStateBuilder _ControlState;

		/// <summary>
		/// Changed into a readonly property, after
		/// FxCop suggestion.
		/// </summary>
		public IRibbonUI RibbonUI
		{
			get
			{
				return _Ribbon;
			}
		}

		public Ribbon()
		{
		}

		#region IRibbonExtensibility Members

		public string GetCustomUI( string ribbonID )
		{
			Debug.WriteLine( "CoRegisterMessageFilter" );
			// The add-in is registered as the COM message filter, and the previous filter is
			// stored in its oldMessageFilter, before Office gets the ribbon XML. _Globals is set
			// only by Init, so Init must run before this call. GetResourceText returns null when
			// no resource has that name.
			NativeMethods.CoRegisterMessageFilter( _Globals.ThisAddIn, out _Globals.ThisAddIn.oldMessageFilter );
			Debug.WriteLine( "Excel GetCustomUI called... composing Ribbon XML about to start" );
			return GetResourceText( "ExcelAddIn1.Ribbon.xml" );
		}

		public void Ribbon_Load( IRibbonUI ribbonUI )
		{
			// Office hands over the ribbon object here. The Invalidate calls in EnableControls,
			// EnableCloseControls and SetLanguage use it, so they must not run before the ribbon
			// has loaded.
			_Ribbon = ribbonUI;
		}

		#endregion

		#region Initialiseation
		public void Init()
		{
			_Globals = new ExcelAddinGlobals();

			// The builder receives the settings and globals created here, so the services it
			// builds can use the same instances.
			_Builder = new CommonServiceBuilder
				{
					Settings = _Settings,
					Globals = _Globals
				};

			IDialogService dialogService = new DialogService();

			// Minor design defic. in that this class 
			// has to reference the globals MultiRENNETOR flag
			IRennetorDiagnostics rennetor = new RennetorDiagnostics( dialogService, _Globals );

			// The state builder's constructor fills the default enable and visibility
			// dictionaries, which are taken over on the next two lines.
			_ControlState = new RibbonControlStateBuilder( rennetor, this );

			_ControlEnableState = _ControlState.ControlEnableState;

			_ControlVisibleState = _ControlState.ControlVisibleState;

			// The map has to be filled before any label, tip or keytip callback runs, or every
			// lookup returns the fallback text.
			PopulateControlIDMap( "ExcelAddIn1.Resources.ControlIdMap.txt" );

			_CommandFactory = new CommandFactory( _Builder, _Globals, this, _Settings );
		}

		#endregion

		#region Callbacks

		public bool GetEnableState( IRibbonControl control )
		{
			// This uses an indexer lookup, so a control id that has no entry throws
			// KeyNotFoundException instead of defaulting.
			return _ControlEnableState[control.Id];
		}
		public bool GetVisibilityState( IRibbonControl control )
		{
			// After SetMenusAndButtons has run, these answers come from the dynamic content
			// builder's dictionary.
			return _ControlVisibleState[control.Id];
		}

		public void RibbonClickCallback( IRibbonControl control )
		{
			// A new command is created from the control id on every click and executed at once.
			ICommand command = _CommandFactory.Create( control.Id );

			command.Execute();
		}

		public void DynamicMenuItemSelected( IRibbonControl control )
		{
			ICommand command = null;

			// All four prefixes pass the control's Id and Tag to CreateDynamic unchanged; the
			// prefix test only decides whether the id belongs to a known dynamic menu.
			if( control.Id.StartsWith( "dynamicmenu_geom" ) )
			{
				command = _CommandFactory.CreateDynamic( control.Id, control.Tag );
			}
			else if( control.Id.StartsWith( "dynamicmenu_mesh" ) )
			{
				command = _CommandFactory.CreateDynamic( control.Id, control.Tag );
			}
			else if( control.Id.StartsWith( "dynamicmenu_study" ) )
			{
				command = _CommandFactory.CreateDynamic( control.Id, control.Tag );
			}
			else if( control.Id.StartsWith( "dynamicmenu_plotgroups" ) )
			{
				command = _CommandFactory.CreateDynamic( control.Id, control.Tag );
			}
			else
			{
				Debug.WriteLine( string.Format( "Dynamic menu item type not found for: {0}", control.Id ) );
			}

			command.Execute();
		}

		public string GetScreentip( IRibbonControl control )
		{
			if( null == _Localisation )
			{
				// The resolver is created lazily by whichever text callback runs first, and
				// SetLanguage replaces it.
				_Localisation = _Builder.CreateLocalisationResolver();
			}

			// For example, the id "model_open" is looked up as "model_open_screentip". A missing
			// key yields "controlID not found", and that text is then passed to the resolver.
			return _Localisation.LocalizeAndCapitalize( GetLabelID( control.Id + "_screentip" ), false );
		}

		public string GetSupertip( IRibbonControl control )
		{
			if( null == _Localisation )
			{
				_Localisation = _Builder.CreateLocalisationResolver();
			}

			return _Localisation.LocalizeAndCapitalize( GetLabelID( control.Id + "_supertip" ), false );
		}

		public string GetDescription( IRibbonControl control )
		{
			if( null == _Localisation )
			{
				_Localisation = _Builder.CreateLocalisationResolver();
			}

			return _Localisation.LocalizeAndCapitalize( GetLabelID( control.Id + "_description" ), false );
		}

		public string GetLabel( IRibbonControl control )
		{
			if( null == _Localisation )
			{
				_Localisation = _Builder.CreateLocalisationResolver();
			}

			Debug.Assert( ( null != _Localisation ), "null != _Localisation" );

			// Labels use LocalizeAndCapitalizeAll, while the tip and description callbacks use
			// LocalizeAndCapitalize with false.
			string retStr = _Localisation.LocalizeAndCapitalizeAll( GetLabelID( control.Id + "_label" ) );

			Debug.Assert( !String.IsNullOrEmpty( retStr ), "!String.IsNullOrEmpty(result)" );

			return retStr;
		}

		public string GetKeytip( IRibbonControl control )
		{
			// Keytips return the mapped text directly, without localisation.
			return GetLabelID( control.Id + "_keytip" );
		}

		public string GetContent( IRibbonControl control )
		{
			return _DynamicMenuContent[control.Id];
		}

		public string GetFilenameText( IRibbonControl control )
		{
			return _FilenameControlState.Text;
		}

		public string GetFilenameScreentip( IRibbonControl control )
		{
			return _FilenameControlState.ScreenTip;
		}

		public string GetFilenameSupertip( IRibbonControl control )
		{
			return _FilenameControlState.SuperTip;
		}

		/// <summary>
		/// Helper method to get the icon associated
		/// with the Id of a given conrol.  
		/// </summary>
		/// <param name="control"></param>
		/// <returns></returns>
		// Note: Line to long to work with FxCop
		[SuppressMessage( "Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity" )]
		public object GetImage( IRibbonControl control )
		{
			object retObj = null;

			// Several ids share one image, such as "model_open" and "group_file". Any id not
			// listed gets the undefined-material image and a debug line, so this method never
			// returns null for a missing entry.
			switch( control.Id )
			{
			case "model_status":
				retObj = Properties.Resources.llexcel_rennetor_modelroot;
				break;

			case "model_open":
			case "group_file":
				retObj = Properties.Resources.llexcel_open;
				break;

			case "model_save":
				retObj = Properties.Resources.llexcel_save;
				break;

			case "model_saveas":
				retObj = Properties.Resources.llexcel_saveas;
				break;

			case "insert_graphics":
				retObj = Properties.Resources.llexcel_file_graphics;
				break;

			case "break_link":
			case "group_edit":
				retObj = Properties.Resources.llexcel_removecomment;
				break;

			case "open_preferences":
				retObj = Properties.Resources.llexcel_preferences;
				break;

			case "parameters_all":
			case "group_settings":
				retObj = Properties.Resources.llexcel_parameters;
				break;

			case "parameters_extern":
				retObj = Properties.Resources.llexcel_parameters_filter;
				break;

			case "variables_all":
			case "variables_menu":
				retObj = Properties.Resources.llexcel_variable;
				break;

			case "variables_extern":
				retObj = Properties.Resources.llexcel_variables_filter;
				break;

			case "variables_select":
				retObj = Properties.Resources.llexcel_variables_select;
				break;

			case "function":
				retObj = Properties.Resources.llexcel_function;
				break;

			case "update_definitions":
			case "update_definitions_menu":
				retObj = Properties.Resources.llexcel_settings_update;
				break;

			case "update_definitions_all":
				retObj = Properties.Resources.llexcel_updateall;
				break;

			case "update_definitions_selected":
				retObj = Properties.Resources.llexcel_update_selected;
				break;

			case "plot_geom":
			case "dynamicmenu_geom":
			case "group_view":
				retObj = Properties.Resources.llexcel_geometry;
				break;

			case "plot_mesh":
			case "dynamicmenu_mesh":
				retObj = Properties.Resources.llexcel_mesh;
				break;

			case "study_compute":
				retObj = Properties.Resources.llexcel_solver_compute;
				break;

			case "study_sweep":
				retObj = Properties.Resources.llexcel_sweep_settings;
				break;

			case "group_study":
			case "dynamicmenu_study":
				retObj = Properties.Resources.llexcel_study;
				break;

			case "group_plotgroups":
			case "dynamicmenu_plotgroups":
				retObj = Properties.Resources.llexcel_plotgroup;
				break;

			case "plotgroups_plotsettings":
				retObj = Properties.Resources.llexcel_plotsettings;
				break;

			case "results_derived":
			case "group_results":
				retObj = Properties.Resources.llexcel_derivedvalues;
				break;

			case "results_pointdata":
				retObj = Properties.Resources.llexcel_pointevaluation;
				break;

			case "results_particle":
				retObj = Properties.Resources.llexcel_particles;
				break;

			case "results_interp":
				retObj = Properties.Resources.llexcel_interpolation;
				break;

			case "results_tables":
				retObj = Properties.Resources.llexcel_tables;
				break;

			case "results_update":
				retObj = Properties.Resources.llexcel_results_update;
				break;

			case "material_settings":
				retObj = Properties.Resources.llexcel_material_constant;
				break;

			case "materialexport":
			case "material_new":
				retObj = Properties.Resources.llexcel_material_new;
				break;

			case "material_append":
				retObj = Properties.Resources.llexcel_material_append;
				break;

			case "material_batch":
				retObj = Properties.Resources.llexcel_material_multiple;
				break;

			case "documentation":
			case "group_help":
				retObj = Properties.Resources.llexcel_help_desk;
				break;

			case "help":
				retObj = Properties.Resources.llexcel_dynamic_help;
				break;

			case "close_rennetor":
				retObj = Properties.Resources.llexcel_close_rennetor;
				break;

			default:
				retObj = Properties.Resources.llexcel_material_undefined;
				Debug.WriteLine( string.Format
					(
					  "Cannot find icon for: {0}", control.Id
					 )
				);
				break;
			}
			return retObj;
		}

		public string GetTabLabel( IRibbonControl control )
		{
			return ribbonLabel;
		}

		#endregion

		#region Helpers

		/// <summary>
		/// Get the LiveLink Label.
		/// </summary>
		private string GetLabelID( string controlID )
		{
			try
			{
				// The result is either the mapped value or the text "controlID not found".
				if( _ControlIDMap.ContainsKey( controlID ) )
				{
					string lookupStr = _ControlIDMap[controlID];
					return lookupStr;
				}
				else
				{
					Debug.WriteLine( string.Format( "controlIDMap key not found: {0}", controlID ) );
					return "controlID not found";
				}
			}
			catch( KeyNotFoundException knfe )
			{
				Debug.WriteLine( knfe );
				Debug.WriteLine( string.Format( "controlIDMap key not found: {0}", controlID ) );
				return "controlID not found";
			}
		}

		private void PopulateControlIDMap( string resourceName )
		{
			// Get the current assembly.
			Assembly a = Assembly.GetExecutingAssembly();

			Debug.Assert( ( null != a ), "null != asm" );

			// Get all the resources in this assembly.
			string[] resourceNames = a.GetManifestResourceNames();

			Debug.Assert( ( null != resourceNames ), "null != resourceNames" );
			Debug.Assert( ( resourceNames.Length > 0 ), "resourceNames.Length > 0" );

			// Find the requested resource.
			for( int i = 0; i < resourceNames.Length; i++ )
			{
				// The resource name has to match exactly, including case. If no resource matches,
				// the map stays empty.
				if( String.Compare( resourceName, resourceNames[i] ) == 0 )
				{
					// Found it, so get a stream reader for the resource.
					using( StreamReader sr =
						   new StreamReader( a.GetManifestResourceStream( resourceNames[i] ) ) )
					{
						if( null != sr )
						{
							// Return the contents.
							while( !sr.EndOfStream )
							{
								string curLine = sr.ReadLine();
								// Lines starting with "#" are skipped, and so are lines without
								// "=". The text is split at the first "=", so "x_label = A=B"
								// stores key "x_label" with value "A=B". StringDictionary.Add
								// throws ArgumentException on a repeated key.
								if( !curLine.StartsWith( "#" ) )
								{
									int equalsIndex = curLine.IndexOf( '=' );
									if( -1 != equalsIndex )
									{
										_ControlIDMap.Add( curLine.Substring( 0, equalsIndex ).Trim(), curLine.Substring( equalsIndex + 1 ).Trim() );
									}
								}
							}
							// Once the matching resource has been read, the search stops.
							break;
						}
					} //using
				}
			}
		}

		private string GetResourceText( string resourceName )
		{
			// Get the current assembly.
			Assembly a = Assembly.GetExecutingAssembly();
			Debug.Assert( ( null != a ), "asm != null" );

			// Get all the resources in this assembly.
			string[] resourceNames = a.GetManifestResourceNames();

			Debug.Assert( ( null != resourceName ), "resourceName != null" );
			Debug.Assert( ( resourceName.Length > 0 ), "resourceName > 0" );

			// Find the requested resource. 
			for( int i = 0; i < resourceNames.Length; i++ )
			{
				// Returns the whole resource text, or null after the loop when no resource name
				// matches.
				if( String.Compare( resourceName, resourceNames[i] ) == 0 )
				{
					// Found it, so get a stream reader for the resource.
					using( StreamReader sr = 
							new StreamReader( a.GetManifestResourceStream( resourceNames[i] ) ) )
					{
						if( null != sr )
						{
							// Return the contents.
							return sr.ReadToEnd();
						}
					} //using
				}
			}
			return null;
		}

		/// <summary>
		/// Called at form load.
		/// </summary>
		/// <param name="languagechanged"></param>
		/// <param name="invalidateRibbon"></param>
		public void SetLanguage( bool languagechanged, bool invalidateRibbon = false )
		{
			_Builder.LanguageChanged = languagechanged;

			// The resolver is replaced rather than reused, and the same instance is given to the
			// shared diagnostics so that its messages follow the new language.
			_Localisation = _Builder.CreateLocalisationResolver();

			Debug.WriteLine( "SetLanguage called" );

			_ControlState.RennetorDiagnostics.Localisation = _Localisation;

			if( invalidateRibbon )
			{
				// Office re-reads labels only after Invalidate, so without the flag the new
				// language shows up on the next invalidation.
				_Ribbon.Invalidate();
			}

			IRennetorDiagnostics rennetor = null;

			IDialogService dialogService = null;

			try
			{
				// A separate diagnostics object and dialog service are used only for this check,
				// and the finally block disposes both even if the check or the message box throws.
				rennetor = _Builder.CreateRennetorDiagnostics();

				dialogService = _Builder.CreateDialogService();

				if( rennetor.IsServerRunning( this, false ) )
				{
					dialogService.ShowMessageBox( _Localisation.Localize( "Restart_RENNETOR_server_for_changes_to_take_effect" ), "RENNETOR" );
				}
			}
			finally
			{
				if( null != rennetor )
				{
					rennetor.Dispose();
					rennetor = null;
				}

				if( null != dialogService )
				{
					dialogService.Dispose();
					dialogService = null;
				}
			}
		}

		public void EnableControls( bool enable, bool protectAlwaysOnControls = true )
		{
			// With protectAlwaysOnControls left true, the always-on controls keep their values and
			// only the server-dependent controls follow enable.
			_ControlState.SetEnableState( enable, protectAlwaysOnControls );

			// The builder returns the same dictionary object, so this assignment keeps the shared
			// reference.
			_ControlEnableState = _ControlState.ControlEnableState;

			_Ribbon.Invalidate();
		}
		/// <summary>
		/// Use this method when we want to enable 
		/// only the close button.
		/// </summary>
		/// <param name="enable"></param>
		public void EnableCloseControls( bool enable )
		{
			// This writes into the dictionary shared with the state builder, and a later
			// SetEnableState recalculates close_rennetor from its own rule.
			_ControlEnableState["close_rennetor"] = enable;
			_Ribbon.Invalidate();

		}

		public void SetNoFile()
		{
			if( null == _Localisation )
			{
				_Localisation = _Builder.CreateLocalisationResolver();
			}

			// Only the text changes here; the screentip and supertip keep their previous values.
			_FilenameControlState.Text = String.Format("<{0}>", _Localisation.Localize( "No_file" ) );
		}

		public void UpdateRibbon( string filename )
		{
			// Handle the new model
			if( filename == null || filename.Length == 0 )
			{
				// A null or empty name resets the filename display and disables the
				// server-dependent controls, while the always-on controls keep their state.
				_FilenameControlState.Reset();
				EnableControls( false );
				return;
			}

			string onlyFilename = Path.GetFileName( filename );

			// Names over 16 characters keep their first 14 and gain "...". For example,
			// "very_long_model_name.mph" becomes "very_long_mode...", while a 16-character name
			// stays whole.
			if( onlyFilename.Length > 16 )
			{
				onlyFilename = String.Format( "{0}...", onlyFilename.Substring( 0, 14 ) );
			}

			// Update the filename text
			_FilenameControlState.Text = onlyFilename;
			if( null == _Localisation )
			{
				_Localisation = _Builder.CreateLocalisationResolver();
			}
			_FilenameControlState.ScreenTip = _Localisation.Localize( "Filename" );
			// The supertip carries the full path passed in, while the text shows only the file
			// name.
			_FilenameControlState.SuperTip = filename;

			// Enable the controls and invalidate
			EnableControls( true, false );
		}
		#endregion

		#region Ribbon context methods

		/// <summary>
		/// This method is called frequently !.
		/// Manage the dynamic plot groups.
		/// Plot Groups.
		/// Settings, Geometry, Mesh, Study known
		/// as required dymanic plot types.
		/// </summary>
		public void SetMenusAndButtons( IRennetorModelService rennetorModelService )
		{
			IPlotManager plotManager = null;
			try
			{
				// A new plot manager is built on each call and disposed in the finally block, even
				// if the content builder throws.
				plotManager = new PlotManager( _Builder, rennetorModelService, this, _Settings );

				IRibbonBuilder ribbonBuilder = new RibbonDynamicContentBuilder( rennetorModelService, plotManager, _Localisation );

				ribbonBuilder.Execute();

				// The content and visibility dictionaries are replaced, but the ribbon is not
				// invalidated here.
				_DynamicMenuContent = ribbonBuilder.DynamicMenuContent;

				_ControlVisibleState = ribbonBuilder.ControlVisibleState;
			}
			finally
			{
				if( null != plotManager )
				{
					plotManager.Dispose();
					plotManager = null;
				}
			}
		}
		#endregion
	}
}
