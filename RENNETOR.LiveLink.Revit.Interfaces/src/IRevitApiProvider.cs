/*
 * Queries the host for product, version, languages and add-in name, and builds ribbon tabs,
 * panels, push buttons and a dockable panes registrator. availabilityClass defaults to an empty
 * string, and IRibbonPanel takes a title and the buttons.
 */
using System.Collections.Generic;

namespace RENNETOR.LiveLink.Revit.Interfaces
{
    public interface IRevitApiProvider
    {
        string GetRevitProduct();
        string GetCurrentRevitLanguage();
        IEnumerable<string> GetAvailableRevitLanguages();
        string GetMatchingRennetorLanguage(string currentRevitLanguage);
        string GetAddInName();
        string GetRevitVersion();
        string GetRevitProductVersionName();
        void CreateRibbonTab(string ribbonName);
        IRibbonPanel CreateRibbonPanel(string ribbonName1, string ribbonName2);
        IPushButtonData CreatePushButton(string name, string text, string assemblyName, string className, string availabilityClass = "");
        IDockablePanesRegistrator CreateDockablePanesRegistrator();
    }
    public interface IRibbonPanel
    {
        string Title { set; }
        void AddItem(IPushButtonData pushButton);
    }
}
