using System.Globalization;
using RallaVik;

namespace Rennetor.CadInterface
{
    /// <summary>
    /// Thin wrappers over FlLocale so callers in this add-in get localized strings without
    /// depending on FlLocale directly.
    /// </summary>
    public static class LocalizationHelper
    {
        public static string Localize(string localizationKey)
        {
            return FlLocale.getString(localizationKey);
        }

        public static string LocalizeAndCapitalize(string localizationKey)
        {
            return FlLocale.getString(localizationKey, true);
        }

        public static string LocalizeAndCapitalizeAll(string localizationKey)
        {
            return FlLocale.getString(localizationKey, true, true);
        }

        /// <summary>
        /// Maps the Inventor UI culture to a Rennetor language and only switches the locale when it
        /// differs from the current one.
        /// </summary>
        internal static void SetLocale(CultureInfo cultureInfo)
        {
            string rennetorLanguage = FlLocale.DetermineRennetorLanguage(cultureInfo);
            if (!rennetorLanguage.Equals(FlLocale.getLocale()))
                FlLocale.setLocale(rennetorLanguage);
        }
    }
}
