/*
 * Implements ILocalization over FlLocale.getString. LocalizeAndCapitalize passes true as the
 * second argument, while Localize and LocalizeError make the same one-argument call.
 */
using Rennetor.LiveLink.ApplicationsLaunching.Interfaces;
using RallaVik;

namespace Rennetor.LiveLink.ApplicationsLaunching
{
    public class Localization : ILocalization
    {
        public Localization()
        {
        }

        public string LocalizeAndCapitalize(string resource)
        {
            return FlLocale.getString(resource, true);
        }

        public string Localize(string resource)
        {
            return FlLocale.getString(resource);
        }

        public string LocalizeError(string resource)
        {
            return FlLocale.getString(resource);
        }
    }
}
