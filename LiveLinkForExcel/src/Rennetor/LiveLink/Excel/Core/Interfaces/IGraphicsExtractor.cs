/*
 * Declares one parameterless call that returns a System.Drawing Bitmap.
 */
using System.Drawing;

namespace Rennetor.LiveLink.Excel.Core.Interfaces
{
    public interface IGraphicsExtractor
    {
        Bitmap GetGraphics();
    }
}
