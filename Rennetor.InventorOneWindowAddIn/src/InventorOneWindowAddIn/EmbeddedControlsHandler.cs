using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Rennetor.ComAddIn.AddIn;
using Rennetor.ComAddIn.AddIn.UserControls;
using Rennetor.InventorOneWindowAddIn.FileHandling;
using Inventor;
using Views = MineLia.Views;

namespace Rennetor.InventorOneWindowAddIn
{
    /// <summary>
    /// The desktop's views in Inventor's window: the optional views (log, progress, messages,
    /// results table, external process) as tabs of one dockable window, every other view in a
    /// dockable window of its own. The graphics are Inventor's own view.
    /// </summary>
    internal class EmbeddedControlsHandler
    {
        private const string OptionalViewsWindow = "optionalviews";
        private static readonly string[] OptionalViews = { Views.Log, Views.Progress, Views.Message, Views.ResultsTable, Views.ExternalProcess };

        private readonly Inventor.Application m_inventorApplication;
        private readonly string m_clientId;
        private readonly Dictionary<string, TabPage> m_tabs = new Dictionary<string, TabPage>();
        private readonly Dictionary<string, DockableWindow> m_dockableWindows = new Dictionary<string, DockableWindow>();
        private readonly Dictionary<string, Panel> m_viewHosts = new Dictionary<string, Panel>();

        public EmbeddedControlsHandler(Inventor.Application inventorApplication, string clientId)
        {
            m_inventorApplication = inventorApplication;
            m_clientId = clientId;
            OptionalViewsTabControl = new TabControl { Dock = DockStyle.Fill, ImageList = new ImageList() };
            foreach (string view in OptionalViews)
            {
                var tab = new TabPage(view) { Name = view };
                m_tabs[view] = tab;
                OptionalViewsTabControl.TabPages.Add(tab);
            }
            ProgressContainer = new ProgressContainer();
            m_tabs[Views.Progress].Controls.Add(ProgressContainer);
            m_tabs[Views.Log].Controls.Add(new LogControl());
        }

        public TabControl OptionalViewsTabControl { get; private set; }

        public string CommandEndingIdentifier { get; set; }

        public static bool IsRennetorStarted { get; set; }

        public static ProgressContainer ProgressContainer { get; private set; }

        /// <summary>The model builder's and the settings' windows, and the optional views' window.</summary>
        public void CreateDockableWindows()
        {
            GetHostForView(Views.ModelBuilder);
            GetHostForView(Views.Settings);
            if (!m_dockableWindows.ContainsKey(OptionalViewsWindow))
                AddDockableWindow(OptionalViewsWindow, "RENNETOR Multiphysics", OptionalViewsTabControl);
        }

        private void AddDockableWindow(string name, string title, Control content)
        {
            DockableWindow window = m_inventorApplication.UserInterfaceManager.DockableWindows.Add(m_clientId, name + ":" + CommandEndingIdentifier, title);
            window.AddChild(content.Handle.ToInt32());
            m_dockableWindows[name] = window;
        }

        /// <summary>
        /// Where the view goes: its tab, the progress container's place, or its own dockable
        /// window's panel; null for the graphics.
        /// </summary>
        public Control GetHostForView(string viewID)
        {
            if (viewID == Views.Graphics)
                return null;
            if (viewID == Views.Progress)
                return ProgressContainer.ViewHost;
            if (m_tabs.ContainsKey(viewID))
                return m_tabs[viewID];
            if (!m_viewHosts.ContainsKey(viewID))
            {
                m_viewHosts[viewID] = new Panel { Dock = DockStyle.Fill, Name = viewID };
                AddDockableWindow(viewID, viewID, m_viewHosts[viewID]);
            }
            return m_viewHosts[viewID];
        }

        public void SetTitle(string viewID, string title)
        {
            if (m_tabs.ContainsKey(viewID))
                m_tabs[viewID].Text = title;
            else if (m_dockableWindows.ContainsKey(viewID))
                m_dockableWindows[viewID].Title = title;
        }

        /// <summary>The icon is an image file; a tab shows it when it exists.</summary>
        public void SetIcon(string viewID, string icon)
        {
            if (!m_tabs.ContainsKey(viewID) || !System.IO.File.Exists(icon))
                return;
            OptionalViewsTabControl.ImageList.Images.Add(icon, Image.FromFile(icon));
            m_tabs[viewID].ImageKey = icon;
        }

        public void ShowView(string viewID)
        {
            if (m_tabs.ContainsKey(viewID))
            {
                OptionalViewsTabControl.SelectedTab = m_tabs[viewID];
                viewID = OptionalViewsWindow;
            }
            if (m_dockableWindows.ContainsKey(viewID))
                m_dockableWindows[viewID].Visible = true;
        }

        public void ShowLogTab() { ShowView(Views.Log); }

        public void ShowProgressTab() { ShowView(Views.Progress); }

        public void ShowResultsTab() { ShowView(Views.ResultsTable); }

        public void ShowExternalProcess() { ShowView(Views.ExternalProcess); }

        public void ShowMessagesTab() { ShowView(Views.Message); }

        /// <summary>Shows every window of the desktop again, the log tab selected.</summary>
        public void ResetDesktop()
        {
            foreach (DockableWindow window in m_dockableWindows.Values)
                window.Visible = true;
            OptionalViewsTabControl.SelectedTab = m_tabs[Views.Log];
        }

        /// <summary>
        /// Before the desktop runs: a model of the installation's model library, chosen in a file
        /// dialog, opened with the Inventor file stored beside it.
        /// </summary>
        public void OpenModelLibrary()
        {
            Inventor.FileDialog dialog;
            m_inventorApplication.CreateFileDialog(out dialog);
            dialog.DialogTitle = "Model_Library".Localize();
            dialog.Filter = "RENNETOR_Multiphysics_model_file".LocalizeAndCapitalizeAll() + " (*.mph)|*.mph";
            dialog.InitialDirectory = Path.Combine(CsPaths.CsRoot, "applications");
            dialog.ShowOpen();
            if (dialog.FileName.Length != 0)
                FileHandler.OpenMphFile(dialog.FileName, false, true);
        }
    }
}
