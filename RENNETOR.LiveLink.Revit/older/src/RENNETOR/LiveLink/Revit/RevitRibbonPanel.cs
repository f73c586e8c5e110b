/*
 * Adapts a Revit RibbonPanel to IRibbonPanel by passing the title and added buttons to the wrapped
 * panel.
 */
using Autodesk.Revit.UI;

using RENNETOR.LiveLink.Revit.Interfaces;

namespace RENNETOR.LiveLink.Revit
{
    class RevitRibbonPanel : IRibbonPanel
    {
        private readonly RibbonPanel ribbonPanel;

        public RevitRibbonPanel(RibbonPanel ribbonPanel)
        {
            this.ribbonPanel = ribbonPanel;
        }

        public string Title
        {
            set
            {
                ribbonPanel.Title = value;
            }
        }

        public void AddItem(IPushButtonData pushButton)
        {
            // Only buttons created as RevitPushButtonData can be added, because the wrapped Revit
            // data is read from that concrete type.
            RevitPushButtonData revitPushButton = pushButton as RevitPushButtonData;
            ribbonPanel.AddItem(revitPushButton.PushButtonData);
        }
    }
}
