namespace Rennetor.ComAddIn.AddIn.DesktopHostHandling
{
    /// <summary>
    /// The native CAD graphics library as the CAD host drives it (044's RenderApiHandler, made in
    /// the desktop's application domain): the host's view renders the desktop's scene.
    /// </summary>
    public interface IRenderApiHandler
    {
        void Init(string csRoot, bool win32 = false);
        void DestroyNotify(string desktopTag);
        void RepaintNotify(string desktopTag);
        bool RenderScene(string desktopTag);
        void RenderDecorations(string desktopTag);
        void HandleMouseClick(string desktopTag, int screenX, int screenY, int button);
        void HandleLosMouseClick(string desktopTag, double x1_, double y1_, double z1_, double x2_, double y2_, double z2_);
        int GetRenderMode();
        void SetWorldScale(float scale);
        void SetRenderArea(string desktop, int canvasWidth, int canvasHeight, int left, int bottom, int width, int height);
        void SetReservedArea(string desktop, int left, int right, int top, int bottom);
    }
}
