/*
 * Exposes a Revit RibbonPanel through IRibbonPanel, forwarding the title and any added push
 * buttons to the wrapped panel.
 */
using RENNETOR.LiveLink.Revit.Interfaces;

namespace RENNETOR.LiveLink.Revit
{
    /// <summary>
    /// See IRibbonPanel
    /// </summary>
    class RevitRibbonPanel : IRibbonPanel
    {
        private readonly Autodesk.Revit.UI.RibbonPanel ribbonPanel;

        public RevitRibbonPanel(Autodesk.Revit.UI.RibbonPanel ribbonPanel)
        {
            this.ribbonPanel = ribbonPanel;
        }

        public string Title
        {
            set { ribbonPanel.Title = value; }
        }

        public void AddItem(IPushButtonData pushButton)
        {
            // Only a RevitPushButtonData works here; any other IPushButtonData gives null, and the
            // next line throws.
            var revitPushButtonData = pushButton as RevitPushButtonData;
            ribbonPanel.AddItem(revitPushButtonData.PushButtonData);
        }
    }
}
