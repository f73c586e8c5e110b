/*
 * Resolves UI text for the add-in's language. Localize and its capitalizing and error variants map
 * a resource ID to text, while the language members pick and report the active language from a
 * CultureInfo.
 */
using System.Globalization;
using System.Resources;
using System.Windows.Forms;
using Communication;

namespace Rennetor.LiveLink.Excel.Core.Util
{
    public interface ILocalisationResolver
    {
        void BuildDebugList();

        string RennetorLanguage { get; }

        string RennetorPluginsFolder { get; }

        /// <summary>
        /// Maps a culture to the nearest supported language code and returns that code as a string.
        /// </summary>
        string ConvertCultureInfoToClosestRENNETORCode(CultureInfo ci);

        string GetRennetorLanguageArgument();

        void SetRennetorLanguage();

        bool IsInitialized { get; }

        CultureInfo LocalCulture { get; }

        string Localize(string resourceID);

        string LocalizeAndCapitalize(string resourceID, bool ignoreNoCapWordList = false);

        string LocalizeAndCapitalizeAll(string resourceID);

        string LocalizeError(string resourceID);

        string[] SupportedLanguageCodes { get; }

        string[] SupportedLanguageNames { get; }
    }
}
