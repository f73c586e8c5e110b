/*
 * Draws an equation or plain string into a bitmap and shows it as this Image's Source, reusing
 * bitmaps held in the shared EquationLabelCache. The constructor and each property setter call
 * Render. Render builds a key from the text and the drawing options, asks the cache, and on a miss
 * calls Draw and stores any non-null result. Draw drives the native text renderer in a fixed
 * order: set the text, read the size, render into a pinned pixel array, then wrap the pixels in a
 * BitmapSource.
 */
using System.Runtime.InteropServices;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using cstextrenderer;
using IxteTia.TextRenderer;

namespace IxteTia.Controls
{
    /// <summary>
    /// An equation (or plain text) drawn by the text renderer, in the label's font and colour. The
    /// images are kept in the EquationLabelCache. An equation that does not parse is logged when
    /// logging is on, and shown as its plain text when errors are to be shown.
    /// </summary>
    public class EquationLabel : Image
    {
        private string equation;
        private Color color;
        private CsFont font;
        private readonly bool isLoggingEnabled;
        /// <summary>
        /// wysiwyg and latexEncoding are part of the cache key; isLoggingEnabled and visualizeError
        /// are not.
        /// </summary>
        private readonly bool wysiwyg;
        private readonly bool latexEncoding;
        private readonly bool visualizeError;

        public EquationLabel(string equation, Color color, CsFont font, bool isLoggingEnabled, bool wysiwyg, bool latexEncoding, bool visualizeError)
        {
            this.equation = equation;
            this.color = color;
            this.font = font;
            this.isLoggingEnabled = isLoggingEnabled;
            this.wysiwyg = wysiwyg;
            this.latexEncoding = latexEncoding;
            this.visualizeError = visualizeError;
            Render();
        }

        /// <summary>
        /// The pixels of the image below the text's first baseline.
        /// </summary>
        public int PixelBaseline { get; private set; }

        public string Equation
        {
            get { return equation; }
            // Every assignment re-renders, even when the new value equals the old one.
            set { equation = value; Render(); }
        }

        public Color Color
        {
            get { return color; }
            set { color = value; Render(); }
        }

        public CsFont Font
        {
            get { return font; }
            set { font = value; Render(); }
        }

        private void Render()
        {
            // Null or empty text clears the image without touching the cache. PixelBaseline keeps
            // its previous value.
            if (string.IsNullOrEmpty(equation))
            {
                Source = null;
                return;
            }
            // The font part of the key is empty when font is null. A cache miss leaves
            // pixelBaseline at 0.
            string key = equation + "|" + latexEncoding + "|" + wysiwyg + "|" + color + "|"
                + (font == null ? "" : font.Name + "|" + font.Size + "|" + font.Style);
            int pixelBaseline;
            BitmapSource image = EquationLabelCache.GetInstance().Get(key, out pixelBaseline);
            if (image == null)
            {
                image = Draw(out pixelBaseline);
                if (image != null)
                {
                    EquationLabelCache.GetInstance().Add(key, image, pixelBaseline);
                }
            }
            // When Draw fails, image is null and PixelBaseline becomes 0, because Draw sets it to
            // 0 first.
            PixelBaseline = pixelBaseline;
            Source = image;
        }

        private BitmapSource Draw(out int pixelBaseline)
        {
            pixelBaseline = 0;
            using (CsTextRenderer textRenderer = new CsTextRenderer(font, wysiwyg))
            {
                MTR_Encoding encoding = latexEncoding ? MTR_Encoding.MTR_ENC_LATEX : MTR_Encoding.MTR_ENC_PLAIN;
                if (!textRenderer.SetText(encoding, equation))
                {
                    if (isLoggingEnabled)
                    {
                        CsTextRendererErrorLogger.Log(textRenderer.GetErrorInfo());
                    }
                    // The fallback draws the same text as plain text, and only when errors are to
                    // be shown. If that also fails, no image is produced.
                    if (!visualizeError || !textRenderer.SetText(MTR_Encoding.MTR_ENC_PLAIN, equation))
                    {
                        return null;
                    }
                }
                int width = textRenderer.GetWidth();
                int height = textRenderer.GetHeight();
                if (width <= 0 || height <= 0)
                {
                    return null;
                }
                PixelFormat format = PixelFormats.Pbgra32;
                // For Pbgra32 this is 4 bytes per pixel, so a width of 10 gives a stride of (320 +
                // 7) / 8 = 40 bytes.
                int stride = (width * format.BitsPerPixel + 7) / 8;
                byte[] pixels = new byte[stride * height];
                // The array is pinned so the native renderer can write through its address. The
                // finally block frees it even if Render throws.
                GCHandle pinned = GCHandle.Alloc(pixels, GCHandleType.Pinned);
                try
                {
                    textRenderer.Render(pinned.AddrOfPinnedObject(), width, height, MTR_ImageFormat.MTR_BGRA_8, color);
                }
                finally
                {
                    pinned.Free();
                }
                // Example: with a height of 30 and the first baseline at 22, PixelBaseline is 8.
                pixelBaseline = height - textRenderer.getFirstBaseline();
                int resolution = textRenderer.GetResolution();
                return BitmapSource.Create(width, height, resolution, resolution, format, null, pixels, stride);
            }
        }
    }
}
