/*
 * Declares one parameterless call that returns a Bitmap, so the image source must come from the
 * implementer's own state.
 */
using System.Drawing;
using Util;
using RallaVik;
using System.Windows.Forms;

namespace ExcelAddIn1
{
    public interface IGraphicsExtractor
    {
        Bitmap GetGraphics();
    }
}
