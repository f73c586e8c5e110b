#region Using Directives
using System.Collections.Generic;
#endregion


namespace Rennetor.NData
{
    /// <summary>
    /// The main window 
    /// </summary>
    public class NMainWindow
    {
        /// <summary>
        /// The tag of the window.
        /// </summary>
        public string Tag { get; set; }

        /// <summary>
        /// The model tag, always last.
        /// </summary>
        public string ModelTag { get; set; }

        /// <summary>
        /// Not documented here; sent as a plain flag with the rest of the window state.
        /// </summary>
        public bool NewModel { get; set; }

        /// <summary>
        /// If this is set to true, the client should create a new
        /// window using the supplied components. This flag is 
        /// set to true where there should be two (or more)
        /// windows for the same model.
        /// </summary>
        public bool SecondaryWindow { get; set; }

        /// <summary>
        /// The window type, for example "IXTETIA_WINDOW"
        /// or "MESH_IMPORT_DESKTOP_WINDOW".
        /// </summary>
        public string WindowType { get; set; }

        public string NewWindowType { get; set; }
        
        /// <summary>
        /// If this is set to true, the client should change
        /// from a disconnected state to that of a running desktop.
        /// </summary>
        public bool CloseDesktop { get; set; }

        /// <summary>
        /// The width of the window in pixels.
        /// </summary>
        public int Width { get; set; }

        /// <summary>
        /// The height of the window in pixels.
        /// </summary>
        public int Height { get; set; }

        /// <summary>
        /// Whether or not to maximize the window.
        /// </summary>
        public bool Maximize { get; set; }

        /// <summary>
        /// Whether or not the window should be allowed to resize itself.
        /// CLIENT-ONLY
        /// </summary>
        public bool ExactSize { get; set; }

        public List<NPerspective> Perspectives { get; set; }

        public NHelpInfo HelpInfo {get; set;}

        public NTree Tree {get; set;}

        public List<NTreeDelta> TreeDelta { get; set; }

        public NTreeContext TreeContext { get; set; }

        public NDisconnectInfo DisconnectInfo {get; set;}

		public NRibbon Ribbon { get; set; }
		
		public NWidgetAdded WidgetAdded {get; set;}

        public NSectionAdded SectionAdded { get; set; }
		
        public NDialogContent DialogContent {get; set;}

        public List<NView> Views { get; set; }
        
        public List<NWidgetChange> WidgetChanges {get; set;}

        public NCadAddinData CadAddinData { get; set; }

        /// <summary>
        /// The status bar at the bottom of the main window.
        /// </summary>
        public NStatusBar StatusBar { get; set; }

        public NProgressInfo Progress { get; set; }

        public NRunAction RunAction { get; set; }

		/// <summary>
		/// The image data (embedded in the main window message) of the widgets in this window.
		/// </summary>
		public List<NWidgetBinaryData> WidgetBinaryData { get; set; }

        /// <summary>
        /// Lists start empty rather than null, and Width and Height start at -1 so that an unset
        /// size can be told apart from a real pixel size.
        /// </summary>
        public NMainWindow()
        {
            Views = new List<NView>();
            WidgetChanges = new List<NWidgetChange>();
            TreeDelta = new List<NTreeDelta>();
            Perspectives = new List<NPerspective>();
            Width = -1;
            Height = -1;
            WidgetBinaryData = new List<NWidgetBinaryData>();
        }

        /// <summary>
        /// MemberwiseClone shares every reference field with the original, so only StatusBar and
        /// the binary data entries get their own copies here. Views, Tree, Ribbon and the other
        /// lists stay shared between the two windows.
        /// </summary>
        public NMainWindow GetCopy() {
            NMainWindow c = (NMainWindow) this.MemberwiseClone();
            // The status bar copy drops its memory values; see NStatusBar.GetCopy.
            if(StatusBar != null) {
                c.StatusBar = StatusBar.GetCopy();
            }
            // Each entry is copied with its Value set to null, so the copy carries widget and
            // binary IDs but no image bytes until new chunks arrive.
            if (WidgetBinaryData != null)
            {
                c.WidgetBinaryData = new List<NWidgetBinaryData>();
                foreach (NWidgetBinaryData data in WidgetBinaryData)
                {
                    c.WidgetBinaryData.Add(data.GetCopy());
                }
            }
            return c;
        }
    }
}
