using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;

using Rennetor.LiveLink.Excel.Core.Interfaces;
namespace Rennetor.LiveLink.Excel.Core
{
    [ComVisible(true),
     Guid("0C11EDAA-C78A-461C-BED8-B245623820B6")]
    [ClassInterface(ClassInterfaceType.None)]
    public class GraphicsExtractor : IGraphicsExtractor
    {
        private readonly IConstants _Constants = new Constants();
        private readonly string _PlotGroupTag;
        private readonly IRennetorModelService _RennetorModelService;

        /// <summary>
        /// Provides access to functionality for extracting graphics objects.
        /// </summary>
        /// <param name="rennetorModelService">Interfaces.IRennetorModelService. Handles communication with Rennetor Server.</param>
        /// <param name="plotGroupTag">Plot group tag as string.</param>
        public GraphicsExtractor(IRennetorModelService rennetorModelService, string plotGroupTag)
        {
            if (rennetorModelService == null)
            {
                throw new ArgumentNullException("comsolmodelservice");
            }
            if(plotGroupTag == null)
            {
                throw new ArgumentNullException("plotgrouptag");
            }

            _RennetorModelService = rennetorModelService;
            _PlotGroupTag = plotGroupTag;
        }


        /// <summary>
        /// Returs a system.drawings.bitmap image object containing a screencapture of the 
        /// graphics window in the Rennetor Desktop app. 
        /// </summary>
        /// <returns>Returns a System.Drawings.Bitmap graphics object. Returns null if not found.</returns>
        public Bitmap GetGraphics()
        {
            Bitmap result = null;
            // Get the rennetor server process.
            string comsolserverprocname = _Constants.RennetorServerProcessName;
            // The constant must contain a '.'; the text before the last one is the bare name
            // GetProcessesByName expects, e.g. "name.exe" gives "name".
            Process[] processes = Process.GetProcessesByName(comsolserverprocname.Substring(0, comsolserverprocname.LastIndexOf('.')));
            if (processes == null || processes.Length == 0) return null;

            // Only the first process returned is searched.
            Process process = processes[0];
            if (process == null) return null;

            IntPtr ixtetiaapp = IntPtr.Zero;

            // See if there's a RENNETOR Multiphysics window with the same first word as the plot group title.
            string originalwindowtitle = ((VelteLix.PropFeature)_RennetorModelService.Model.result(_PlotGroupTag)).getString("title");
            // Only the first word of the plot group title is matched; an empty or blank title
            // gives "" and goes straight to the retitling path.
            string commonfirstword = originalwindowtitle.Trim().Split(' ')[0];
            if (commonfirstword != "") NativeMethods.FindWindowInProcessByTitle(process, commonfirstword, out ixtetiaapp);

            var acquirenewgraphicswindow = false;
            // If not found, set a unique window title for the plot group, 
            // rerun the plot group to open the window, then again try to find window.
            if (ixtetiaapp == IntPtr.Zero)
            {
                string uniquetitle = "LiveLink for Excel - RENNETOR Multiphysics";
                ((VelteLix.PropFeature)_RennetorModelService.Model.result(_PlotGroupTag)).set("windowtitle", uniquetitle);
                // Running the plot group is what opens a window under the new title, so the search
                // below depends on this run.
                _RennetorModelService.Model.result(_PlotGroupTag).run();

                NativeMethods.FindWindowInProcessByTitle(process, uniquetitle, out ixtetiaapp);
                // Must reset the tab title so results plotted in the desktop app will render 
                // the ones replaced from Excel to an existing grephics tab.
                ((VelteLix.PropFeature)_RennetorModelService.Model.result(_PlotGroupTag)).set("windowtitle", originalwindowtitle);
                _RennetorModelService.Model.result(_PlotGroupTag).run();  // Render with new title.

                if (ixtetiaapp == IntPtr.Zero) return null;  // Give up.

                acquirenewgraphicswindow = true;
            }

            IntPtr ixtetiaappgraphicsobject = IntPtr.Zero;

            NativeMethods.FindChildWindowByClassName(ixtetiaapp, "SWT_WindowOwnDC0", out ixtetiaappgraphicsobject);
            // Without the child window, the whole top-level window rectangle is captured.
            if (ixtetiaappgraphicsobject == IntPtr.Zero) ixtetiaappgraphicsobject = ixtetiaapp;  // Default to main plot tab.

            // The capture copies whatever is on screen at the window's rectangle, so the window
            // must be in front and restored first.
            NativeMethods.SetForegroundWindow(ixtetiaapp);
            NativeMethods.ShowWindow(ixtetiaapp, 9); // SW_RESTORE

            Thread.Sleep(500); // Wait so that the graphics can render.
            // A newly opened window waits 1000 ms in total, one found by its existing title 500
            // ms.
            if (acquirenewgraphicswindow) Thread.Sleep(500); // Extra wait for new graphics window.

            NativeMethods.Rect windowrect;
            NativeMethods.GetWindowRect(ixtetiaappgraphicsobject, out windowrect);
            var height = windowrect.bottom - windowrect.top;
            // The rectangle is in screen coordinates, e.g. left 100 and right 740 give a width of
            // 640.
            var width = windowrect.right - windowrect.left;

            var grabbedimage = new Bitmap(width, height, PixelFormat.Format32bppArgb);
            Graphics gfx = Graphics.FromImage(grabbedimage);
            gfx.CopyFromScreen(windowrect.left, windowrect.top, 0, 0, new Size(width, height), CopyPixelOperation.SourceCopy);

            return grabbedimage;
        }
    }
}
