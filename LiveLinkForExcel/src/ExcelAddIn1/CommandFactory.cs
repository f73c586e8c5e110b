/*
 * Maps ribbon control ids to command objects and hands each one the shared service builder,
 * ribbon, globals or settings it needs. Create and CreateDynamic both fetch the current model from
 * the globals first. Each command is therefore bound to the model that is current when the command
 * is created, not when the factory was built. Create matches fixed ids exactly, while
 * CreateDynamic matches id prefixes and forwards a menu tag. Either method returns null when
 * nothing matches, so callers must check the result before executing it.
 */
using System.Diagnostics;

namespace ExcelAddIn1
{
    public class CommandFactory : ICommandFactory
    {
        private readonly ILiveLinkRibbon _Ribbon;
        private readonly ICommonServiceBuilder _Builder;
        private readonly IExcelAddinGlobals _Globals;
        /// <summary>
        /// Overwritten on every Create or CreateDynamic call. It holds the model that was current
        /// at the latest call and is not updated between calls.
        /// </summary>
        private IRennetorModelService _RennetorModelService;
        /// <summary>
        /// Copied from the ribbon on each Create call and used only by the graphics extractor built
        /// for insert_graphics. CreateDynamic leaves it unchanged.
        /// </summary>
        private string _PlotGroupTag;
        private readonly IExcelAddinSettings _Settings;

        /// <summary>
        /// All four dependencies are required. A missing one raises ArgumentNullException here
        /// rather than failing later inside some command.
        /// </summary>
        public CommandFactory(ICommonServiceBuilder commonServiceBuilder, IExcelAddinGlobals globals, ILiveLinkRibbon ribbon, IExcelAddinSettings settings)
        {
            #region Check Params
            if (commonServiceBuilder == null)
                throw new System.ArgumentNullException("commonServiceBuilder");
            if (globals == null)
                throw new System.ArgumentNullException("globals");
            if (ribbon == null)
                throw new System.ArgumentNullException("ribbon");
            if (settings == null)
                throw new System.ArgumentNullException("settings");
            #endregion Check Params

            _Builder = commonServiceBuilder;
            _Globals = globals;
            _Ribbon = ribbon;
            _Settings = settings;
        }

