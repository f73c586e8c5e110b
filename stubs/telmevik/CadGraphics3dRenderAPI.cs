using System.Collections.Generic;

// Stand-in for the native CAD graphics library's render API (telmevik.CadGraphics3dRenderAPI),
// which 040's CsCadGraphicsApi forwards to. It keeps the state it is told per desktop tag (the
// render area, the reserved area, the world scale) and draws nothing.
namespace telmevik
{
    public static class CadGraphics3dRenderAPI
    {
        private class Desktop
        {
            public int[] RenderArea = new int[6];
            public int[] ReservedArea = new int[4];
            public float WorldScale = 1;
        }

        private static readonly Dictionary<string, Desktop> desktops = new Dictionary<string, Desktop>();

        public static string DesktopHash { get; private set; }

        private static Desktop get(string desktopTag)
        {
            Desktop desktop;
            if (!desktops.TryGetValue(desktopTag, out desktop))
            {
                desktop = new Desktop();
                desktops[desktopTag] = desktop;
            }
            return desktop;
        }

        public static void initialize(string desktopHash, bool loadSystemFonts)
        {
            DesktopHash = desktopHash;
        }

        public static void printNotify(string desktopTag) { get(desktopTag); }

        public static void repaintNotify(string desktopTag) { get(desktopTag); }

        public static void repaintPostNotify(string desktopTag) { get(desktopTag); }

        /// <summary>
        /// True when the desktop has a render area to draw into.
        /// </summary>
        public static bool renderScene(string desktopTag)
        {
            int[] area = get(desktopTag).RenderArea;
            return area[4] > 0 && area[5] > 0;
        }

        public static void renderDecorations(string desktopTag) { get(desktopTag); }

        public static void destroyNotify(string desktopTag)
        {
            desktops.Remove(desktopTag);
        }

        public static void setRenderArea(string desktopTag, int canvasWidth, int canvasHeight, int left, int bottom, int width, int height)
        {
            get(desktopTag).RenderArea = new[] { canvasWidth, canvasHeight, left, bottom, width, height };
        }

        public static void setReservedArea(string desktopTag, int left, int right, int top, int bottom)
        {
            get(desktopTag).ReservedArea = new[] { left, right, top, bottom };
        }

        public static void handleMouseClick(string desktopTag, int screenX, int screenY, int button) { get(desktopTag); }

        public static void handleMouseLos(string desktopTag, double x1, double y1, double z1, double x2, double y2, double z2) { get(desktopTag); }

        public static void setWorldScale(string desktopTag, float scale)
        {
            get(desktopTag).WorldScale = scale;
        }

        /// <summary>
        /// Render mode 0 (geometry): the stand-in renders no mesh.
        /// </summary>
        public static int getRenderMode(string desktopTag)
        {
            get(desktopTag);
            return 0;
        }
    }
}
