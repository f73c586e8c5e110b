/*
 * Acts as the add-in's factory. Each Create method builds a new service and wires in this builder,
 * the shared Settings and Globals, or other services it creates, so callers such as ModelOpen get
 * their whole object graph from one place. The only state shared between calls is the localisation
 * resolver: CreateLocalisationResolver builds it once and reuses it until LanguageChanged is set.
 * Settings and Globals must be assigned before any method that reads them, above all before the
 * first localisation request. Defining DEBUG here keeps the Debug.Assert checks active in every
 * build.
 */
#define DEBUG
using System;
using System.Globalization;
using System.IO;
using VelteLix;
using LLutil;
using MsoTriState = Microsoft.Office.Core.MsoTriState;

namespace ExcelAddIn1
{
    ///<summary>
    ///	Class containing methods to create intances of common services for the add-in.
    ///</summary>
    public class CommonServiceBuilder : ICommonServiceBuilder
    {
        #region Public Properties

        /// <summary>
        /// Shared add-in options, passed into several services. CreateLocalisationResolver reads
        /// them without a null check, so they must be set before its first call.
        /// </summary>
        public IExcelAddinSettings Settings { get; set; }

        /// <summary>
        /// Global add-in state handed to the services that track loaded models and the active Excel
        /// objects. It is asserted non-null when the localisation resolver is built.
        /// </summary>
        public IExcelAddinGlobals Globals { get; set; }

        /// <summary>
        /// Setting this to true makes the next CreateLocalisationResolver call rebuild the cached
        /// resolver. That call resets it to false once the rebuild succeeds.
        /// </summary>
        public bool LanguageChanged { get; set; }

        /// <summary>
        /// Cache behind CreateLocalisationResolver. Several factories read it directly, so they
        /// first call a method that fills it.
        /// </summary>
        private ILocalisationResolver _LocalisationResolver { get; set; }
        
        #endregion

        #region Public Methods

        public IRennetorServerService CreateRennetorServerService()
        {
            // Passes this builder so the server service can create further services itself, and
            // gives it a new model utility instance.
            return new RennetorServerService(this, Settings, CreateModelUtility(), Globals);
        }

        public ICompressedFileMetaData CreateCompressedFileMetaData(FileInfo fileInfo)
        {
            return new CompressedFileMetaData(fileInfo);
        }

        public IFileLockResolver CreateFileLockResolver(IRennetorModelService rennetorModelService)
        {

            return new FileLockResolver(rennetorModelService);
        }

        public IFileLockResolver CreateFileLockResolver()
        {
            return new FileLockResolver();
        }

        public IPropertiesUtil CreatePropertyUtil()
        {
            return new PropertiesUtil();
        }

        public IPathResolver CreatePathResolver()
        {
            // CreateLocalisationResolver runs here as the constructor argument, before the next
            // line reads _LocalisationResolver, so the field is already filled when PathResolver
            // receives it.
            var dialogService = new DialogService(this.CreateLocalisationResolver());

            return new PathResolver(dialogService, _LocalisationResolver);
        }

        public IZipFileReader CreateZipFileReader()
        {
            return new ZipFileReader();
        }

        public IDialogService CreateDialogService()
        {
            return new DialogService(this.CreateLocalisationResolver());
        }

        public IRennetorDiagnostics CreateRennetorDiagnostics()
        {
            // Fills the cache so the Localisation property below is not left null. MeshPlotter
            // disposes the object it gets from this method.
            if (_LocalisationResolver == null)
            {
                CreateLocalisationResolver();
            }
            // This dialog service is built without a resolver; localisation reaches the
            // diagnostics object through the property instead.
            return new RennetorDiagnostics(new DialogService(), Globals)
            {
                Localisation = _LocalisationResolver
            };
      
        }

        public IExcelUtil CreateExcelUtil()
        {
            return new ExcelUtil(this, Settings, Globals);
        }

        public ILiveLinkDiagnostics CreateLiveLinkDiagnostics()
        {
            return new LiveLinkDiagnostics();
        }

        public IConstants CreateConstants()
        {
            return new Constants();
        }

        public IModelUtil CreateModelUtility()
        {
            return new ModelUtility();
        }

        public IFileNameCommentResolver CreateFileNameCommentResolver()
        {
            IExcelUtil excelutil = this.CreateExcelUtil();
            IPropertiesUtil propertiesUtil = this.CreatePropertyUtil();

            return new FileNameCommentResolver(excelutil, propertiesUtil);
        }

        public IModelFileSelector CreateModelFileSelector()
        {
            // CreateDialogService calls CreateLocalisationResolver, and that call is what ensures
            // _LocalisationResolver is set when the next line passes it on.
            IDialogService dialogService = this.CreateDialogService();
            return new ModelFileSelector(_LocalisationResolver, dialogService);
        }

        public IModelFileLockResolver CreateModelFileLockResolver()
        {
            if (_LocalisationResolver == null)
            {
                CreateLocalisationResolver();
            }
            return new ModelFileLockResolver(new FileLockResolver(), this);
        }

        public IModelLoader CreateModelLoader(ILiveLinkRibbon ribbon)
        {
            return new ModelLoader(this, ribbon, Globals);
        }

        public IModelImageLoader CreateModelImageLoader()
        {
            return new ModelImageLoader(new ZipFileReader(), this, Settings);
        }

