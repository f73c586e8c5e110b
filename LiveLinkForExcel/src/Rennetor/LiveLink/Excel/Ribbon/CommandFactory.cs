/*
 * Maps ribbon control ids to ICommand objects for the add-in's ribbon callbacks. Create switches
 * on the exact id string, and CreateDynamic matches id prefixes for the dynamic menus. Each call
 * first re-reads the current model from the globals (and, in Create, the ribbon's plot group tag),
 * then passes it into the new command together with the shared builder, ribbon and settings. A new
 * command object is built on every call. An id that matches no case yields null, so callers must
 * check the result before running it.
 */
namespace Rennetor.LiveLink.Excel.Ribbon
{
    using Rennetor.LiveLink.Excel.Core.Interfaces;
    using System;
    using System.Diagnostics;

    /// <summary>
    /// CommandFactory creates ribbon ICommand instances
    /// </summary>
    public class CommandFactory : ICommandFactory
    {
        private readonly ILiveLinkRibbon _Ribbon;
        private readonly IRibbonServiceBuilder _Builder;
        private readonly IExcelAddinGlobals _Globals;
        /// <summary>
        /// Overwritten at the start of every Create and CreateDynamic call. Each command therefore
        /// receives the model that was current when it was created, not one cached when the factory
        /// was built.
        /// </summary>
        private IRennetorModelService _RennetorModelService;
        /// <summary>
        /// Snapshot of the ribbon's plot group tag taken in Create; of the commands here, only
        /// insert_graphics receives it.
        /// </summary>
        private string _PlotGroupTag;
        private readonly IExcelAddinSettings _Settings;

        /// <summary>
        /// All four dependencies are required and kept for the factory's lifetime. The model
        /// service is not taken here because it is looked up on each call.
        /// </summary>
        public CommandFactory(IRibbonServiceBuilder ribbonServiceBuilder, IExcelAddinGlobals globals, ILiveLinkRibbon ribbon, IExcelAddinSettings settings)
        {
            if (ribbonServiceBuilder == null)
            {
                throw new ArgumentNullException("ribbonServiceBuilder");
            }

            if (globals == null)
            {
                throw new ArgumentNullException("globals");
            }

            if (ribbon == null)
            {
                throw new ArgumentNullException("ribbon");
            }

            if (settings == null)
            {
                throw new ArgumentNullException("settings");
            }

            _Builder = ribbonServiceBuilder;
            _Globals = globals;
            _Ribbon = ribbon;
            _Settings = settings;
        }

