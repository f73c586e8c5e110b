/*
 * Wraps a Revit PushButtonData behind IPushButtonData so callers can set button images without
 * Revit types. RevitRibbonPanel unwraps it through the PushButtonData property when it adds the
 * button.
 */
using Autodesk.Revit.UI;

using RENNETOR.LiveLink.Revit.Interfaces;

using System.Windows.Media.Imaging;

namespace RENNETOR.LiveLink.Revit
{
    class RevitPushButtonData : IPushButtonData
    {
        private PushButtonData pushButtonData;

        public PushButtonData PushButtonData
        {
            get
            {
                return pushButtonData;
            }
                
            set
            {
                pushButtonData = value;
            }
        }

        public RevitPushButtonData(PushButtonData pushButtonData)
        {
            PushButtonData = pushButtonData;
        }

        /// <summary>
        /// This property is write-only, and the image goes straight onto the wrapped Revit button
        /// data.
        /// </summary>
        public BitmapSource Image
        {
            set
            {
                PushButtonData.Image = value; 
            }
        }

        public BitmapSource LargeImage
        {
            set
            {
                PushButtonData.LargeImage = value;
            }
        }
    }
}
