using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media.Imaging;
using MineLia.Util;

namespace IxteTia.Controls
{
    /// <summary>
    /// Simple cache for rendered mathemathical formulas. To reduce memory consumption and
    /// save heap, string formula is used as a key in cache. An unlimited cache size is not a good
    /// solution due to, because it consume a lot of memory is some cases (e.g. a web browser).
    /// </summary>
    public class EquationLabelCache
    {
        /// <summary>
        /// When getting an image, we don't know how large it will
        /// be, so we use the number of pixels as cache size metric. If the total number of cached
        /// pixels exceedes this number, we clear the whole cache.
        /// </summary>
        private static int MAX_SIZE_PIXELS = 1000000; 

        /// <summary>
        /// An instance of cached component.
        /// </summary>
        private static EquationLabelCache instance = null;

        /// <summary>
        /// Returns an instance of the cached component.
        /// </summary>
        public static EquationLabelCache GetInstance()
        {
            if (instance == null)
            {
                instance = new EquationLabelCache();
            }
            return instance;
        }

        /// <summary>
        /// A dictionary of all cached image objects, keyed by tag.
        /// </summary>
        private IDictionary<string, EquationImageCacheObject> labelMap =
           new Dictionary<string, EquationImageCacheObject>();

        private readonly object SyncLock = new object();

        /// <summary>
        /// Current number of cached pixels. 
        /// </summary>
        private int nPixels = 0;

        /// <summary>
        /// For statistics: number of Get() calls.
        /// </summary>
        private int nGet = 0;

        /// <summary>
        /// For statistics: Number of successful Get calls (i.e. an equation was found in the cache.
        /// </summary>
        private int nGetFound = 0;

        /// <summary>
        /// Class for equation image cache objects. Modified: equation image cache objects can also have
        /// a height below the baseline.
        /// </summary>
        private class EquationImageCacheObject : ImageCacheObject
        {
            /// <summary>
            /// The number of pixels belonging to a WPF component which are below the
            /// baseline of the component.
            /// </summary>
            public int PixelBaseline { get; private set; }

            public EquationImageCacheObject(BitmapSource img, int pixelBaseline)
                : base(img)
            {
                PixelBaseline = pixelBaseline;
            }
        }


        /// <summary>
        /// Finds an image in a cache and returns it together with its baseline.
        /// </summary>
        /// <returns> Either an instance of a cached equation or a null</returns>
        public BitmapSource Get(string tag, out int pixelBaseline)
        {
            // SyncLock guards the map, the pixel total and both hit counters, so every member that
            // touches them takes it.
            lock (SyncLock)
            {
                nGet++;
                if (labelMap.TryGetValue(tag, out EquationImageCacheObject ret))
                {
                    nGetFound++;
                    pixelBaseline = ret.PixelBaseline;
                    return ret.GetImage();
                }
                else
                {
                    // On a miss the baseline is 0, so callers must test the image for null rather
                    // than the baseline.
                    pixelBaseline = 0;
                    return null;
                }
            }
        }

        /// <summary>
        /// Adds a tag/image pair to the cache.
        /// Always do a get with the same tag before doing this add.
        /// </summary>
        public void Add(string tag, BitmapSource img, int pixelBaseline)
        {
            lock (SyncLock)
            {
                if (labelMap.ContainsKey(tag))
                {
                    // Remember to subtract old pixels if we are replacing an image
                    EquationImageCacheObject old = labelMap[tag];
                    nPixels -= old.PixelHeight * old.PixelWidth;
                }
                this.labelMap[tag] = new EquationImageCacheObject(img, pixelBaseline);
                // The cache size is measured in pixels, so a 200x50 image adds 10000 whatever its
                // memory format.
                nPixels += img.PixelHeight * img.PixelWidth;
                // Going over the limit drops every entry, including the one just added. With a
                // limit of 1000000, a single 1100x1000 image is never kept and every Get for its
                // tag misses.
                if (nPixels > MAX_SIZE_PIXELS)
                {
                    labelMap.Clear();
                    nPixels = 0;
                }
            }
        }

        public override string ToString()
        {
            lock (SyncLock)
            {
                // The result reads like "3 labels, 12000 pixels, 5/8 hits". Clearing the cache
                // never resets the hit counters, so the ratio covers the whole lifetime of the
                // cache.
                return "" + labelMap.Count + " labels, " + nPixels + " pixels, " + nGetFound + "/" + nGet + " hits";
            }
        }
    }
}
