using System;
using Inventor;

namespace Rennetor.CadInterface.CADParameters
{
    /// <summary>
    /// The Parameters buttons on the part and assembly ribbons, and the document events that load,
    /// copy and drop the parameter lists.
    /// </summary>
    public partial class ParameterUI
    {
        private const string RibbonTabInternalName = "id_TabRennetorLiveLink";
        private const string RibbonPanelInternalName = "id_PanelRennetorLiveLink";

        /// <summary>
        /// Adds the RENNETOR tab with its LiveLink panel and Parameters button to the part and the
        /// assembly ribbon, once.
        /// </summary>
        private void AddRennetorRibbon()
        {
            if (_ParametersPartButtonDef != null)
                return;
            ControlDefinitions definitions = m_inventorApplication.CommandManager.ControlDefinitions;
            string parameters = LocalizationHelper.LocalizeAndCapitalizeAll("Parameters");
            _ParametersPartButtonDef = definitions.AddButtonDefinition(parameters, "id_RennetorParametersPart", 0, _AddInCLSIDString, "", "");
            _ParametersAssemblyButtonDef = definitions.AddButtonDefinition(parameters, "id_RennetorParametersAssembly", 0, _AddInCLSIDString, "", "");
            _ParametersPartButtonDef.OnExecute += parametersPartButtonDef_OnExecute;
            _ParametersAssemblyButtonDef.OnExecute += parametersPartButtonDef_OnExecute;
            _ParametersPartButtonDef16 = _ParametersPartButtonDef;
            _ParametersAssemblyButtonDef16 = _ParametersAssemblyButtonDef;

            _ParametersPartRibbonPanel = AddRibbonPanel("Part");
            _ParametersAssemblyRibbonPanel = AddRibbonPanel("Assembly");
            _ParametersPartRibbonPanel.CommandControls.AddButton(_ParametersPartButtonDef16, true);
            _ParametersAssemblyRibbonPanel.CommandControls.AddButton(_ParametersAssemblyButtonDef16, true);

            if (OnRennetorRibbonAdded != null)
                OnRennetorRibbonAdded();
        }

        private RibbonPanel AddRibbonPanel(string ribbonName)
        {
            RibbonTab tab = m_inventorApplication.UserInterfaceManager.Ribbons[ribbonName].RibbonTabs
                .Add(LocalizationHelper.LocalizeAndCapitalizeAll("RENNETOR"), RibbonTabInternalName, _AddInCLSIDString);
            return tab.RibbonPanels.Add(LocalizationHelper.LocalizeAndCapitalizeAll("LiveLink"), RibbonPanelInternalName, _AddInCLSIDString);
        }

        /// <summary>
        /// Start-up (first open or new document), save and open handlers.
        /// </summary>
        private void AttachEvents()
        {
            _Events.OnOpenDocument += OnOpenDocument;
            _Events.OnNewDocument += OnNewDocument;
            _Events.OnOpenDocument += OnOpenDocumentLoadParameterList;
            _Events.OnSaveDocument += OnSaveDocument;
        }

        private void AttachCloseEvent()
        {
            _Events.OnCloseDocument += OnCloseDocument;
        }

        private void DetachStartUpEvents()
        {
            _Events.OnOpenDocument -= OnOpenDocument;
            _Events.OnNewDocument -= OnNewDocument;
        }

        /// <summary>
        /// An add-in that is not the highest version leaves loading and saving the lists to the
        /// one that is.
        /// </summary>
        private void DetachSaveEvents()
        {
            _Events.OnOpenDocument -= OnOpenDocumentLoadParameterList;
            _Events.OnSaveDocument -= OnSaveDocument;
        }

        private void DetachCloseEvent()
        {
            _Events.OnCloseDocument -= OnCloseDocument;
        }
    }
}
