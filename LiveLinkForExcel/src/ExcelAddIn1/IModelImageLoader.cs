/*
 * Declares loading an image file at a row and column with a success flag. It also exposes the
 * loaded file name and the image through IImageProxy.
 */
using System.Security.Cryptography;
using Util;
using System.Drawing;
using System.Windows.Forms;

namespace ExcelAddIn1
{
    public interface IModelImageLoader
    {
        bool LoadImage(string filename, int row, int column);
        string LoadedImageFile { get;}
        IImageProxy Image { get; }
    }
}
