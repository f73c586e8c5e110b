using RallaVik;

namespace Rennetor.ComAddIn.AddIn
{
    /// <summary>
    /// The CAD add-ins' texts by key, from the installation's resource and error bundles (FlLocale).
    /// </summary>
    public static class LocalizationHelper
    {
        public static string Localize(this string localizationKey)
        {
            return FlLocale.getString(localizationKey, false);
        }

        /// <summary>Searches the error bundles too.</summary>
        public static string LocalizeError(this string localizationKey)
        {
            return FlLocale.getString(localizationKey);
        }

        public static string LocalizeAndCapitalize(this string localizationKey)
        {
            return FlLocale.getString(localizationKey, true, false);
        }

        public static string LocalizeAndCapitalizeAll(this string localizationKey)
        {
            return FlLocale.getString(localizationKey, true, true);
        }
    }
}
