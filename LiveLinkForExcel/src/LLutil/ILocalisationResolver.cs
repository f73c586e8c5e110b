/*
 * Turns resource IDs into localized text, with capitalizing and error variants. It also maps a
 * CultureInfo to the closest supported language code and exposes lists of supported codes and
 * names.
 */
using System.Globalization;

namespace LLutil
{
    public interface ILocalisationResolver
    {
        void BuildDebugList();

        string RennetorLanguage { get; }

        string RennetorPluginsFolder { get; }

        string ConvertCultureInfoToClosestRENNETORCode(CultureInfo ci);

        string GetRennetorLanguageArgument();

        bool IsInitialized { get; }

        CultureInfo LocalCulture { get; }

        string Localize(string resourceID);

        /// <summary>
        /// ignoreNoCapWordList defaults to false, so a call with only the resource ID passes false.
        /// </summary>
        string LocalizeAndCapitalize(string resourceID, bool ignoreNoCapWordList=false);

        string LocalizeAndCapitalizeAll(string resourceID);

        string LocalizeError(string resourceID);

        void SetRennetorLanguage();

        string[] SupportedLanguageCodes { get; }

        string[] SupportedLanguageNames { get; }
    }
}