        /// <summary>
        /// Create the ribbon commands
        /// </summary>
        public ICommand Create(string id)
        {
            // GetCurrentModel is consulted on every call, including for commands such as
            // break_link or help that take no model.
            _RennetorModelService = _Globals.RennetorModels.GetCurrentModel();
            _PlotGroupTag = _Ribbon.PlotGroupTag;

            ICommand command = null;

            // Matching is exact and case-sensitive on the control id. For example, "model_save"
            // builds a ModelSave, while "Model_Save" falls to the default branch and returns null.
            switch (id)
            {
                    #region Home Ribbon Tab

                case "model_connect":
                    command = new ModelConnect(_Builder, _Ribbon, _Globals, _Settings);
                    break;

                case "model_import_application":
                    command = new ModelImportApplicationFromServer(_Builder, _Ribbon, _Globals, _Settings);
                    break;

                case "model_remove_applications":
                    command = new ModelRemoveApplicationsFromServer(_Builder, _Ribbon, _Globals, _Settings);
                    break;

                case "model_run_application":
                    command = new ModelRunApplication(_Builder, _Ribbon, _Globals, _Settings);
                    break;

                case "model_rennetor_server":
                    command = new ModelRennetorServer(_Builder);
                    break;

                case "model_open":
                    command = new ModelOpen(_Builder, _Ribbon, _Globals);
                    break;

                case "break_link":
                    command = new BreakLink(_Builder);
                    break;

                case "open_preferences":
                    command = new OpenPreferences(_Builder, _Ribbon, _Settings);
                    break;

                    #endregion

                    #region Material Ribbon Tab

                // The material commands, and most commands below, are built over the model service
                // read at the top of Create instead of taking the globals.
                case "material_settings":
                    command = new MaterialSetting(_Builder, _RennetorModelService);
                    break;

                case "material_new":
                    command = new MaterialNew(_Builder, _RennetorModelService, _Ribbon);
                    break;

                case "material_append":
                    command = new MaterialAppend(_Builder, _RennetorModelService, _Ribbon);
                    break;

                case "material_batch":
                    // The batch command does not take the model directly; it gets a MaterialUtil
                    // built over the current model and the ribbon.
                    var materialUtil = new MaterialUtil(_Builder, _RennetorModelService, _Ribbon);
                    command = new MaterialBatch(_Builder, materialUtil);
                    break;

                #endregion

                #region Help Ribbon Tab

                case "documentation":
                    command = new DocumentationOpen(_Builder);
                    break;

                case "help":
                    command = new HelpOpen(_Builder);
                    break;

                    #endregion

                    #region RENNETOR Ribbon Tab

                case "close_rennetor":
                    command = new CloseRennetor(_Builder, _Ribbon);
                    break;

                case "model_status":
                    command = new ModelStatus(_Builder, _RennetorModelService, _Globals);
                    break;

                case "model_save":
                    // Each save gets its own PlotManager, configured from the current ShowProgress
                    // and GeometryDetail settings, so a changed setting takes effect on the next
                    // click.
                    var plotManagerSave = new PlotManager(_Builder, _RennetorModelService, _Settings.ShowProgress,
                        _Settings.GeometryDetail);
                    command = new ModelSave(_Builder, _RennetorModelService, plotManagerSave, _Ribbon);
                    break;

                case "model_saveas":
                    // Same PlotManager setup as model_save, built separately for the save-as
                    // command.
                    var plotManagerSaveAs = new PlotManager(_Builder, _RennetorModelService, _Settings.ShowProgress,
                        _Settings.GeometryDetail);
                    command = new ModelSaveAs(_Builder, _RennetorModelService, plotManagerSaveAs, _Ribbon);
                    break;

                case "insert_graphics":
                    // Receives the plot group tag snapshot taken at the top of Create.
                    command = new InsertGraphics(_Builder, _RennetorModelService, _Ribbon, _PlotGroupTag, _Settings);
                    break;

                    #endregion

                    #region Definitions Ribbon Tab

                case "parameters_all":
                    command = new ParameterSettings(_Builder, _RennetorModelService, _Settings);
                    break;

                case "parameters_extern":
                    command = new ParameterExtern(_Builder, _RennetorModelService, _Settings);
                    break;

                case "variables_all":
                    command = new VariableSettings(_Builder, _RennetorModelService, _Settings);
                    break;

                case "variables_extern":
                    command = new VariableExtern(_Builder, _RennetorModelService, _Settings);
                    break;

                case "variables_select":
                    command = new VariableSelect(_Builder, _RennetorModelService, _Settings);
                    break;

                case "function":
                    command = new FunctionSettings(_Builder, _RennetorModelService);
                    break;

                case "update_definitions":
                    command = new SolverUpdate(_Builder, _RennetorModelService, _Settings);
                    break;

                case "update_definitions_all":
                    command = new SolverUpdateAll(_Builder, _RennetorModelService, _Settings);
                    break;

                case "update_definitions_selected":
                    command = new SolverUpdateSelected(_Builder, _RennetorModelService, _Settings);
                    break;

                    #endregion

                    #region Geom/Physics/Mesh Ribbon Tab

                case "plot_geom":
                    command = new PlotGeom(_Builder, _RennetorModelService, _Ribbon, _Settings);
                    break;

                case "plot_mesh":
                    command = new PlotMesh(_Builder, _RennetorModelService, _Settings);
                    break;

                    #endregion

                    #region Studies/Solving Ribbon Tab

                case "study_compute":
                    command = new SolverCompute(_Builder, _RennetorModelService, _Ribbon, _Settings);
                    break;

                case "study_sweep":
                    command = new SolverSweep(_Builder, _RennetorModelService, _Settings);
                    break;

                    #endregion

                    #region Results/Visualization Ribbon Tab

                case "plotgroups_plotsettings":
                    // Reads the ribbon's plot group tag directly instead of using the snapshot in
                    // _PlotGroupTag; both are read during the same call.
                    command = new PlotSettings(_Builder, _RennetorModelService, _Ribbon.PlotGroupTag);
                    break;

                case "results_derived":
                    command = new ResultsDerived(_Builder, _RennetorModelService);
                    break;

                case "results_pointdata":
                    command = new ResultsEvalPoint(_Builder, _RennetorModelService);
                    break;

                case "results_particle":
                    command = new ResultsParticle(_Builder, _RennetorModelService);
                    break;

                case "results_interp":
                    command = new ResultsInterpolation(_Builder, _RennetorModelService);
                    break;

                case "results_tables":
                    command = new ResultsTable(_Builder, _RennetorModelService, _Settings);
                    break;

                case "results_update":
                    command = new ResultsUpdate(_Builder, _RennetorModelService, _Settings);
                    break;

                    #endregion

                default:
                    // Unknown ids are only written to debug output; command stays null and is
                    // returned as null.
                    Debug.WriteLine(string.Format("Unknown Ribbon Callback: {0}", id));
                    break;
            }

            return command;
        }

        /// <summary>
        /// Create the dynamic ribbon commands
        /// </summary>
        public ICommand CreateDynamic(string id, string tag)
        {
            // The current model is fetched before the id is checked, so it is looked up even when
            // id is null or empty.
            _RennetorModelService = _Globals.RennetorModels.GetCurrentModel();

            ICommand command = null;

            // This guard is needed because StartsWith below would throw on a null id; a null or
            // empty id returns null.
            if (String.IsNullOrEmpty(id))
            {
                return command;
            }

            // Ids are matched by prefix, so any id beginning with "dynamicmenu_geom", whatever
            // follows, builds a PlotGeomDynamic. The tag argument is passed through unchanged.
            // Branches are tested in order and the first match wins.
            if (id.StartsWith("dynamicmenu_geom"))
            {
                command = new PlotGeomDynamic(_Builder, _RennetorModelService, _Ribbon, tag, _Settings);
            }
            else if (id.StartsWith("dynamicmenu_mesh"))
            {
                // Unlike the geometry and study branches, the mesh command gets no ribbon
                // reference.
                command = new PlotMeshDynamic(_Builder, _RennetorModelService, tag, _Settings);
            }
            else if (id.StartsWith("dynamicmenu_study"))
            {
                command = new SolveStudyDynamic(_Builder, _RennetorModelService, _Ribbon, tag, _Settings);
            }

            else if (id.StartsWith("dynamicmenu_plotgroups"))
            {
                // Plot group results take the ribbon and the tag but not the settings.
                command = new PlotResultDynamic(_Builder, _RennetorModelService, _Ribbon, tag);
            }


            // An id with none of the four prefixes leaves command null, and unlike Create nothing
            // is logged.
            return command;
        }
    }
}
