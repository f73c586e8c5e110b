using Microsoft.Office.Interop.Excel;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    /// <summary>
    /// Factory for constructing objects relevant to the ribbon plug-in. 
    /// </summary>
    public interface IRibbonServiceBuilder : Core.Interfaces.ICoreServiceBuilder
    {
        /// <summary>
        /// Creates a LockSelector object for handling cases in which the model
        /// file is locked.
        /// </summary>
        ILockSelector CreateLockSelector(string user, string time);

        /// <summary>
        /// Creates a ParticlesSelector object for handling which particle datasets to import. 
        /// </summary>
        IParticlesSelector CreateParticlesSelector(Core.Interfaces.IDialogProperties dialogProperties, 
            Core.Interfaces.IRennetorModelService rennetorModelService, string[] particleDatasetTags);

        /// <summary>
        /// Creates an InterpolationSelector object which handles the data import
        /// for a interpolated point-like result from RENNETOR®.
        /// </summary>
        IInterpolationSelector CreateInterpolationSelector(Core.Interfaces.IRennetorModelService rennetorModelService, Core.Interfaces.IInterpolationCommentData interpolationData);

        /// <summary>
        /// Creates an TablesFormSelector object which handles the import of tables.
        /// </summary>
        ITablesFormSelector CreateTablesFormSelector(Core.Interfaces.IRennetorModelService rennetorModelService);

        /// <summary>
        /// Creates an FunctionSelector object which handles the selection of functions.
        /// </summary>
        IFunctionSelector CreateFunctionSelector(string[] names);

        /// <summary>
        /// Creates an DerivedValuesSelector object which handles the import of 
        /// line-integrated/ probe table, surface-integrated, volume-integrated, and 
        /// evaluates a global expression.
        /// </summary>
        IDerivedValuesSelector CreateDerivedValuesSelector(Core.Interfaces.IDialogProperties dialogProperties, 
            string[] namesList, Core.Interfaces.IRennetorModelService rennetorModelService);

        /// <summary>
        /// Creates an VariablesSelector object which handles the selection of variables. 
        /// </summary>
        IVariablesSelector CreateVariablesSelector(string[] nameslist);

        /// <summary>
        /// Creates an PointSelector object which handles the selection of points to import from.
        /// </summary>
        IPointSelector CreatePointSelector(Core.Interfaces.IRennetorModelService rennetorModelService);

        /// <summary>
        /// Creates an PlotGroupSelector object which handles the selection of plot group for export
        /// </summary>
        IPlotGroupSelector CreatePlotGroupSelector(Core.Interfaces.IRennetorModelService rennetorModelService, string plotGroupTag);

        /// <summary>
        /// Creates an ParameterUpdateSelector object which handles parameter update
        /// </summary>
        IDefinitionsUpdateSelector CreateParameterUpdateSelector(Range[] ranges);

        /// <summary>
        /// Creates an ModelLoader object which handles the loading of a RENNETOR® model.
        /// </summary>
        IModelLoader CreateModelLoader(ILiveLinkRibbon ribbon);
        

        /// <summary>
        /// Every Create method returns a new collaborator, while the properties below hold shared
        /// instances for the whole add-in.
        /// </summary>
        IModelImageLoader CreateModelImageLoader();

        /// <summary>
        /// Returns the concrete class rather than an interface, so callers depend on its
        /// implementation.
        /// </summary>
        RennetorConnectionService CreateRennetorConnectionService();

        IRennetorUserManager CreateRennetorUserManager();

        Core.Interfaces.IExcelRangeUtil CreateExcelRangeUtil();

        Core.Interfaces.IExcelUtil CreateExcelUtil();

        /// <summary>
        /// Settings, Globals and Ribbon are settable so the add-in can assign them once at startup
        /// and factory products can reach them.
        /// </summary>
        IExcelAddinSettings Settings { get; set; }

        IExcelAddinGlobals Globals { get; set; }

        IModelFileSelector CreateModelFileSelector();

        /// <summary>
        /// The same ribbon object is what CreateModelLoader takes, letting a loader update control
        /// state after a load.
        /// </summary>
        ILiveLinkRibbon Ribbon { get; set; }

        Core.Interfaces.IModelFileLockResolver CreateModelFileLockResolver();

        Core.Interfaces.IRennetorServerService CreateRennetorServerService();

        Core.Interfaces.IFileNameCommentResolver CreateFileNameCommentResolver();

        Core.Interfaces.IResultAction CreateResultAction();

        /// <summary>
        /// Returns a new parameter table object on each call.
        /// </summary>
        Core.Interfaces.IParameterTable CreateParameterTable();

    }
}
