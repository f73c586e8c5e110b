/*
 * Wraps a Revit PushButtonData behind IPushButtonData, so callers can set its small and large
 * images without referencing the Revit type. The write-only image properties forward straight to
 * the wrapped object.
 */
using RENNETOR.LiveLink.Revit.Interfaces;
using System.Windows.Media.Imaging;

namespace RENNETOR.LiveLink.Revit
{
    internal class RevitPushButtonData : IPushButtonData
    {
        private Autodesk.Revit.UI.PushButtonData pushButtonData;
        public Autodesk.Revit.UI.PushButtonData PushButtonData
        {
            get { return pushButtonData; }
            set { pushButtonData = value; }
        }

        public RevitPushButtonData(Autodesk.Revit.UI.PushButtonData pushButtonData)
        {
            PushButtonData = pushButtonData;
        }

        public BitmapSource Image
        {
            set { PushButtonData.Image = value; }
        }

        public BitmapSource LargeImage
        {
            set { PushButtonData.LargeImage = value; }
        }
    }
}
