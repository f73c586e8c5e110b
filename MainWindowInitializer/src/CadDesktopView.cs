using MineLia;
using MineLia.Util;
using Rennetor.ComAddIn.AddIn.DesktopHostHandling;
using System;
using System.Windows;
using System.Windows.Controls;

namespace MainWindowInitializer
{
    /// <summary>
    /// IDesktopView implementation used by CAD
    /// </summary>
    public class CadDesktopView : IDesktopView, ICanvasCacheContainer
    {
        /// <summary>
        /// Unique tag given by call to CreateViewAsync, ex: modeltree, progress, etal.
        /// </summary>
        private string               m_containerTag;
        private string               m_icon;
        private bool                 m_blockingClose = true;
        private string               m_title;
        private bool                 m_firstTimeQueried = true;
        /// <summary>
        /// Desktop view created by host
        /// </summary>
        private Grid                 m_grid = new DesktopViewGrid();
        /// <summary>
        /// Canvas cache
        /// </summary>
        private CanvasCache          m_canvasCache;

        public IHostDesktop HostDesktop { get; set; }


        /// <summary>
        /// Which designtime control is blocking, default is desktop
        /// </summary>
        public bool IsDefaultWidgetBlockingType { get; set; }

        /// <summary>
        /// Is full screen?
        /// </summary>
        public bool FullWindowMode { get; set; }

        public bool IsPopup { get; set; }

        public bool IsFocus {

            get {

                return m_grid.IsFocused;
            }
        }

        /// <summary>
        /// Row 0 sizes to its content and row 1 takes all remaining height. FindResource throws if
        /// "SettingsPanel" is not reachable from the grid.
        /// </summary>
        public CadDesktopView(string viewID, IHostDesktop hostDesktop = null)
        {
            m_grid.RowDefinitions.Add(new RowDefinition() { Height = GridLength.Auto });
            m_grid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(1, GridUnitType.Star) });
            m_grid.Style = (System.Windows.Style)m_grid.FindResource("SettingsPanel");
            m_containerTag = viewID;
            HostDesktop = hostDesktop;
            // Must run after m_containerTag is set, since the listener choice depends on the tag.
            addListeners();
        }

        public void doSetFocus() {
            // The host is asked to show the view before focus is requested, because an element
            // that is not shown cannot take focus.
            if (HostDesktop != null) HostDesktop.ShowView(m_containerTag);
            m_grid.Focus();
        }
        /// <summary>
        /// Get view container tag from toolbar configuration
        /// </summary>
        /// <returns>tag</returns>
        public string GetViewContainerTag()
        {
            return m_containerTag;
        }

        /// <summary>
        /// Set icon
        /// </summary>
        /// <param name="image">png</param>
        public void SetIcon(string image)
        {
            m_icon = image;
            if (HostDesktop != null) HostDesktop.SetIcon(m_containerTag, image);
        }

        /// <summary>
        /// Set title
        /// </summary>
        /// <param name="title">title</param>
        public void SetTitle(string title)
        {
            m_title = title;

            // A pop-up has no host slot, so its title goes to the owning WPF window instead of the
            // host.
            if (IsPopup)
            {
                if (m_grid != null)
                { 
                    Window window = m_grid.Parent as System.Windows.Window;

                    if (window != null)
                    {
                        window.Title = title;
                    }
                }              
            }
            else
            {
                if (HostDesktop != null) HostDesktop.SetTitle(m_containerTag, title);
            }
        }


        public void SetDescription(string description)
        {

        }

        /// <summary>
        /// Main grid of desktop view, this will create a Grid if one has not been created
        /// (e.g. in first call)
        /// </summary>
        /// <returns>Main grid</returns>
        public Grid GetMainGrid()
        {
            // The host is told once that the view exists, on the first query only. Pop-ups never
            // notify it, and a later pop-up query does not reset the flag.
            if (m_firstTimeQueried && IsPopup == false)
            {
                m_firstTimeQueried = false;

                if (HostDesktop != null) HostDesktop.ViewCreated(m_containerTag);
            }        

            return m_grid;
        }

        /// <summary>
        /// Is the grid currently hidden?
        /// </summary>
        /// <returns>If user has decided that this desktop is not to be visible in the ui?</returns>
        public bool IsViewHidden()
        {
            return !m_grid.IsVisible;            
        }

        public bool IsViewVisible()
        {
            return m_grid.IsVisible;
        }

        /// <summary>
        /// Connect a grid
        /// </summary>
        /// <param name="grid">grid to use</param>
        public void Connect(Grid grid)
        {
            // Replaces the grid without moving listeners, so the modeltree IsEnabledChanged
            // handler stays on the old grid.
            m_grid = grid;
        }

        private void addListeners()
        {
            // Only the model tree view reports its enabled state to the host.
            if (m_containerTag == "modeltree")
            {
                m_grid.IsEnabledChanged += new DependencyPropertyChangedEventHandler(ModelBuilderEnabledStateChanged);
            }
        }


        private void ModelBuilderEnabledStateChanged(Object obj, DependencyPropertyChangedEventArgs e)
        {
            // IsEnabled is a bool dependency property, so both values unbox safely.
            if (HostDesktop != null) HostDesktop.ModelBuilderEnableChanged((bool)e.OldValue, (bool)e.NewValue);
        }

        /// <summary>
        /// The flag is ignored; focus always goes to the main grid.
        /// </summary>
        public void SetFocus(bool forceFocusToTopGrid) {
            SetFocus();
        }

        public void SetFocus() 
        {
            m_grid.Focus();
        }

        public void SetBlockingClose(bool blockingClose)
        {
            m_blockingClose = blockingClose;
            // The local value is kept even with no host, so BlockingClosing reflects the last
            // request.
            if (HostDesktop != null) HostDesktop.SetBlockingClose(m_containerTag, blockingClose);
        }

        /// <summary>
        /// Created lazily and then reused for the life of the view.
        /// </summary>
        public CanvasCache GetCanvasCache()
        {
            if (m_canvasCache == null)
                m_canvasCache = new CanvasCache();
            return m_canvasCache;
        }

        public bool BlockingClosing() 
        {
            return m_blockingClose;
        }

        public bool GetCanHide() {
            return false;
        }

        public bool ViewExists() {
            return true;
        }

        public void SetDisableCloseSpecialState(string disableCloseSpecialState) {

        }

        public void SetEditorPosition(int editorPosition) {
        }
    }
}
