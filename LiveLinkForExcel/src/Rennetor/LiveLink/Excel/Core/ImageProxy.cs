/*
 * Wraps one settable Bitmap so it can be passed around as IImageProxy.
 */
using System.Drawing;
using Rennetor.LiveLink.Excel.Core.Interfaces;

namespace Rennetor.LiveLink.Excel.Core
{
    public class ImageProxy : IImageProxy
    {
        public Bitmap Image
        {
            get;
            set;
        }
    }
}
