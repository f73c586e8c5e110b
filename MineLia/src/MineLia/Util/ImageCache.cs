/*
 * Keeps images in memory as PNG-encoded bytes keyed by a string tag, behind the single instance
 * returned by GetInstance. Add encodes each bitmap and keeps a running pixel total. Get decodes a
 * fresh BitmapImage from the stored bytes on each hit and counts lookups and hits for ToString.
 * All access to the map happens inside one lock.
 */
using System.IO;
using System.Windows.Media.Imaging;
using System.Collections.Generic;

namespace MineLia.Util
{

    /// <summary>
    /// Caches PNG images that were originally loaded from files.
    /// Keys are the paths to the original files.
    /// </summary>
    public class ImageCache
    {
        private static ImageCache instance;
        private readonly object SyncLock = new object();
        private IDictionary<string, ImageCacheObject> imageMap = new Dictionary<string, ImageCacheObject>();

        /// <summary>
        /// Pixel budget for the whole cache; going over it empties the map.
        /// </summary>
        private static int MAX_SIZE_PIXELS = 5000000;

        /// <summary>
        /// Sum of width times height over the stored images, kept in step by Add.
        /// </summary>
        private int nPixels = 0;
        private int nGet = 0;
        private int nGetFound = 0;

        

        public static ImageCache GetInstance()
        {
            if (instance == null)
                instance = new ImageCache();

            return instance;
        }


        public BitmapImage Get(string tag)
        {
            lock (SyncLock)
            {
                nGet++;
                ImageCacheObject imageObj;
                if (imageMap.TryGetValue(tag, out imageObj))
                {
                    nGetFound++;
                    // Each hit builds a new BitmapImage, so callers never share one instance.
                    return imageObj.GetImage();
                }
                else
                {
                    return null;
                }
            }
        }


        public void Add(string tag, BitmapImage img)
        {
            lock (SyncLock)
            {
                if (imageMap.ContainsKey(tag))
                {
                    ImageCacheObject oldImg = imageMap[tag];
                    // The replaced entry's pixels are subtracted first, so re-adding a tag does
                    // not count it twice.
                    nPixels -= oldImg.PixelHeight*oldImg.PixelWidth;
                }

                imageMap[tag] = new ImageCacheObject(img);
                nPixels += img.PixelHeight*img.PixelWidth;

                // Going over the budget clears every entry, including the one just added. Example:
                // 1,500,000 pixels stored plus a 2000 by 2000 image gives 5,500,000, which is over
                // 5,000,000, so the cache ends up empty.
                if (nPixels > MAX_SIZE_PIXELS)
                {
                    imageMap.Clear();
                    nPixels = 0;
                }
            }
        }


        public override string ToString()
        {
            lock (SyncLock)
            {
                return this.imageMap.Count + " icons, " + nPixels + " pixels, " + nGetFound + "/" + nGet + " hits";
            }
        }








    }

    public class ImageCacheObject
    {

        private byte[] bytes;

        public int PixelWidth { get; private set; }

        public int PixelHeight { get; private set; }

        public ImageCacheObject(BitmapSource img)
        {
            var stream = new MemoryStream();

            PngBitmapEncoder encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(img));
            encoder.Save(stream);
            
            // Only the PNG bytes and the pixel size are kept; the source bitmap is not kept.
            bytes = stream.ToArray();
            this.PixelWidth = img.PixelWidth;
            this.PixelHeight = img.PixelHeight;
        }

        public BitmapImage GetImage()
        {
            BitmapImage img = new BitmapImage();
            img.BeginInit();
            img.StreamSource = new MemoryStream(bytes);
            // Decoding at the stored width keeps the image at its original pixel width.
            img.DecodePixelWidth = this.PixelWidth;
            img.EndInit();

            return img;
        }
    }

}