        public IResultAction CreateResultAction()
        {
            return new ResultAction(this);
        }

        public IRennetorUserManager CreateRennetorUserManager()
        {
            return new RennetorUserManager();
        }

        public ILocalisationResolver CreateLocalisationResolver()
        {
            // These two objects are used only to locate the installation folder. They are declared
            // outside the try so the finally block can dispose whichever of them was created.
            IRennetorDiagnostics rennetorDiagnostics = null;
            IDialogService dialogService = null;

            try
            {
                // The resolver is rebuilt only on first use or after a language change. Otherwise
                // the cached instance is returned as it is.
                if (_LocalisationResolver == null || this.LanguageChanged)
                {
                    CultureInfo cultureinfo = null;
                    dialogService = new DialogService();
                    System.Diagnostics.Debug.Assert(this.Globals != null, "Globals != null");
                    rennetorDiagnostics = new RennetorDiagnostics(dialogService, this.Globals);

                    string rootpath = rennetorDiagnostics.GetRennetorPath();
                    System.Diagnostics.Debug.Assert(null != rootpath, "null != rootpath");

                    // Resources are looked up in the plugins folder under the root. Path.Combine
                    // inserts the separator, so a root X gives X\plugins on Windows.
                    string rootpath2 = System.IO.Path.Combine(rootpath, "plugins");

                    // A manual choice uses the culture name in Settings.Language; otherwise
                    // Settings.LanguageId is used. An unknown culture makes CultureInfo throw,
                    // which leaves the cache and LanguageChanged as they were, and the finally
                    // block still disposes the temporary objects.
                    if (Settings.ManualLanguage)
                    {
                        cultureinfo = new CultureInfo(Settings.Language);
                    }
                    else
                    {
                        cultureinfo = new CultureInfo(Settings.LanguageId);
                    }

                    _LocalisationResolver = new LocalisationResolver(cultureinfo, rootpath2, true);
                    // The flag is cleared only after the new resolver is stored. If construction
                    // fails, it stays set and the next call tries again.
                    LanguageChanged = false;
                }

                System.Diagnostics.Debug.Assert(null != _LocalisationResolver, "null != LocalisationResolver");
            }

            finally
            {
                // The temporary objects are released whether or not the build succeeded; only the
                // resolver itself stays cached.
                if (rennetorDiagnostics != null)
                {
                    rennetorDiagnostics.Dispose();
                    rennetorDiagnostics = null;
                }
                if (dialogService != null)
                {
                    dialogService.Dispose();
                    dialogService = null;
                }
            }

            return _LocalisationResolver;
        }

        public IFunctionSelector CreateFunctionSelector(string[] names)
        {
            // Selectors that need the resolver go through CreateLocalisationResolver, so they
            // receive a rebuilt resolver after a language change.
            return new FunctionSelector(this.CreateLocalisationResolver(), names);
        }

        public IDerivedValuesSelector CreateDerivedValuesSelector(IDialogProperties dialogProperties, string[] namesList, IRennetorModelService rennetorModelService)
        {
            return new DerivedValuesSelector(this.CreateLocalisationResolver(), dialogProperties, namesList, rennetorModelService);
        }

        public IVariablesSelector CreateVariablesSelector(string[] nameslist)
        {
            return new VariablesSelector(nameslist);
        }

        public ILockSelector CreateLockSelector(string user, string time)
        {
            return new LockSelector(this.CreateLocalisationResolver(), user, time);
        }

        public IParticlesSelector CreateParticlesSelector(IDialogProperties dialogProperties, IRennetorModelService rennetorModelService, string[] particleDatasetTags)
        {
            return new ParticlesSelector(this.CreateLocalisationResolver(), rennetorModelService, dialogProperties, particleDatasetTags);
        }

        public IInterpolationSelector CreateInterpolationSelector(IRennetorModelService rennetorModelService,
            IInterpolationCommentData interpolationData)
        {
            return new InterpolationSelector(rennetorModelService, this, interpolationData);
        }
        public ITablesFormSelector CreateTablesFormSelector(IRennetorModelService rennetorModelService)
        {
            return new TablesFormSelector(this, rennetorModelService);
        }

        public IPointSelector CreatePointSelector(IRennetorModelService rennetorModelService)
        {
            return new PointSelector(this, rennetorModelService);
        }

        public IPlotGroupSelector CreatePlotGroupSelector(IRennetorModelService rennetorModelService, string plotGroupTag)
        {
            return new PlotGroupSelector(this, rennetorModelService, plotGroupTag);
        }

        public IExcelRangeUtil CreateExcelRangeUtil()
        {
            return new ExcelRangeUtil(this.CreateConstants(), this.CreateExcelActive(), Settings);
        }

        public IExcelActive CreateExcelActive()
        {
            return new ExcelActive(Globals);
        }

        public IParameterUpdateSelector CreateParameterUpdateSelector(Microsoft.Office.Interop.Excel.Range[] ranges)
        {
            return new ParameterUpdateSelector(this, ranges);
        }

        public IModelUpdateService CreateModelUpdateService(IRennetorModelService rennetorModelService)
        {
            return new ModelUpdateService(this, rennetorModelService, Settings);
        }

        #endregion

    }
}
