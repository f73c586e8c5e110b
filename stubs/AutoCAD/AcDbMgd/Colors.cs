// Stand-in for AutoCAD's colour class (AcDbMgd).
using System;

namespace Autodesk.AutoCAD.Colors
{
    /// <summary>
    /// Only four members, numbered 0 to 3 here, unlike AutoCAD's ColorMethod, which has more
    /// members and starts its values at 192.
    /// </summary>
    public enum ColorMethod { ByLayer, ByBlock, ByColor, ByAci }

    [Serializable]
    public sealed class Color
    {
        private Color(ColorMethod method, short index, byte red, byte green, byte blue)
        {
            ColorMethod = method;
            ColorIndex = index;
            Red = red;
            Green = green;
            Blue = blue;
        }

        public ColorMethod ColorMethod { get; private set; }

        public short ColorIndex { get; private set; }

        public byte Red { get; private set; }

        public byte Green { get; private set; }

        public byte Blue { get; private set; }

        /// <summary>A colour index runs from 0 (by block) to 256 (by layer); any other is refused.</summary>
        public static Color FromColorIndex(ColorMethod colorMethod, short colorIndex)
        {
            if (colorIndex < 0 || colorIndex > 256)
                throw new Runtime.Exception(Runtime.ErrorStatus.InvalidInput);
            return new Color(colorMethod, colorIndex, 0, 0, 0);
        }

        public static Color FromRgb(byte red, byte green, byte blue)
        {
            return new Color(ColorMethod.ByColor, 0, red, green, blue);
        }
    }
}
