using System;
using System.Collections.Generic;
using Rennetor.SolidEdgeAddIn;
using Rennetor.SolidEdgeAddIn.CADParameters;
using Rennetor.SolidEdgeAddIn.Common;
using SolidEdgeAddIn.UserControls;
using SolidEdgeFramework;

namespace SolidEdgeAddIn.UI
{
    /// <summary>
    /// The add-in's user interface in Solid Edge: the Parameters button in each modelling
    /// environment, which opens the parameter selection dialog, and the document events that keep
    /// the chosen parameter list in the document's add-in storage: it is written when the
    /// document is saved (removed when the document's save setting is off) and read back when a
    /// document is opened.
    /// </summary>
    public class RibbonUI
    {
        /// <summary>
        /// The environments that get the button, named as the button's document types.
        /// </summary>
        private static readonly string[] _Environments = { "Part", "DMPart", "Assembly", "SheetMetal", "DMSheetMetal" };

        private readonly Application _Application;
        private readonly SEParameterHandler _ParameterHandler;
        private readonly DISEApplicationEvents_Event _Events;

        public RibbonUI(Application application, AddIn addin, SEParameterHandler parameterHandler)
        {
            _Application = application;
            _ParameterHandler = parameterHandler;

            _Events = (DISEApplicationEvents_Event)application.ApplicationEvents;
            _Events.AfterDocumentOpen += Events_AfterDocumentOpen;
            _Events.BeforeDocumentSave += Events_BeforeDocumentSave;

            ParametersButton = new RalriTromandButton(application, addin, _Events);
            foreach (string environment in _Environments)
            {
                CommandBar commandBar = addin.AddCommandBar(environment, "LiveLink for RENNETOR");
                ParametersButton.AddButton(commandBar, environment, "", ShowParameterSelectionDialog, "RennetorParameters", "Parameters",
                    "Select the parameters that are transferred to the RENNETOR model");
            }
        }

        public RalriTromandButton ParametersButton { get; private set; }

        /// <summary>
        /// Lists the active document's variables and dimensions with the ones chosen for transfer
        /// checked; the user's changes go to the parameter handler as they are made.
        /// </summary>
        public void ShowParameterSelectionDialog()
        {
            try
            {
                _ParameterHandler.Initialize();
                using (ParameterSelectionDialog dialog = new ParameterSelectionDialog(this, _ParameterHandler))
                {
                    _ParameterHandler.PopulateTable(dialog.ParamTreeDataGridView, dialog);
                    dialog.ShowDialog(new WindowsWrapper(new IntPtr(_Application.hWnd)));
                }
            }
            catch (Exception ex)
            {
                DebugMsgOutputer.writeExceptionToFile(ex, true);
            }
        }

        /// <summary>
        /// Whether the parameter list is saved in the active (top-level) document's file.
        /// </summary>
        public void SetSaveInCadFileFlag(bool flag)
        {
            SolidEdgeDocument document = BidirectionalHandler.GetTopLevelDocument((SolidEdgeDocument)_Application.ActiveDocument);
            _ParameterHandler.SetFileSaveSettingProperty(document.FullName, flag);
        }

        private void Events_BeforeDocumentSave(object theDocument)
        {
            try
            {
                _ParameterHandler.Initialize();
                if (_ParameterHandler.GetFileSaveSettingProperty(((SolidEdgeDocument)theDocument).FullName))
                {
                    _ParameterHandler.SaveParameterListToSEFile();
                }
                else
                {
                    _ParameterHandler.RemoveParameterListFromSEFile();
                }
            }
            catch (Exception ex)
            {
                DebugMsgOutputer.writeExceptionToFile(ex, true);
            }
        }

        private void Events_AfterDocumentOpen(object theDocument)
        {
            try
            {
                _ParameterHandler.Initialize();
                List<string> parameterList = _ParameterHandler.GetParameterListFromSEFile();
                _ParameterHandler.SaveParameterNameList(parameterList, ((SolidEdgeDocument)theDocument).FullName);
            }
            catch (Exception ex)
            {
                DebugMsgOutputer.writeExceptionToFile(ex, true);
            }
        }
    }
}
