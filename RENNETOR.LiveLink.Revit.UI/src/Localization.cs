/*
 * Builds the list of languages the product supports by filtering the system's specific cultures
 * against FlLocale's locale codes. It then picks one language, either matched from Revit's current
 * language or taken from the user's choice, and sets FlLocale's global locale to it. Every lookup
 * afterwards goes to FlLocale.getString, so the results follow whatever locale is current
 * globally. IsCultureInfoSupported reads a static array that only the constructor fills, so it
 * fails if called before any Localization has been constructed.
 */
namespace RENNETOR.LiveLink.Revit.UI
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using RallaVik;
    using Interfaces;

    public class Localization : ILocalization
    {
        private readonly string[] rennetorLanguages;
        private readonly string languageCodeUsedByLocalization;
        private readonly IRevitApiProvider revitApiProvider;
        private IEnumerable<CultureInfo> rennetorCultures;
        /// <summary>
        /// Static, so each new instance overwrites it for all instances and for
        /// IsCultureInfoSupported.
        /// </summary>
        private static string[] rennetorLanguageCodesHyphen;

        public ILogger Logger { get; private set; }

        public IRennetorPaths RennetorPaths { get; private set; }

        public Localization(
            IRevitApiProvider revitApiProvider,
            IRennetorPaths rennetorPaths,
            ILogger logger,
            bool useSameLanguageAsRevit, string selectedLangugage)
        {
            this.revitApiProvider = revitApiProvider;
            this.RennetorPaths = rennetorPaths;
            this.Logger = logger;
            var rennetorPluginsFolder = rennetorPaths.PluginsFolder;
            // Turns codes of the form "xx_YY" into "xx-YY" so they can be compared with
            // CultureInfo.Name.
            rennetorLanguageCodesHyphen = FlLocale.AllLocales.Select(val => val.Replace("_", "-")).ToArray();

            // The query is lazy, so every enumeration of rennetorCultures evaluates the filter
            // again against the static codes.
            this.rennetorCultures = CultureInfo.GetCultures(CultureTypes.SpecificCultures).Where(IsCultureInfoSupported);

            // Sorted by English culture name. Supported cultures that share a parent produce the
            // same display name, so entries can repeat.
            this.rennetorLanguages = this.rennetorCultures.OrderBy(ci => ci.EnglishName).Select(ci => CultureInfoToRennetorDisplayName(ci)).ToArray();

            var rennetorLanguage =
                useSameLanguageAsRevit
                ? this.GetMatchingRennetorLanguage(revitApiProvider.GetCurrentRevitLanguage())
                : selectedLangugage;

            this.languageCodeUsedByLocalization =
                this.GetRennetorLanguageCode(rennetorLanguage);

            // setLocale is called only when the chosen code differs from the current global
            // locale.
            var localeInitialized = this.languageCodeUsedByLocalization.Equals(FlLocale.getLocale());
            if (!localeInitialized)
            {
                FlLocale.setLocale(this.languageCodeUsedByLocalization);
            }
        }

        public static string CultureInfoToRennetorDisplayName(CultureInfo cultureInfo)
        {
            // Uses the parent culture's English name. For example, "Chinese (Simplified) Legacy"
            // loses "Legacy", has " (Simplified)" replaced, and is trimmed to "Chinese,
            // Simplified".
            return cultureInfo.Parent.EnglishName.Replace("Legacy", "").Replace(" (Traditional)", ", Traditional").Replace(" (Simplified)", ", Simplified").Trim();
        }

        public static bool IsCultureInfoSupported(CultureInfo cultureInfo)
        {
            if (!rennetorLanguageCodesHyphen.Contains(cultureInfo.Name))
            {
                return false;
            }

            var s = FlLocale.DetermineRennetorLanguage(cultureInfo);
            // Rejects a culture whose FlLocale mapping lands on a different language, comparing
            // the mapping's first two characters with the ISO code. A mapping shorter than two
            // characters makes Substring throw.
            if (s.Substring(0, 2) != cultureInfo.TwoLetterISOLanguageName)
            {
                return false;
            }

            return true;
        }

        public string GetCurrentlySelectedLanguage()
        {
            return this.languageCodeUsedByLocalization;
        }

        public IEnumerable<string> GetAvailableRennetorLanguages()
        {
            return this.rennetorLanguages;
        }

        public string GetMatchingRennetorLanguage(string currentRevitLanguage)
        {
            return this.revitApiProvider.GetMatchingRennetorLanguage(currentRevitLanguage);
        }

        public string LocalizeAndCapitalize(string key)
        {
            return FlLocale.getString(key, true);
        }

        public string LocalizeAndCapitalizeAll(string key)
        {
            return FlLocale.getString(key, true, true);
        }

        /// <summary>
        /// Performs the same lookup as Localize; the separate name only separates the call sites.
        /// </summary>
        public string LocalizeError(string key)
        {
            return FlLocale.getString(key);
        }

        public string Localize(string key)
        {
            return FlLocale.getString(key);
        }

        private string GetRennetorLanguageCode(string rennetorLanguage)
        {
            // Re-runs the lazy culture query and matches on display name. When several cultures
            // share a name, the first in system order wins. Unknown or null names fall back to
            // en-US.
            var cultureInfo = this.rennetorCultures.Where(ci => CultureInfoToRennetorDisplayName(ci) == rennetorLanguage).FirstOrDefault();
            if (cultureInfo == null)
            {
                cultureInfo = new CultureInfo("en-US");
            }

            var rennetorLanguageCode = FlLocale.DetermineRennetorLanguage(cultureInfo);

            return rennetorLanguageCode;
        }
    }
}
