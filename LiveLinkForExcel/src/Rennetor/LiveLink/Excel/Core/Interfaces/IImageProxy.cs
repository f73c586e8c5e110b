/*
 * Exposes a single read-write System.Drawing Bitmap property, a type that implements IDisposable.
 */
using System.Drawing;

namespace Rennetor.LiveLink.Excel.Core.Interfaces
{
    public interface IImageProxy
    {
        Bitmap Image { get; set; }
    }
}
