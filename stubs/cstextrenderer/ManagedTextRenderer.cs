// Stand-in for the native text renderer's managed face (cstextrenderer), which is not rebuilt:
// it keeps the text and font, gives a box sized from them, and draws nothing into the buffer.
using System;

namespace cstextrenderer
{
    public enum MTR_Encoding { MTR_ENC_PLAIN, MTR_ENC_LATEX }

    public enum MTR_ImageFormat { MTR_BGRA_8 }

    public enum MTR_ErrorType { MTR_Error, ParseWarning }

    public class ManagedTextRenderer : IDisposable
    {
        private static int defaultResolution = 96;
        private static float defaultSize = 9;
        private readonly int resolution;
        private readonly float sizePt;
        private int paddingX, paddingY;
        private string text = "";

        public static bool init(string distrDir, int resolution, int fontSize, bool useSystemFonts, string logFilePath)
        {
            defaultResolution = resolution;
            defaultSize = fontSize;
            return true;
        }

        public static void setShowBoundingBoxes(bool flag) { }

        public static int getNumberOfFontFamilies() => 0;

        public static string getFontFamilyName(int index) => null;

        public static void setDefaultFont(int resolution, string name, int flags, float sizePt)
        {
            defaultResolution = resolution;
            defaultSize = sizePt;
        }

        public ManagedTextRenderer(bool antialias, bool wysiwyg) : this(defaultResolution, null, 0, defaultSize, antialias, wysiwyg) { }

        public ManagedTextRenderer(int resolution, string name, int flags, float sizePt, bool antialias, bool wysiwyg)
        {
            this.resolution = resolution;
            this.sizePt = sizePt;
        }

        public void Dispose() { }

        public void setPaddingPixelsX(int padding) { paddingX = padding; }

        public void setPaddingPixelsY(int padding) { paddingY = padding; }

        public int getResolution() => resolution;

        public bool setText(MTR_Encoding encoding, string text)
        {
            this.text = text ?? "";
            return true;
        }

        public void render(MTR_ImageFormat format, IntPtr buffer, int width, int height, int rgba) { }

        private int LinePixels => (int)Math.Ceiling(sizePt * resolution / 72.0);

        public int getWidth() => text.Length * LinePixels / 2 + 2 * paddingX;

        public int getHeight() => LinePixels + 2 * paddingY;

        public int getFirstBaseline() => paddingY + LinePixels * 4 / 5;

        public string getParseError() => "";

        public int getParseErrorPosition() => -1;

        public string getParseErrorMessage() => "";

        public MTR_ErrorType getParseErrorType() => MTR_ErrorType.MTR_Error;
    }
}