        #region Public Interface
        /// <summary>
        /// Every call constructs a new command, even for the same id, so two clicks never share one
        /// command object or its disposed services.
        /// </summary>
        public ICommand Create(string id)
        {
            // Read fresh on each call, so a command built after the current model changes receives
            // the new model instead of one held by the factory.
            _RennetorModelService = _Globals.RennetorModels.GetCurrentModel();
            _PlotGroupTag = _Ribbon.PlotGroupTag;

            // Default to nothing
            ICommand command = null;

            // Only the cases that need these helpers create them, and each call gets its own
            // instance; two model_save commands never share a PlotManager.
            IPlotManager plotmanager = null;
            IMaterialUtil materialutil = null;
            IGraphicsExtractor gex = null;

            // Ids are compared by exact, case-sensitive string equality. For example, "Model_Open"
            // falls through to the default branch.
            switch (id)
            {
                case "model_open":
                    command = new ModelOpen(_Builder, _Ribbon, _Globals);
                    break;
                case "break_link":
                    command = new BreakLink(_Builder);
                    break;
                case "open_preferences":
                    command = new OpenPreferences(_Builder, _Ribbon, _Settings);
                    break;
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
                    // MaterialBatch receives a MaterialUtil built around the current model and the
                    // ribbon, rather than receiving the model directly.
                    materialutil = new MaterialUtil(_Builder, _RennetorModelService, _Ribbon);
                    command = new MaterialBatch(_Builder, materialutil);
                    break;
                case "documentation":
                    command = new DocumentationOpen(_Builder);
                    break;
                case "help":
                    command = new HelpOpen(_Builder);
                    break;
                case "close_rennetor":
                    command = new CloseRennetor(_Builder, _Ribbon);
                    break;
                case "model_status":
                    command = new ModelStatus(_Builder, _RennetorModelService, _Globals);
                    break;
                case "model_save":
                    // Save and save-as each receive a PlotManager built for the same current model
                    // they act on.
                    plotmanager = new PlotManager(_Builder, _RennetorModelService, _Ribbon, _Settings);
                    command = new ModelSave(_Builder, _RennetorModelService, plotmanager);
                    break;
                case "model_saveas":
                    plotmanager = new PlotManager(_Builder, _RennetorModelService, _Ribbon, _Settings);
                    command = new ModelSaveAs(_Builder, _RennetorModelService, plotmanager);
                    break;
                case "insert_graphics":
                    // Only this case uses the plot group tag read from the ribbon at the top of
                    // Create.
                    gex = new GraphicsExtractor(_RennetorModelService, _PlotGroupTag);
                    command = new InsertGraphics(_Builder, _RennetorModelService, _Ribbon, gex, _Settings);
                    break;
                case "parameters_all":
                    command = new ParameterSettings(_Builder, _RennetorModelService, _Ribbon, _Settings);
                    break;
                case "parameters_extern":
                    command = new ParameterExtern(_Builder, _RennetorModelService, _Ribbon, _Settings);
                    break;
                case "variables_all":
                    command = new VariableSettings(_Builder, _RennetorModelService, _Ribbon, _Settings);
                    break;
                case "variables_extern":
                    command = new VariableExtern(_Builder, _RennetorModelService, _Ribbon, _Settings);
                    break;
                case "variables_select":
                    command = new VariableSelect(_Builder, _RennetorModelService, _Ribbon, _Settings);
                    break;
                case "function":
                    command = new FunctionSettings(_Builder, _RennetorModelService, _Ribbon);
                    break;
                case "update_definitions":
                    command = new SolverUpdate(_Builder, _RennetorModelService, _Ribbon, _Settings);
                    break;
                case "update_definitions_all":
                    command = new SolverUpdateAll(_Builder, _RennetorModelService, _Ribbon, _Settings);
                    break;
                case "update_definitions_selected":
                    command = new SolverUpdateSelected(_Builder, _RennetorModelService, _Ribbon, _Settings);
                    break;
                case "plot_geom":
                    command = new PlotGeom(_Builder, _RennetorModelService, _Ribbon, _Settings);
                    break;
                case "plot_mesh":
                    command = new PlotMesh(_Builder, _RennetorModelService, _Ribbon, _Settings);
                    break;
                case "study_compute":
                    command = new SolverCompute(_Builder, _RennetorModelService, _Ribbon, _Settings);
                    break;
                case "study_sweep":
                    command = new SolverSweep(_Builder, _RennetorModelService, _Ribbon, _Settings);
                    break;
                case "plotgroups_plotsettings":
                    command = new PlotSettings(_Builder, _RennetorModelService, _Ribbon);
                    break;
                case "results_derived":
                    command = new ResultsDerived(_Builder, _RennetorModelService, _Ribbon);
                    break;
                case "results_pointdata":
                    command = new ResultsEvalPoint(_Builder, _RennetorModelService, _Ribbon);
                    break;
                case "results_particle":
                    command = new ResultsParticle(_Builder, _RennetorModelService, _Ribbon);
                    break;
                case "results_interp":
                    command = new ResultsInterpolation(_Builder, _RennetorModelService, _Ribbon);
                    break;
                case "results_tables":
                    command = new ResultsTable(_Builder, _RennetorModelService, _Ribbon);
                    break;
                case "results_update":
                    command = new ResultsUpdate(_Builder, _RennetorModelService, _Ribbon, _Settings);
                    break;
                default:
                    // Unknown ids are only written to debug output. The method then returns null
                    // instead of throwing.
                    Debug.WriteLine(string.Format("Unknown Ribbon Callback: {0}", id));
                    break;
            }
            return command;
        }

        /// <summary>
        /// Handles ids for menu entries generated at run time. The tag is passed unchanged to the
        /// command that the id's prefix selects.
        /// </summary>
        public ICommand CreateDynamic(string id, string tag)
        {
            // The model is refreshed before the id is checked, so even a null or empty id updates
            // the stored model.
            _RennetorModelService = _Globals.RennetorModels.GetCurrentModel();
            ICommand command = null;
            if (string.IsNullOrEmpty(id))
                return null;
            // Prefixes are tested in order and the first match wins; for example,
            // "dynamicmenu_mesh2" builds a PlotMeshDynamic. An id with none of the four prefixes
            // yields null and writes no debug message.
            if (id.StartsWith("dynamicmenu_geom"))
                command = new PlotGeomDynamic(_Builder, _RennetorModelService, _Ribbon, tag, _Settings);
            else if (id.StartsWith("dynamicmenu_mesh"))
                command = new PlotMeshDynamic(_Builder, _RennetorModelService, _Ribbon, tag, _Settings);
            else if (id.StartsWith("dynamicmenu_study"))
                command = new SolveStudyDynamic(_Builder, _RennetorModelService, _Ribbon, tag, _Settings);
            else if (id.StartsWith("dynamicmenu_plotgroups"))
                command = new PlotResultDynamic(_Builder, _RennetorModelService, _Ribbon, tag);
            return command;
        }
        #endregion
    }
}
