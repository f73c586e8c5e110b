/*
 * Extends the core builder with the Excel add-in's dialogs, selectors, loaders and result actions.
 * These get the ribbon, settings and globals held in its properties, so those properties must be
 * set before the factories that use them are called. Localisation uses a cached resolver whose
 * culture comes from the settings; it is rebuilt only when none exists or LanguageChanged is set.
 * Many factories pass this builder on, so the objects they create get further services, including
 * the overridden localisation and Excel accessor, through it.
 */
using System;
using Rennetor.LiveLink.Excel.Core;
using Rennetor.LiveLink.Excel.Core.Interfaces;
using Rennetor.LiveLink.Excel.Core.Util;
using System.IO;
using System.Globalization;

namespace Rennetor.LiveLink.Excel.Ribbon
{
  using Excel = Microsoft.Office.Interop.Excel;

  public class RibbonServiceBuilder : CoreServiceBuilder, IRibbonServiceBuilder
  {
    /// <summary>
    /// Read by the parameterless CreateRennetorConnectionService; the other overload takes the
    /// ribbon as an argument.
    /// </summary>
    public ILiveLinkRibbon Ribbon { get; set; }

    public IExcelAddinSettings Settings { get; set; }

    public IExcelAddinGlobals Globals { get; set; }

    #region Create

    #region Ribbon Service Creators

    public IModelFileSelector CreateModelFileSelector()
    {
      IDialogService dialogService = CreateDialogService();

      return new ModelFileSelector(CreateLocalisationResolver(), dialogService);
    }

    public IRennetorUserManager CreateRennetorUserManager()
    {
      return new RennetorUserManager();
    }


    public IRennetorServerService CreateRennetorServerService()
    {
      return new RennetorServerService(this, Settings, CreateModelUtility(), Globals, CreateAPIEngineUtility());
    }


    public RennetorConnectionService CreateRennetorConnectionService(ILiveLinkRibbon ribbon)
    {
      // Unlike the parameterless overload, this passes a DialogService built without a
      // localisation resolver.
      return new RennetorConnectionService(Globals, ribbon, CreateLocalisationResolver(), new DialogService(), CreateModelUtility());
    }

    /// <summary>
    /// The base CreateLocalisationResolver(string) overload is not overridden; it writes the same
    /// cached field without touching LanguageChanged.
    /// </summary>
    public override ILocalisationResolver CreateLocalisationResolver()
    {
      // Rebuilds only when nothing is cached or the language is flagged as changed; otherwise
      // every call returns the same instance.
      if (_LocalisationResolver == null || LanguageChanged)
      {
        CultureInfo culture = null;

        System.Diagnostics.Debug.Assert(Globals != null, "Globals != null");

        // Built directly rather than through the virtual CreateRennetorPathResolver, so an
        // override of that factory does not apply here.
        RennetorPathResolver pathResolver = new RennetorPathResolver(CreateConstants());

        string rootpath = pathResolver.GetRennetorPath();
        System.Diagnostics.Debug.Assert(null != rootpath, "null != rootpath");

        string languagePath = Path.Combine(rootpath, "plugins");
        // ManualLanguage chooses between Language and LanguageId. There is no try/catch or list of
        // allowed IDs here, so an unknown culture name throws to the caller and the cache stays
        // unchanged.
        culture = (Settings.ManualLanguage) ? new CultureInfo(Settings.Language) : new CultureInfo(Settings.LanguageId);
        _LocalisationResolver = new LocalisationResolver(culture, languagePath, true);

        // Cleared only after a new resolver is stored, so a failed rebuild is tried again on the
        // next call.
        LanguageChanged = false;
      }

      System.Diagnostics.Debug.Assert(null != _LocalisationResolver, "null != LocalisationResolver");

      return _LocalisationResolver;
    }

    public ILockSelector CreateLockSelector(string user, string time)
    {
      return new LockSelector(CreateLocalisationResolver(), user, time);
    }

