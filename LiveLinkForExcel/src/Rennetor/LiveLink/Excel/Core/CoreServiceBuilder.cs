/*
 * Creates the concrete core services behind their interfaces, with a new instance on every call.
 * All factories except the last two are virtual, so a derived builder can swap out single
 * services. Several factories pass this builder into the object they create, and that object then
 * gets its own collaborators from the same builder, including any overrides. The builder keeps one
 * localisation resolver in _LocalisationResolver. Each CreateLocalisationResolver call replaces
 * and returns it, and other factories read it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.IO;
using Rennetor.LiveLink.Excel.Core.Interfaces;
using Rennetor.LiveLink.Excel.Core.Util;

using System.Diagnostics;

namespace Rennetor.LiveLink.Excel.Core
{
  public class CoreServiceBuilder : ICoreServiceBuilder
  {
    public bool LanguageChanged { get; set; }
    public string CurrentLanguage { get; set; }
    /// <summary>
    /// Set only by the CreateLocalisationResolver methods, and null until one of them succeeds.
    /// </summary>
    public ILocalisationResolver _LocalisationResolver { get; set; }

    public virtual IExcelActive CreateExcelActive()
    {
      return new ExcelActiveCore();
    }

    public virtual ICompressedFileMetaData CreateCompressedFileMetaData(FileInfo fileInfo)
    {
      return new CompressedFileMetaData(fileInfo);
    }

    public virtual IFileLockResolver CreateFileLockResolver()
    {
      return new FileLockResolver();
    }


    public virtual IPropertiesUtil CreatePropertyUtil()
    {
      return new PropertiesUtil();
    }

    public virtual IModelLibraryPathResolver CreateModelLibraryPathResolver()
    {
      // Calling CreateLocalisationResolver here refreshes _LocalisationResolver, so the next line
      // reads the resolver just built, or the earlier value if building it failed.
      IDialogService dialogService = new DialogService(CreateLocalisationResolver());
      return new ModelLibraryPathResolver(dialogService, _LocalisationResolver);
    }

    public virtual IZipFileReader CreateZipFileReader()
    {
      return new ZipFileReader();
    }

    public virtual IDialogService CreateDialogService()
    {
      return new DialogService(CreateLocalisationResolver());
    }

    public virtual IExcelUtilCore CreateExcelUtilCore()
    {
      // Passing this lets the util core get further services through whatever overrides this
      // builder has.
      return new ExcelUtilCore(this);
    }

    public virtual IConstants CreateConstants()
    {
      return new Constants();
    }

    public virtual IRennetorPathResolver CreateRennetorPathResolver()
    {
      return new RennetorPathResolver(CreateConstants());
    }

    public virtual ILocalisationResolver CreateLocalisationResolver()
    {
      CultureInfo culture = null;

      try
      {
        // The culture is fixed to en-US here; the overload below picks a culture from a language
        // ID.
        culture = new CultureInfo("en-US");

        IRennetorPathResolver pathResolver = CreateRennetorPathResolver();

        string rootpath = pathResolver.GetRennetorPath();
        Debug.Assert(null != rootpath, "null != rootpath");

        string languagePath = Path.Combine(rootpath, "plugins");
        _LocalisationResolver = new LocalisationResolver(culture, languagePath, true);
      }
      catch (Exception e)
      {
        // Errors only go to debug output; the method then returns whatever resolver was stored
        // before, which may still be null.
        Debug.WriteLine(e);
      }

      return _LocalisationResolver;
    }

    public virtual ILocalisationResolver CreateLocalisationResolver(string languageId)
    {
      CultureInfo culture = null;
      // Only these nine IDs are accepted; null, empty or any other ID falls back to en-US, e.g.
      // "pt-BR" yields an en-US resolver.
      List<string> available = new List<string>() { "zh-CN", "zh-TW", "en-US", "fr-FR", "de-DE", "it-IT", "ja-JP", "ko-KR", "es-ES" };

      try
      {
        culture = (!string.IsNullOrEmpty(languageId) && available.Contains(languageId)) ? new CultureInfo(languageId) : new CultureInfo("en-US");

        IRennetorPathResolver pathResolver = CreateRennetorPathResolver();

        string rootpath = pathResolver.GetRennetorPath();
        Debug.Assert(null != rootpath, "null != rootpath");

        string languagePath = Path.Combine(rootpath, "plugins");
        // Overwrites the shared field, so later factories that read _LocalisationResolver use this
        // language.
        _LocalisationResolver = new LocalisationResolver(culture, languagePath, true);
      }
      catch (Exception e)
      {
        Debug.WriteLine(e);
      }

      return _LocalisationResolver;
    }

    public virtual IExcelRangeUtilCore CreateExcelRangeUtilCore()
    {
      return new ExcelRangeUtilCore(this);
    }

    public virtual IModelUpdateService CreateModelUpdateService(IRennetorModelService rennetorModelService, bool setFrames, bool splitValue)
    {
      return new ModelUpdateService(this, rennetorModelService, setFrames, splitValue);
    }

    public virtual IRennetorModelFunction CreateRennetorModelFunction(IRennetorModelService rennetorModelService)
    {
      return new RennetorModelFunction(rennetorModelService);
    }

    public virtual IRennetorConnectionServiceCore CreateRennetorConnectionServiceCore()
    {
      return new RennetorConnectionServiceCore();
    }

    public IModelUtil CreateModelUtility()
    {
      return new ModelUtility();
    }

    public IAPIEngine CreateAPIEngineUtility()
    {
      return new APIEngineUtility();
    }
  }
}
