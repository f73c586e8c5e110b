using System.Windows;
using System.Windows.Media;
using Rennetor.NData;

namespace IxteTia.TextRenderer
{
    /// <summary>
    /// A font as the server describes it (NFont): a name, a size in points and style bits; the
    /// text renderer and the WPF controls read it.
    /// </summary>
    public class CsFont
    {
        public const int NORMAL = 0;
        public const int BOLD = 1;
        public const int ITALIC = 2;
        public const int UNDERLINE = 4;

        public CsFont(string name, double size, int style)
        {
            Name = name;
            Size = size;
            Style = style;
        }

        public CsFont(NFont font) : this(font.Name, font.Size, font.Style) { }

        public string Name { get; set; }
        public double Size { get; set; }
        public int Style { get; set; }

        public float SizePt => (float)Size;

        public bool IsBold() => (Style & BOLD) != 0;

        public bool IsItalic() => (Style & ITALIC) != 0;

        public bool IsUnderline() => (Style & UNDERLINE) != 0;

        public FontFamily GetFontFamily() => new FontFamily(Name);

        public FontWeight getFontWeight() => IsBold() ? FontWeights.Bold : FontWeights.Normal;

        public FontStyle getFontStyle() => IsItalic() ? FontStyles.Italic : FontStyles.Normal;

        public TextDecorationCollection getTextDecorations() => IsUnderline() ? TextDecorations.Underline : null;
    }
}
