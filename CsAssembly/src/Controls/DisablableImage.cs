/*
 * Keeps Image.Source in step with DisablableSource and IsEnabled. A change to either one calls
 * UpdateSource. While enabled, UpdateSource shows the source as set; while disabled, it shows a
 * grey conversion of it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace IxteTia.Controls
{
    /// <summary>
    /// An image that shows its source grey when its control is disabled.
    /// </summary>
    public class DisablableImage : Image
    {
        public static readonly DependencyProperty DisablableSourceProperty = DependencyProperty.Register(
            "DisablableSource", typeof(ImageSource), typeof(DisablableImage),
            new FrameworkPropertyMetadata(null, (d, e) => ((DisablableImage)d).UpdateSource()));

        public DisablableImage()
        {
            // IsEnabled also changes when an ancestor is disabled or enabled, so the shown source
            // is recomputed on every change, not only when DisablableSource is set.
            IsEnabledChanged += (s, e) => UpdateSource();
        }

        public ImageSource DisablableSource
        {
            get { return (ImageSource)GetValue(DisablableSourceProperty); }
            set { SetValue(DisablableSourceProperty, value); }
        }

        private void UpdateSource()
        {
            BitmapSource bitmap = DisablableSource as BitmapSource;
            // Only a BitmapSource can be converted, so any other source (such as a DrawingImage)
            // is shown unchanged even while disabled; a null DisablableSource sets Source to null.
            Source = IsEnabled || bitmap == null ? DisablableSource : new FormatConvertedBitmap(bitmap, PixelFormats.Gray32Float, null, 0);
        }
    }
}
