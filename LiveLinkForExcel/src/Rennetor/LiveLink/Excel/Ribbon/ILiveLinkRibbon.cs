/*
 * Serves the Office ribbon. Each Get callback takes an IRibbonControl and returns that control's
 * label, image, tips, content or state, Ribbon_Load receives the IRibbonUI, and the remaining
 * methods refresh the menus, language and enablement from the add-in side.
 */
using Microsoft.Office.Core;


namespace Rennetor.LiveLink.Excel.Ribbon
{
    public partial interface ILiveLinkRibbon
    {
        #region Event Handlers

        void DynamicMenuItemSelected(IRibbonControl control);

        string GetContent(IRibbonControl control);

        string GetDescription(IRibbonControl control);

        bool GetEnableState(IRibbonControl control);

        string GetFilenameScreentip(IRibbonControl control);

        string GetFilenameSupertip(IRibbonControl control);

        string GetFilenameText(IRibbonControl control);

        object GetImage(IRibbonControl control);

        string GetKeytip(IRibbonControl control);

        string GetLabel(IRibbonControl control);

        string GetScreentip(IRibbonControl control);

        string GetSupertip(IRibbonControl control);

        string GetTabLabel(IRibbonControl control);

        bool GetVisibilityState(IRibbonControl control);
        /// <summary>
        /// Office passes the IRibbonUI here on load; calling IRibbonUI.Invalidate is what makes
        /// Office query the Get callbacks again.
        /// </summary>
        void Ribbon_Load(IRibbonUI ribbonUI);

        void RibbonClickCallback(IRibbonControl control);
        #endregion

        IRibbonUI RibbonUI { get; }

        void SetMenusAndButtons(Core.Interfaces.IRennetorModelService rennetorModelService);

        void SetNoFile();

        string PlotGroupTag { get; set; }

        void EnableControls(bool enable, bool protectAlwaysOnControls = true);
        void UpdateRibbon(string filename);

        /// <summary>
        /// invalidateRibbon defaults to false, and EnableControls' protectAlwaysOnControls defaults
        /// to true, so callers may omit either.
        /// </summary>
        void SetLanguage(bool languagechanged, bool invalidateRibbon = false);

        void EnableCloseAndServerApplicationControls(bool enable);

        void Init();
    }
}
