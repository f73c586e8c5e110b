/*
 * Wraps the Revit UIControlledApplication passed at construction and exposes Revit's version,
 * product, language, add-in name, ribbon and dockable-pane features through the IRevitApiProvider
 * interface. The getters read ControlledApplication properties and return them as strings. The
 * ribbon methods call the application directly and wrap the Revit objects they get back in
 * RevitRibbonPanel and RevitPushButtonData. Callers therefore depend on the interface types rather
 * than on Revit's own classes. Revit language names are mapped onto the add-in's own language
 * names, with English as the fallback.
 */
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.UI;
using RENNETOR.LiveLink.Revit.UI;
using System;
using System.Collections.Generic;

namespace RENNETOR.LiveLink.Revit
{
    public class RevitApiProvider : RENNETOR.LiveLink.Revit.Interfaces.IRevitApiProvider
    {
        /// <summary>
        /// Every method reads from this field. The constructor does not check it for null, so a
        /// null application only fails with a NullReferenceException on the first call that uses
        /// it.
        /// </summary>
        private readonly UIControlledApplication application;

        public RevitApiProvider(UIControlledApplication application)
        {
            this.application = application;
        }

        public string GetRevitProductVersionName()
        {
            return this.application.ControlledApplication.VersionName;
        }

        public string GetRevitProduct()
        {
            return this.application.ControlledApplication.Product.ToString();
        }

        public string GetRevitVersion()
        {
            return this.application.ControlledApplication.VersionNumber;
        }

        /// <summary>
        /// Get language from Autodesk.Revit.ApplicationServices.ControlledApplication.Language as string.
        /// </summary>
        public string GetCurrentRevitLanguage()
        {
            return this.application.ControlledApplication.Language.ToString();
        }

        /// <summary>
        /// Get names of all Autodesk.Revit.ApplicationServices.LanguageType.
        /// </summary>
        public IEnumerable<string> GetAvailableRevitLanguages()
        {
            // Returns the same names GetCurrentRevitLanguage produces, so either can be passed to
            // GetMatchingRennetorLanguage.
            return Enum.GetNames(typeof(Autodesk.Revit.ApplicationServices.LanguageType));
        }

        public string GetMatchingRennetorLanguage(string currentRevitLanguage)
        {
            // Enum.Parse is case-sensitive. A name that is not a LanguageType member throws
            // ArgumentException, and null throws ArgumentNullException, so the input should come
            // from GetCurrentRevitLanguage or GetAvailableRevitLanguages.
            Autodesk.Revit.ApplicationServices.LanguageType revitLanguage = (Autodesk.Revit.ApplicationServices.LanguageType)Enum.Parse(typeof(Autodesk.Revit.ApplicationServices.LanguageType), currentRevitLanguage); ;
            // English is the fallback: every case that only breaks, and the default branch, leave
            // this value. For example, "Dutch" returns "English", while "Chinese_Simplified"
            // returns "Chinese, Simplified", with a comma and space unlike the enum name.
            string rennetorLanguage = "English"; 
            switch (revitLanguage)
            {
                case Autodesk.Revit.ApplicationServices.LanguageType.English_USA: { break; }
                case Autodesk.Revit.ApplicationServices.LanguageType.English_GB: { break; }
                case Autodesk.Revit.ApplicationServices.LanguageType.German: { rennetorLanguage = "German"; break; }
                case Autodesk.Revit.ApplicationServices.LanguageType.Spanish: { rennetorLanguage = "Spanish"; break; }
                case Autodesk.Revit.ApplicationServices.LanguageType.French: { rennetorLanguage = "French"; break; }
                case Autodesk.Revit.ApplicationServices.LanguageType.Italian: { rennetorLanguage = "Italian"; break; }
                case Autodesk.Revit.ApplicationServices.LanguageType.Dutch: { break; }
                case Autodesk.Revit.ApplicationServices.LanguageType.Chinese_Simplified: { rennetorLanguage = "Chinese, Simplified"; break; }
                case Autodesk.Revit.ApplicationServices.LanguageType.Chinese_Traditional: { rennetorLanguage = "Chinese, Traditional"; break; }
                case Autodesk.Revit.ApplicationServices.LanguageType.Japanese: { rennetorLanguage = "Japanese"; break; }
                case Autodesk.Revit.ApplicationServices.LanguageType.Korean: { rennetorLanguage = "Korean"; break; }
                case Autodesk.Revit.ApplicationServices.LanguageType.Russian: { break; }
                case Autodesk.Revit.ApplicationServices.LanguageType.Czech: { break; }
                case Autodesk.Revit.ApplicationServices.LanguageType.Polish: { break; }
                case Autodesk.Revit.ApplicationServices.LanguageType.Hungarian: { break; }
                case Autodesk.Revit.ApplicationServices.LanguageType.Brazilian_Portuguese: { break; }
                default: { break; }
            }
            return rennetorLanguage;
        }

        public string GetAddInName()
        {
            return this.application.ActiveAddInId.GetAddInName();
        }

        public void CreateRibbonTab(string ribbonName)
        {
            this.application.CreateRibbonTab(ribbonName);
        }

        public Interfaces.IRibbonPanel CreateRibbonPanel(string tabName, string panelName)
        {
            // The Revit panel is created under the named tab and then wrapped, so callers only
            // ever see the IRibbonPanel interface.
            Interfaces.IRibbonPanel myPanel = new RevitRibbonPanel(this.application.CreateRibbonPanel(tabName, panelName));
            return myPanel;
        }

        public Interfaces.IPushButtonData CreatePushButton(string name, string text, string assemblyName, string className, string availabilityClass = "")
        {
            PushButtonData reference = new PushButtonData(name, text, assemblyName, className);
            // An empty or whitespace availability class leaves AvailabilityClassName unset on the
            // button data, so only a non-blank name is assigned.
            if (!String.IsNullOrWhiteSpace(availabilityClass))
            {
                reference.AvailabilityClassName = availabilityClass;
            }
            // The wrapper is returned instead of the raw PushButtonData, so callers can only
            // change the button through the interface.
            Interfaces.IPushButtonData buttonData = new RevitPushButtonData(reference);
            return buttonData;
        }

        public Interfaces.IDockablePanesRegistrator CreateDockablePanesRegistrator()
        {
            // The registrator is given the same UIControlledApplication, so panes it registers
            // belong to this Revit session.
            DockablePanesRegistrator dockablePanesRegistrator = new DockablePanesRegistrator(application);
            return dockablePanesRegistrator;
        }
    }
}
