/*
 * Wraps a native CAD graphics library behind the host's render API interface so the host can drive
 * rendering across a remoting boundary. Init loads the 32- or 64-bit library from under a root
 * folder and creates the single bridge object that every other method forwards to, mostly keyed by
 * a desktop tag string. Init must run first, because all the other methods dereference the field
 * it sets.
 */
using System;
using System.IO;
using Rennetor.ComAddIn;

namespace MainWindowInitializer
{
    [Serializable]
    public class RenderApiHandler : MarshalByRefObject, Rennetor.ComAddIn.AddIn.DesktopHostHandling.IRenderApiHandler
    {
        /// <summary>
        /// Null until Init succeeds; every forwarding method below shares this one bridge instance.
        /// </summary>
        private Rennetor.CsRenderBridge.CsCadGraphicsApi m_openaApi;

        /// <summary>
        /// Returning null gives the remoted object no lease, so it is not disconnected after idle
        /// time while the host still holds a reference to it.
        /// </summary>
        public override object InitializeLifetimeService() 
        { 
            return null;
        }

        public Rennetor.CsRenderBridge.CsCadGraphicsApi CsCadGraphicsApi
        {
            get { return m_openaApi; }
        }

        public void Init(string csRoot, bool win32 = false)
        {
            // For csRoot "C:\cs" with win32 false this yields
            // "C:\cs\lib\win64\csgraphics_wpf_cad.dll"; only a plain backslash join is done, so
            // csRoot should not end in a separator.
            string dllPath = win32 ? csRoot + @"\lib\win32\csgraphics_wpf_cad.dll" : csRoot + @"\lib\win64\csgraphics_wpf_cad.dll";
            // Checked before the bridge is constructed, so a missing library surfaces as an
            // ArgumentException that names the full path.
            if(File.Exists(dllPath) == false)
                throw new ArgumentException(dllPath + " does not exist.");
            m_openaApi = new Rennetor.CsRenderBridge.CsCadGraphicsApi(dllPath);
            m_openaApi.initialize(csRoot, true);
        }
        public void DestroyNotify(string desktopTag)
        {
            m_openaApi.destroyNotify(desktopTag);
        }
        public void RepaintNotify(string desktopTag)
        {
            m_openaApi.repaintNotify(desktopTag);
        }
        public bool RenderScene(string desktopTag)
        {
            return m_openaApi.renderScene(desktopTag);
        }
        public void RenderDecorations(string desktopTag)
        {
            m_openaApi.renderDecorations(desktopTag);
        }
        public void HandleMouseClick(string desktopTag, int screenX, int screenY, int button)
        {
            m_openaApi.handleMouseClick(desktopTag, screenX, screenY, button);
        }
        public void HandleLosMouseClick(string desktopTag, double x1_, double y1_, double z1_, double x2_, double y2_, double z2_)
        {
            m_openaApi.handleMouseLos(desktopTag, x1_, y1_, z1_, x2_, y2_, z2_);
        }
        /// <summary>
        /// Unlike the tag-based calls, this and SetWorldScale take no desktop from the caller and
        /// forward a fixed empty tag instead.
        /// </summary>
        public int GetRenderMode()
        {
            return m_openaApi.getRenderMode("");
        }
        public void SetWorldScale(float scale)
        {
            m_openaApi.setWorldScale("", scale);
        }
        public void SetRenderArea(string desktop, int canvasWidth, int canvasHeight, int left, int bottom, int width, int height)
        {
            m_openaApi.setRenderArea(desktop, canvasWidth, canvasHeight, left, bottom, width, height); 
        }

        public void SetReservedArea(string desktop, int left, int right, int top, int bottom)
        {
            m_openaApi.setReservedArea(desktop, left, right, top, bottom);
        }
    }
}
