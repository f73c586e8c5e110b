/*
 * Loads an image from a file at a row and column, reports success as a Boolean, and exposes the
 * loaded file name and the image.
 */
using System;


using Rennetor.LiveLink.Excel.Core.Interfaces;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    public interface IModelImageLoader
    {
        Boolean LoadImage(string filename, Int32 row, Int32 column);
        string LoadedImageFile { get; }
        IImageProxy Image { get; }
    }
}
