using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace IxteTia.Util
{
    /// <summary>
    /// Prints an image the server has rendered, at the resolution (dots per inch) it was rendered
    /// for, on the printer the user picks.
    /// </summary>
    public static class PrintUtil
    {
        public static void Print(string imagePath, int resolution)
        {
            var dialog = new PrintDialog();
            if (dialog.ShowDialog() != true)
            {
                return;
            }
            BitmapImage bitmap = new BitmapImage(new Uri(imagePath, UriKind.Absolute));
            // WPF lays out in 96ths of an inch.
            double scale = resolution > 0 ? 96.0 / resolution : 1.0;
            var image = new Image
            {
                Source = bitmap,
                Stretch = Stretch.Fill,
                Width = bitmap.PixelWidth * scale,
                Height = bitmap.PixelHeight * scale
            };
            image.Measure(new Size(image.Width, image.Height));
            image.Arrange(new Rect(0, 0, image.Width, image.Height));
            dialog.PrintVisual(image, imagePath);
        }
    }
}
