/*
 * Wraps a ManagedTextRenderer that measures text and renders it into a pixel buffer the caller
 * supplies. The static Init must succeed once before anything else. It takes the screen resolution
 * from WPF's device transform, decides whether system fonts are used, and sets the shared
 * initiated flag. Every static helper and both constructors check that flag through checkInit and
 * throw CsException while it is false. An instance takes text through SetText, then reports size
 * and first baseline, renders, or builds error details from the last text it was given.
 */
using RallaVik;
using System;
using System.Windows.Media;
using System.Windows.Interop;

namespace IxteTia.TextRenderer
{
    using cstextrenderer;

    public class CsTextRenderer : IDisposable
    {
        public static readonly int defaultFontSize = 9;

        /// <summary>
        /// Device pixels per inch, filled in by Init. For example it is 96 at 100% display scaling
        /// and 144 at 150%.
        /// </summary>
        public static int defaultFontResolution;
        /// <summary>
        /// Set only from the result of ManagedTextRenderer.init, so a failed Init leaves it false
        /// and a later Init call tries again.
        /// </summary>
        private static bool initiated = false;
        private ManagedTextRenderer managedTextRender;
        private string text;

        public static void Init(String distrDir)
        {
            if (initiated)
                return;

            Matrix m;
            // A temporary HwndSource supplies the transform from device-independent units to
            // pixels; M11 is the horizontal scale factor.
            using (HwndSource hwndSource = new HwndSource(new HwndSourceParameters()))
            {
                m = hwndSource.CompositionTarget.TransformToDevice;
            }
            // Rounds 96 times the scale to the nearest whole number. A scale of 1.25 gives
            // (int)(120 + 0.5) = 120.
            defaultFontResolution = (int)(96.0 * m.M11 + 0.5);

            LightweightPreferences prefs = new LightweightPreferences();


            // The cs.systemfonts property wins when it is exactly "off" or "on". Otherwise the
            // preference graphics.fonts.usesystem decides, counting as on only if it equals "on".
            // If neither is set, system fonts stay enabled.
            bool useSystemFonts = true;
            string sysfont = SystemUtil.GetProperty("cs.systemfonts");
            string osystemfonts;
            if ("off".Equals(sysfont))
            {
                useSystemFonts = false;
            }
            else if ("on".Equals(sysfont))
            {
                useSystemFonts = true;
            }
            else if (prefs.NameToValue.TryGetValue("graphics.fonts.usesystem", out osystemfonts))
            {
                useSystemFonts = osystemfonts == "on";
            }
            string logFilePath = SystemUtil.GetProperty("cs.textrendlogfile");
            initiated = ManagedTextRenderer.init(distrDir, defaultFontResolution, defaultFontSize, useSystemFonts, logFilePath);
        }

        public static void SetShowBoundingBoxes(bool flag)
        {
            checkInit();
            ManagedTextRenderer.setShowBoundingBoxes(flag);
        }

        private static void checkInit()
        {
            if (!initiated)
            {
                throw new CsException("TextRenderer has not initialized yet." );
            }
        }

        public static string[] GetAllFontFamilyNames()
        {
            checkInit();
            int N = ManagedTextRenderer.getNumberOfFontFamilies();
            string[] names = new string[N];
            for (int i = 0; i < N; i++)
            {
                names[i] = ManagedTextRenderer.getFontFamilyName(i);
            }
            return names;
        }

        public static void SetDefaultFont(CsFont font)
        {
            checkInit();
            // Style bits are ORed onto NORMAL. The font is dereferenced, so it must not be null
            // here.
            int flags = CsFont.NORMAL;
            if (font.IsBold()) flags |= CsFont.BOLD;
            if (font.IsItalic()) flags |= CsFont.ITALIC;
            ManagedTextRenderer.setDefaultFont(defaultFontResolution, font.Name, flags, font.SizePt);
        }

        public CsTextRenderer(bool wysiwyg)
        {
            checkInit();
            // Without a font argument the renderer keeps its own default font. Padding is set to 2
            // pixels on each axis, the same as in the other constructor.
            managedTextRender = new ManagedTextRenderer(true, wysiwyg);
            SetPadding(2, 2);
        }

        public CsTextRenderer(CsFont font, bool wysiwyg)
        {
            checkInit();
            // A null font falls back to the same construction as the font-less constructor.
            if (font != null)
            {
                int flags = CsFont.NORMAL;
                if (font.IsBold()) flags |= CsFont.BOLD;
                if (font.IsItalic()) flags |= CsFont.ITALIC;
                managedTextRender = new ManagedTextRenderer(defaultFontResolution, font.Name, flags, font.SizePt, true, wysiwyg);
                SetPadding(2, 2);
            }
            else
            {
                managedTextRender = new ManagedTextRenderer(true, wysiwyg);
                SetPadding(2, 2);
            }
        }

        public void Dispose()
        {
            managedTextRender.Dispose();
        }

        public void SetPadding(int paddingX, int paddingY)
        {
            managedTextRender.setPaddingPixelsX(paddingX);
            managedTextRender.setPaddingPixelsY(paddingY);
        }

        public int GetResolution()
        {
            return managedTextRender.getResolution();
        }

        public bool SetText(MTR_Encoding encoding, string text)
        {
            // Kept so that GetErrorInfo can report the string that the error positions refer to.
            this.text = text;
            return managedTextRender.setText(encoding, text);
        }

        public void Render(IntPtr buffer, int width, int height, MTR_ImageFormat format, System.Windows.Media.Color color)
        {
            // Packs the colour as ARGB with alpha in the top byte. Opaque red gives 0xFFFF0000,
            // which is negative as an int.
            int rgba = color.R << 16 | color.G << 8 | color.B | color.A << 24;
            managedTextRender.render(format, buffer, width, height, rgba);
        }

        public int GetWidth()
        {
            return managedTextRender.getWidth();
        }

        public int GetHeight()
        {
            return managedTextRender.getHeight();
        }

        public int getFirstBaseline()
        {
            return managedTextRender.getFirstBaseline();
        }

        public CsTextRendererErrorInfo GetErrorInfo()
        {
            // A snapshot of the renderer's current parse state. ParseString is null if SetText was
            // never called.
            return new CsTextRendererErrorInfo() {
                ParseError = managedTextRender.getParseError(),
                ParseErrorPosition = managedTextRender.getParseErrorPosition(),
                ParseErrorMessage = managedTextRender.getParseErrorMessage(),
                ErrorType = managedTextRender.getParseErrorType(),
                ParseString = text
            };
        }
    }
}
