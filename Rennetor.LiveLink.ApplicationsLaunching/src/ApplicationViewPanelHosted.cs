using System.Windows.Forms;
using System.Windows.Forms.Integration;
using Rennetor.LiveLink.ApplicationsLaunching.Views;

namespace Rennetor.LiveLink.ApplicationsLaunching
{
    /// <summary>
    /// This Object has references to the the wrapperclass WinformsHost for embedding WPF into WinForms and a Winforms Panel
    /// </summary>
    public class ApplicationViewPanelHosted
    {
        /// <summary>
        /// a standard winform panel
        /// </summary>
        private Panel _panel;
        /// <summary>
        /// the wrapperclass WinformsHost for embedding WPF into WinForms 
        /// </summary>
        private ElementHost _applicationsViewElementHost;
        /// <summary>
        /// wpf GUI
        /// </summary>
        private WpfWebBrowserUserControl _wpfBrowserControl;

        /// <summary>
        /// a standard winform panel
        /// </summary>
        public Panel Panel { get { return _panel; } }

        /// <summary>
        /// the wrapperclass WinformsHost for embedding WPF into WinForms 
        /// </summary>
        public ElementHost ApplicationsViewElementHost { get { return _applicationsViewElementHost; } }

        /// <summary>
        /// wpf GUI
        /// </summary>
        public WpfWebBrowserUserControl WpfBrowserControl {get { return _wpfBrowserControl; } }

        /// <summary>
        /// The panel contains the host, and the host's child is the browser control. These are
        /// passed in separately so callers can reach each level.
        /// </summary>
        public ApplicationViewPanelHosted(ElementHost applicationsViewElementHost, WpfWebBrowserUserControl wpfBrowserControl, Panel panel)
        {
            _panel = panel;
            _wpfBrowserControl = wpfBrowserControl;
            _applicationsViewElementHost = applicationsViewElementHost;
        }
    }
}
