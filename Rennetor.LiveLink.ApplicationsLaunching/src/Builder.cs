/*
 * Implements IBuilder by returning a new Localization or DialogService on every call, so each
 * caller gets its own instance, including its own DialogOwner.
 */
using Rennetor.LiveLink.ApplicationsLaunching.Interfaces;

namespace Rennetor.LiveLink.ApplicationsLaunching
{
    internal class Builder: IBuilder
    {
        public ILocalization CreateLocalization()
        {
            ILocalization localization = new Localization();
            return localization;
        }

        public IDialogService CreateDialogService()
        {
            IDialogService dialogService = new DialogService();
            return dialogService;
        }
    }
}
