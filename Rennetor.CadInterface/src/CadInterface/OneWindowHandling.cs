using System;
using Rennetor.CadInterface.CADParameters;
using Rennetor.LiveLink.Inventor.BidirectionalOneWindowShared.FileHandling;
using Rennetor.LiveLink.Inventor.BidirectionalOneWindowShared.Logging;

namespace Rennetor.CadInterface
{
    /// <summary>
    /// The LiveLink's side of the One Window add-in: .mph files chosen in Inventor's open dialog
    /// or recent files go to One Window, and the document One Window models is the one the
    /// bridge reports in one-window mode.
    /// </summary>
    internal class OneWindowHandling
    {
        private const string OneWindowAddInName = "One Window for Inventor";

        private readonly Inventor.Application m_inventorApplication;
        private readonly ILogHandler m_logHandler;
        private readonly SharedFileHandling m_sharedFileHandling;

        public OneWindowHandling(Inventor.Application inventorApplication, string addInCLSIDString, ParameterUI parameterUI, string rennetorRoot,
            ILogHandler logHandler, Inventor.FileUIEvents fileUIEvents)
        {
            m_inventorApplication = inventorApplication;
            m_logHandler = logHandler;
            string mphFileType = LocalizationHelper.LocalizeAndCapitalizeAll("RENNETOR_Multiphysics_model_file") + " (*.mph)|*.mph";
            m_sharedFileHandling = new SharedFileHandling(logHandler, mphFileType, LoadMph, CreateFileDialog);
            fileUIEvents.OnFileOpenDialog += m_sharedFileHandling.FileUIEventsOnFileOpenDialog;
            fileUIEvents.OnFileOpenFromMRU += m_sharedFileHandling.FileUIEventsOnFileOpenFromMRU;
        }

        /// <summary>
        /// The automation object of the activated One Window add-in, or null.
        /// </summary>
        private object OneWindowAutomation
        {
            get
            {
                foreach (Inventor.ApplicationAddIn addIn in m_inventorApplication.ApplicationAddIns)
                    if (addIn.DisplayName.StartsWith(OneWindowAddInName) && addIn.Activated)
                        return addIn.Automation;
                return null;
            }
        }

        /// <summary>
        /// The document modelled in One Window; the active document when One Window is not loaded.
        /// </summary>
        public string GetModelingDocumentName()
        {
            dynamic oneWindow = OneWindowAutomation;
            if (oneWindow != null)
                return oneWindow.GetModelingDocumentName();
            Inventor._Document document = m_inventorApplication.ActiveDocument;
            return document == null ? "" : (document.FullFileName != "" ? document.FullFileName : document.DisplayName);
        }

        private void LoadMph(string mphFile)
        {
            dynamic oneWindow = OneWindowAutomation;
            if (oneWindow == null)
            {
                m_logHandler.Log("One Window is not loaded: " + mphFile + " is not opened");
                return;
            }
            oneWindow.LoadMph(mphFile);
        }

        private Inventor.FileDialog CreateFileDialog()
        {
            Inventor.FileDialog fileDialog;
            m_inventorApplication.CreateFileDialog(out fileDialog);
            return fileDialog;
        }
    }
}
