/*
 * Declares the add-in's Office ribbon. It has per-control callbacks that supply labels, tips,
 * images, content and enabled or visible state. It also has the load and click handlers and calls
 * that set menus and buttons for a model service or for no file.
 */
namespace ExcelAddIn1
{
    using Office = Microsoft.Office.Core;

    public interface ILiveLinkRibbon
    {
        void DynamicMenuItemSelected(Office.IRibbonControl control);
        string GetContent(Office.IRibbonControl control);
        string GetDescription(Office.IRibbonControl control);
        bool GetEnableState(Office.IRibbonControl control);
        string GetFilenameScreentip(Office.IRibbonControl control);
        string GetFilenameSupertip(Office.IRibbonControl control);
        string GetFilenameText(Office.IRibbonControl control);
        object GetImage(Office.IRibbonControl control);
        string GetKeytip(Office.IRibbonControl control);
        string GetLabel(Office.IRibbonControl control);
        string GetScreentip(Office.IRibbonControl control);
        string GetSupertip(Office.IRibbonControl control);
        string GetTabLabel(Office.IRibbonControl control);
        bool GetVisibilityState(Office.IRibbonControl control);
        void Ribbon_Load(Office.IRibbonUI ribbonUI);
        void RibbonClickCallback(Office.IRibbonControl control);
        Office.IRibbonUI RibbonUI { get; }
        void SetMenusAndButtons(IRennetorModelService rennetorModelService);
        void SetNoFile();
        string PlotGroupTag { get; set; }

        /// <summary>
        /// protectAlwaysOnControls defaults to true, so a call that passes only enable gets true
        /// for it.
        /// </summary>
        void EnableControls(bool enable, bool protectAlwaysOnControls = true);
        void UpdateRibbon(string filename);
        /// <summary>
        /// invalidateRibbon defaults to false; callers must pass true explicitly to request it.
        /// </summary>
        void SetLanguage(bool languagechanged, bool invalidateRibbon = false);
        void EnableCloseControls(bool enable);
        void Init();
    }
}
