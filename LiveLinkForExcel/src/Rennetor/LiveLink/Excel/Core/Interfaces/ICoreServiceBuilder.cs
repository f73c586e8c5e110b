/*
 * Each Create method hands back one core service by its interface, so callers depend on interfaces
 * rather than concrete types. Two settable properties, LanguageChanged and CurrentLanguage, keep
 * language state on the builder itself.
 */
using Rennetor.LiveLink.Excel.Core.Util;

namespace Rennetor.LiveLink.Excel.Core.Interfaces
{
    public interface ICoreServiceBuilder
    {
        ICompressedFileMetaData CreateCompressedFileMetaData(System.IO.FileInfo fileInfo);
        IDialogService CreateDialogService();
        IExcelUtilCore CreateExcelUtilCore();
        IFileLockResolver CreateFileLockResolver();
        IModelLibraryPathResolver CreateModelLibraryPathResolver();
        IPropertiesUtil CreatePropertyUtil();	
        IZipFileReader CreateZipFileReader();
	    bool LanguageChanged { get; set; }
	    string CurrentLanguage { get; set; }
        IConstants CreateConstants();
        ILocalisationResolver CreateLocalisationResolver();
        /// <summary>
        /// Unlike the parameterless overload, this one is given the language id by the caller.
        /// </summary>
        ILocalisationResolver CreateLocalisationResolver(string languageId);
        IExcelRangeUtilCore CreateExcelRangeUtilCore();
        /// <summary>
        /// Takes the model service to work on plus the setFrames and splitValue flags.
        /// </summary>
        IModelUpdateService CreateModelUpdateService(IRennetorModelService rennetorModelService, bool setFrames, bool splitValue);
        IRennetorModelFunction CreateRennetorModelFunction(IRennetorModelService rennetorModelService);
        IExcelActive CreateExcelActive();
        IRennetorPathResolver CreateRennetorPathResolver();
        IRennetorConnectionServiceCore CreateRennetorConnectionServiceCore();
        IModelUtil CreateModelUtility();
    }
}
