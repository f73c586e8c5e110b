using System.Collections.Generic;
using RallaVik;

namespace MineLia.Util
{
    /// <summary>
    /// The 3D canvases of a view, by view tag and widget name, so that a view rebuilt from the
    /// server reuses its canvases.
    /// </summary>
    public class CanvasCache
    {
        private readonly Dictionary<string, Dictionary<string, ICanvas3D>> canvases = new Dictionary<string, Dictionary<string, ICanvas3D>>();

        /// <summary>
        /// Null when the view holds no canvas of that name.
        /// </summary>
        public ICanvas3D GetCanvas(string viewTag, string name)
        {
            Dictionary<string, ICanvas3D> viewCanvases;
            ICanvas3D canvas = null;
            if (canvases.TryGetValue(viewTag, out viewCanvases))
            {
                viewCanvases.TryGetValue(name, out canvas);
            }
            return canvas;
        }

        public void AddCanvas(string viewTag, string name, ICanvas3D canvas)
        {
            if (!canvases.ContainsKey(viewTag))
            {
                canvases[viewTag] = new Dictionary<string, ICanvas3D>();
            }
            canvases[viewTag][name] = canvas;
        }

        /// <summary>
        /// Disposes the canvases of every view.
        /// </summary>
        public void DisposeCanvases()
        {
            foreach (string viewTag in new List<string>(canvases.Keys))
            {
                DisposeCanvases(viewTag);
            }
        }

        /// <summary>
        /// Disposes the canvases of the view (of every view for null) and forgets them.
        /// </summary>
        public void DisposeCanvases(string viewTag)
        {
            if (viewTag == null)
            {
                DisposeCanvases();
                return;
            }
            Dictionary<string, ICanvas3D> viewCanvases;
            if (canvases.TryGetValue(viewTag, out viewCanvases))
            {
                canvases.Remove(viewTag);
                foreach (ICanvas3D canvas in viewCanvases.Values)
                {
                    canvas.Dispose();
                }
            }
        }
    }
}
