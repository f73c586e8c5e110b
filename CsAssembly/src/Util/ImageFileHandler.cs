/*
 * Renders LaTeX equation text into a PNG file and reports its pixel size and resolution in an
 * ImageInfo. Empty input or a zero-sized render gives null, and a parse failure gives an ImageInfo
 * carrying only the error text. The public entry runs the work synchronously on the window
 * manager's dispatcher thread. The private method then renders into a pinned pixel buffer, builds
 * a bitmap from it and encodes that bitmap to the file.
 */
using Communication.Util;
using IxteTia.Controls;
using IxteTia.TextRenderer;
using System;
using System.Runtime.InteropServices;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.IO;

namespace IxteTia.Util
{
    class ImageFileHandler : IImageFileHandler
    {
        private readonly DesktopApplication desktopApp;

        public ImageFileHandler(DesktopApplication desktopApp) {
            this.desktopApp = desktopApp;
        }


        public ImageInfo CreateEquationImageFile(string filePath, string equation)
        {
            if (equation == null || equation.Length == 0) {
                return null;
            }            

            // Dispatcher.Invoke blocks until the delegate finishes, so the caller gets the
            // finished result. Logging of render errors is switched on for this path.
            return desktopApp.WindowManager.GetDispatcher().Invoke(
                        System.Windows.Threading.DispatcherPriority.Normal,
                        new Func<ImageInfo>(() => DoCreateEquationImageFile(filePath, equation, true)))
                    as ImageInfo;
        }        

        private ImageInfo DoCreateEquationImageFile(string filePath, string equation, bool isLoggingEnabled = false) {

            CsTextRenderer textRenderer = new CsTextRenderer(WidgetUtil.DefaultFont, true);

            if (!textRenderer.SetText(cstextrenderer.MTR_Encoding.MTR_ENC_LATEX, equation))
            {
                CsTextRendererErrorInfo errorInfo = textRenderer.GetErrorInfo();
                if(isLoggingEnabled) {
                    CsTextRendererErrorLogger.Log(errorInfo);                    
                }
                return new ImageInfo()
                {
                    ErrorString = errorInfo.ToString()
                };
            }

            // A width or height of 0 or less means nothing was rendered, so null is returned and
            // no file is written.
            int imageWidth = textRenderer.GetWidth();
            int imageHeight = textRenderer.GetHeight();

            if (imageWidth <= 0 || imageHeight <= 0) {
                return null;
            }

            int imageResolution = CsTextRenderer.defaultFontResolution;

            PixelFormat format = PixelFormats.Pbgra32;
            // Stride is the number of bytes per row, rounded up to whole bytes. Pbgra32 has 32
            // bits per pixel, so a width of 100 gives (3200 + 7) / 8 = 400 bytes.
            int stride = (imageWidth * format.BitsPerPixel + 7) / 8;
            byte[] imageArray = new byte[stride * imageHeight];

            // The array is pinned so the garbage collector cannot move it while the native
            // renderer writes through the raw address. The handle is freed in the finally block,
            // even if rendering throws.
            GCHandle pinnedImageGCHandle = GCHandle.Alloc(imageArray, GCHandleType.Pinned);
            try
            {
                textRenderer.Render(pinnedImageGCHandle.AddrOfPinnedObject(),
                                    imageWidth,
                                    imageHeight,
                                    cstextrenderer.MTR_ImageFormat.MTR_BGRA_8,
                                    Colors.Black);
            } 
            finally
            {
                pinnedImageGCHandle.Free();
            }

            // The same resolution is used for both axes, and that resolution is the Dpi reported
            // in the result.
            BitmapSource image = BitmapSource.Create(imageWidth, imageHeight, imageResolution, imageResolution, format, null, imageArray, stride);
            
            // FileMode.Create replaces any existing file at the path.
            FileStream imageStream = new FileStream(filePath, FileMode.Create);
            
            PngBitmapEncoder imageEncoder = new PngBitmapEncoder();
            imageEncoder.Frames.Add(BitmapFrame.Create(image));
            imageEncoder.Save(imageStream);           
            imageStream.Close();
            
            return new ImageInfo()
            {
                Width = imageWidth,
                Height = imageHeight,
                Dpi = imageResolution
            };
        }

        

    }
}
