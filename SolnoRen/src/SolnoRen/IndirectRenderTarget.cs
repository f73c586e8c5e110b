/*
 * Software render target: a Bgr32 WriteableBitmap that a renderer fills through its back buffer,
 * shown through an ImageBrush. Callers size it with UpdateTargetSize, then bracket writes with
 * LockTarget and UnlockTarget, using TargetBuffer and TargetStride in between. UnlockTarget marks
 * the whole bitmap dirty and sets it as the brush source whenever the brush holds a different one.
 * Bitmap is null until UpdateTargetSize gets a size other than 0 by 0, so the lock and buffer
 * members need that call first.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Drawing;

namespace SolnoRen
{
    /// <summary>
    /// Render target wrapper
    /// </summary>
    internal sealed class IndirectRenderTarget
    {
        public const int TargetSizeHysteres = 0;
        public const int TargetResizeMargin = 0;

        /// <summary>
        /// The localized text is shared by all instances and fetched on the first
        /// DrawLoadingGraphics call.
        /// </summary>
        private static string LOADING_GRAPHICS = null;

        public int ImageWidth { get; set; }

        public int ImageHeight { get; set; }

        public int RenderBufferWidth { get; set; }

        public int RenderBufferHeight { get; set; }

        public int ScreenDPI { get; set; }

        // Target bitmap
        private WriteableBitmap Bitmap { get; set; }

        private ImageBrush Image;

        internal IndirectRenderTarget(int screenDPI, ImageBrush image)
        {
            this.ScreenDPI = screenDPI;
            this.Image = image;
        }

        internal void UpdateTargetSize(int actualPixelWidth, int actualPixelHeight, double actualHeight)
        {
            // An unchanged size returns before any transform is rebuilt, so later changes to
            // actualHeight alone have no effect.
            if (ImageWidth == actualPixelWidth && ImageHeight == actualPixelHeight)
                return;

            ImageWidth = actualPixelWidth;
            ImageHeight = actualPixelHeight;

            // This is true whenever either dimension differs, so the buffer is always recreated at
            // exactly the image size; for example, going from 640x480 to 800x600 makes a new
            // 800x600 bitmap and drops the old one.
            if ((ImageWidth > RenderBufferWidth) ||
                (ImageHeight > RenderBufferHeight) ||
                (ImageWidth < RenderBufferWidth) ||
                (ImageHeight < RenderBufferHeight))
            {
                RenderBufferHeight = ImageHeight;
                RenderBufferWidth = ImageWidth; 

                Bitmap = new WriteableBitmap(
                    RenderBufferWidth,
                    RenderBufferHeight,
                    ScreenDPI,
                    ScreenDPI,
                    PixelFormats.Bgr32,
                    null
                    );
            }

            // transform the toplevel zoomview to always fit the full image buffer and zoomview
            TransformGroup transformGroup = new TransformGroup();
            // Because the buffer matches the image after the block above, both ratios evaluate to
            // 1.0 here.
            transformGroup.Children.Add(new ScaleTransform((double)RenderBufferWidth / (double)ImageWidth, (double)RenderBufferHeight / (double)ImageHeight));
            // Mirrors the image vertically about half of actualHeight, so buffer row 0 is shown at
            // the bottom.
            transformGroup.Children.Add(new ScaleTransform(1.0, -1.0, 0, actualHeight / 2.0));
            Image.Transform = transformGroup;
        }

        public void DrawLoadingGraphics()
        {
            // Draw loading graphics
            WriteableBitmap bitmap = Bitmap;

            // This GDI+ Bitmap wraps the back buffer memory itself, so drawing on it writes
            // straight into the WriteableBitmap's pixels; Format32bppRgb has the same byte layout
            // as Bgr32.
            using (Bitmap b = new Bitmap(bitmap.PixelWidth, bitmap.PixelHeight, bitmap.BackBufferStride,
                System.Drawing.Imaging.PixelFormat.Format32bppRgb, bitmap.BackBuffer))
            {
                using (Graphics g = Graphics.FromImage(b))
                {
                    // Flipping about the centre here cancels the brush's vertical mirror, so the
                    // text reads upright on screen.
                    System.Drawing.Drawing2D.Matrix m = new System.Drawing.Drawing2D.Matrix();
                    m.Translate(bitmap.PixelWidth / 2, bitmap.PixelHeight / 2);
                    m.Scale(1, -1);
                    m.Translate(-bitmap.PixelWidth / 2, -bitmap.PixelHeight / 2);
                    g.Transform = m;
                    g.Clear(System.Drawing.Color.White);
                    StringFormat options = new StringFormat();
                    options.LineAlignment = StringAlignment.Center;
                    options.Alignment = StringAlignment.Center;
                    if (LOADING_GRAPHICS == null)
                    {
                        LOADING_GRAPHICS = RallaVik.FlLocale.getString("Loading_graphics");
                    }
                    g.DrawString(LOADING_GRAPHICS,
                        System.Drawing.SystemFonts.DefaultFont,
                        new SolidBrush(System.Drawing.Color.Black),
                        new RectangleF(0, 0, bitmap.PixelWidth, bitmap.PixelHeight),
                        options);
                }
            }
        }

        /// <summary>
        /// Lock target bitmap
        /// </summary>
        internal void LockTarget()
        {
            Bitmap.Lock();
        }

        /// <summary>
        /// Get back buffer
        /// </summary>
        public IntPtr TargetBuffer
        {
            get
            {
                return Bitmap.BackBuffer;
            }
        }

        /// <summary>
        /// Get back buffer stride
        /// </summary>
        public int TargetStride
        {
            get
            {
                return Bitmap.BackBufferStride;
            }
        }

        /// <summary>
        /// Unlock target bitmap and refresh
        /// </summary>
        internal void UnlockTarget()
        {
            // WriteableBitmap accepts AddDirtyRect only while locked, so it must come before
            // Unlock; the whole area is marked changed.
            Bitmap.AddDirtyRect(new Int32Rect(0, 0, Bitmap.PixelWidth, Bitmap.PixelHeight));
            Bitmap.Unlock();
            
            // After a resize, the new bitmap reaches the brush here on the next unlock.
            if (this.Image.ImageSource != Bitmap)
            {
                this.Image.ImageSource = Bitmap;
            }
        }

        internal void Dispose()
        {
        }
    }
}
