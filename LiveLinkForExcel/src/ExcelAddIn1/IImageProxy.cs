/*
 * Holds a settable Bitmap, so an image can be passed around and replaced through one shared
 * object.
 */
using System.Drawing;

namespace ExcelAddIn1
{
    public interface IImageProxy
    {
        Bitmap Image { get; set; }
    }
}
