/*
 * Maps the integer constants LEFT, CENTER and RIGHT to a WPF TextAlignment. CENTER and RIGHT match
 * by value, and any other number, LEFT included, yields Left.
 */
namespace IxteTia.Controls
{
    using System.Windows;

    public class TextAlignmentHelper
    {
        public const int LEFT = 1;

        public const int CENTER = 2;

        public const int RIGHT = 3;

        public static TextAlignment getAlignment(int alignConstant)
        {
            switch (alignConstant)
            {
                case 2:
                    return TextAlignment.Center;
                case 3:
                    return TextAlignment.Right;
                default: // LEFT
                    return TextAlignment.Left;
            }
        }
    }
}
