/*
 * Wraps FlLocale lookups for the interface: the three lookups pass the key with no, one or two
 * true flags. SetLocale maps a culture to a FlLocale language and switches it only when that
 * language differs from the current one.
 */
using System.Globalization;
using RallaVik;

namespace Rennetor.CadInterface
{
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

        internal static void SetLocale(CultureInfo cultureInfo)
        {
            var clanguage = FlLocale.DetermineRennetorLanguage(cultureInfo);
            
            // Because of this check, repeated calls with the same culture leave FlLocale
            // untouched.
            if (!clanguage.Equals(FlLocale.getLocale()))
            {
                FlLocale.setLocale(clanguage);
            }
        }
    }
}