    public IParticlesSelector CreateParticlesSelector(IDialogProperties dialogProperties, IRennetorModelService rennetorModelService, string[] particleDatasetTags)
    {
      return new ParticlesSelector(CreateLocalisationResolver(), rennetorModelService, dialogProperties, particleDatasetTags);
    }

    public IInterpolationSelector CreateInterpolationSelector(IRennetorModelService rennetorModelService, IInterpolationCommentData interpolationData)
    {
      return new InterpolationSelector(this, rennetorModelService, interpolationData);
    }

    public ITablesFormSelector CreateTablesFormSelector(IRennetorModelService rennetorModelService)
    {
      return new TablesFormSelector(this, rennetorModelService);
    }

    public IFunctionSelector CreateFunctionSelector(string[] names)
    {
        return new FunctionSelector(CreateLocalisationResolver(), names);
    }

    public IDerivedValuesSelector CreateDerivedValuesSelector(IDialogProperties dialogProperties, string[] namesList, IRennetorModelService rennetorModelService)
    {
      return new DerivedValuesSelector(CreateLocalisationResolver(), dialogProperties, namesList, rennetorModelService);
    }

    public IVariablesSelector CreateVariablesSelector(string[] nameslist)
    {
      return new VariablesSelector(nameslist);
    }

    public IPointSelector CreatePointSelector(IRennetorModelService rennetorModelService)
    {
      return new PointSelector(this, rennetorModelService);
    }

    public IPlotGroupSelector CreatePlotGroupSelector(IRennetorModelService rennetorModelService, string plotGroupTag)
    {
      return new PlotGroupSelector(this, rennetorModelService, plotGroupTag);
    }

    public IDefinitionsUpdateSelector CreateParameterUpdateSelector(Excel.Range[] ranges)
    {
      return new DefinitionsUpdateSelector(this, ranges);
    }

    public IModelLoader CreateModelLoader(ILiveLinkRibbon ribbon)
    {
      return new ModelLoader(this, ribbon, Globals);
    }

    public IModelImageLoader CreateModelImageLoader()
    {
      return new ModelImageLoader(this, new ZipFileReader(), Settings);
    }

    public IExcelRangeUtil CreateExcelRangeUtil()
    {
      return new ExcelRangeUtil(this, Settings);
    }

    public IExcelUtil CreateExcelUtil()
    {
      return new ExcelUtil(this, Settings, Globals);
    }

    #endregion

    #region Ribbon

    public RennetorConnectionService CreateRennetorConnectionService()
    {
      return new RennetorConnectionService(Globals, Ribbon, CreateLocalisationResolver(), CreateDialogService(), CreateModelUtility());
    }

    public IModelFileLockResolver CreateModelFileLockResolver()
    {
      // Makes sure the shared resolver is built before ModelFileLockResolver receives this
      // builder.
      if (_LocalisationResolver == null)
      {
        CreateLocalisationResolver();
      }

      return new ModelFileLockResolver(this, new FileLockResolver());
    }

    public IFileNameCommentResolver CreateFileNameCommentResolver()
    {
      // Each call builds a new IExcelUtil for the comment resolver.
      IExcelUtil excelUtil = CreateExcelUtil();
      IPropertiesUtil propertyUtil = CreatePropertyUtil();

      return new FileNameCommentResolver(excelUtil, propertyUtil);
    }

    #endregion

    public IResultAction CreateResultAction()
    {
      // The action gets its constants, Excel util and Excel accessor from this builder, including
      // the CreateExcelActive override below.
      return new ResultAction(this);
    }

    public IParameterTable CreateParameterTable()
    {
      return new ParameterTable();
    }

    /// <summary>
    /// Overrides the core version so Excel access uses the add-in's Globals instead of the core
    /// ExcelActiveCore.
    /// </summary>
    public override IExcelActive CreateExcelActive()
    {
      return new ExcelActive(Globals);
    }

    #endregion
  }
}
