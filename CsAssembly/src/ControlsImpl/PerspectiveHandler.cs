using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using MineLia.Controls;
using RallaVik;
using Rennetor.NData;
using Xceed.Wpf.AvalonDock.Controls;
using Xceed.Wpf.AvalonDock.Layout;

namespace IxteTia.ControlsImpl
{
    /// <summary>
    /// The perspectives of a window: their definitions from the server, the one shown, and the
    /// desktop layout kept between sessions in the settings folder (window bounds, perspective and
    /// the optional views open), one file per window type.
    /// </summary>
    public class PerspectiveHandler : IPerspectiveDefinitionContainer
    {
        /// <summary>
        /// What the window does with its saved size: LOAD applies it when the window loads; STORE
        /// keeps the size the user had (StoreDesktopSize) because the server has set another one;
        /// IGNORE neither applies nor keeps it.
        /// </summary>
        public enum DesktopSizeLoad
        {
            LOAD,
            STORE,
            IGNORE
        }

        private readonly MainWindowView mainWindowView;
        private readonly Dictionary<PerspectiveUtil.PerspectiveType, Perspective> perspectives = new Dictionary<PerspectiveUtil.PerspectiveType, Perspective>();
        private PerspectiveUtil.PerspectiveType? initialPerspective;
        private Rect storedBounds = Rect.Empty;

        public readonly string desktopPrefsFile;

        public PerspectiveHandler(MainWindow mainWindow, MainWindowView mainWindowView)
        {
            this.mainWindowView = mainWindowView;
            desktopPrefsFile = GetDesktopPrefsFile(mainWindow.WindowType);
            LatestNonFullWindowPerspectiveType = PerspectiveUtil.PerspectiveType.model_builder;
        }

        public Dictionary<PerspectiveUtil.PerspectiveType, PerspectiveDefinition> PerspectiveDefinition { get; } = new Dictionary<PerspectiveUtil.PerspectiveType, PerspectiveDefinition>();

        public Perspective CurrentPerspective { get; private set; }

        public Perspective LastPerspective { get; private set; }

        public PerspectiveUtil.PerspectiveType LatestNonFullWindowPerspectiveType { get; private set; }

        public DesktopSizeLoad IgnoreDeskopSizeOnLoad { get; set; }

        public static string GetDesktopPrefsFile(string windowType)
        {
            return Path.Combine(SystemUtil.getSettingsDirName(), windowType.ToLowerInvariant() + ".xml");
        }

        /// <summary>
        /// The optional views open when the layout was saved; null when no layout is saved.
        /// </summary>
        public static List<string> GetOpenViews(string prefsFile)
        {
            XElement desktop = ReadLayout(prefsFile);
            return desktop == null ? null : desktop.Elements("view").Select(v => (string)v.Attribute("id")).ToList();
        }

        public List<string> GetOpenViews()
        {
            return GetOpenViews(desktopPrefsFile);
        }

        private static XElement ReadLayout(string prefsFile)
        {
            try
            {
                return File.Exists(prefsFile) ? XElement.Load(prefsFile) : null;
            }
            catch (System.Xml.XmlException)
            {
                return null;
            }
        }

        /// <summary>
        /// Makes the desktop views of the perspectives' permanent views (the definitions are
        /// already in PerspectiveDefinition) and notes the perspective the server marks current,
        /// which a loaded window without a perspective shows at once.
        /// </summary>
        public void InitPerspectives(List<NPerspective> nPerspectives)
        {
            foreach (NPerspective nPerspective in nPerspectives)
            {
                PerspectiveUtil.PerspectiveType type = PerspectiveUtil.String2Type(nPerspective.PerspectiveID);
                AddViews(PerspectiveDefinition[type].Data.Root);
                if (nPerspective.IsCurrent)
                {
                    initialPerspective = type;
                }
            }
            if (CurrentPerspective == null && initialPerspective != null && mainWindowView.DockingManagerGrid.IsLoaded)
            {
                SetPerspective((PerspectiveUtil.PerspectiveType)initialPerspective, null, false);
            }
        }

        private void AddViews(PerspectiveObjectGroupContainer group)
        {
            foreach (AbstractPerspectiveObjectGroup child in group.Children)
            {
                if (child is PerspectiveObjectGroupContainer)
                {
                    AddViews((PerspectiveObjectGroupContainer)child);
                }
                var views = child as PerspectiveObjectViewContainer;
                if (views == null)
                {
                    continue;
                }
                foreach (PerspectiveObjectView view in views.Children.Where(v => !v.Temporary && mainWindowView.GetStoredView(v.ViewTag) == null))
                {
                    MineLia.ContentType contentType = view.ContentType == null ? MineLia.ContentType.NONE : (MineLia.ContentType)Enum.Parse(typeof(MineLia.ContentType), view.ContentType, true);
                    mainWindowView.SetStoredView(new DesktopView(view.ViewTag, view.Optional, views.IsStandalone, view.Optional,
                        view.CanAutoHide, view.Detachable, view.GetDefaultFloating(), contentType, view.StyleTag, mainWindowView));
                }
            }
        }

        /// <summary>
        /// The application perspective changes with the application: its definition is replaced,
        /// and shown again when it is the current one.
        /// </summary>
        public void UpdateApplicationPerspective(NPerspective nPerspective)
        {
            PerspectiveDefinition definition = PerspectiveFactory.createPerspectiveDefinition(nPerspective);
            PerspectiveDefinition[definition.Type] = definition;
            AddViews(definition.Data.Root);
            perspectives.Remove(definition.Type);
            if (CurrentPerspective != null && CurrentPerspective.Type == definition.Type)
            {
                Show(GetPerspective(definition.Type));
            }
        }

        /// <summary>
        /// Once the window is loaded it takes its saved bounds (when LOAD) and perspective: the
        /// one saved, else the one the server marked current, else the model builder.
        /// </summary>
        public void OnLoad()
        {
            XElement desktop = ReadLayout(desktopPrefsFile);
            if (desktop != null && IgnoreDeskopSizeOnLoad == DesktopSizeLoad.LOAD && desktop.Attribute("width") != null)
            {
                Window window = mainWindowView.ContainingWindow;
                window.Left = (double)desktop.Attribute("left");
                window.Top = (double)desktop.Attribute("top");
                window.Width = (double)desktop.Attribute("width");
                window.Height = (double)desktop.Attribute("height");
                window.WindowState = (WindowState)Enum.Parse(typeof(WindowState), (string)desktop.Attribute("state"));
            }
            PerspectiveUtil.PerspectiveType type = initialPerspective ?? PerspectiveUtil.PerspectiveType.model_builder;
            string saved = desktop == null ? null : (string)desktop.Attribute("perspective");
            if (saved != null && PerspectiveDefinition.ContainsKey(PerspectiveUtil.String2Type(saved)))
            {
                type = PerspectiveUtil.String2Type(saved);
            }
            if (CurrentPerspective == null && PerspectiveDefinition.ContainsKey(type))
            {
                SetPerspective(type, null, false);
            }
        }

        public void StoreDesktopSize()
        {
            Window window = mainWindowView.ContainingWindow;
            storedBounds = window.WindowState == WindowState.Normal ? new Rect(window.Left, window.Top, window.Width, window.Height) : window.RestoreBounds;
        }

        /// <summary>
        /// Saves the window bounds (those the user had, when the server has set others), the
        /// perspective and the open optional views, unless settings are not to be saved.
        /// </summary>
        public void SaveDesktopLayout()
        {
            if (MainWindow.BlockSettingsSave || CurrentPerspective == null)
            {
                return;
            }
            Window window = mainWindowView.ContainingWindow;
            Rect bounds = IgnoreDeskopSizeOnLoad == DesktopSizeLoad.STORE && !storedBounds.IsEmpty ? storedBounds
                : window.WindowState == WindowState.Normal ? new Rect(window.Left, window.Top, window.Width, window.Height) : window.RestoreBounds;
            Perspective saved = IsFullWindow(CurrentPerspective.Type) && LastPerspective != null ? LastPerspective : CurrentPerspective;
            var desktop = new XElement("desktop",
                new XAttribute("perspective", saved.Type),
                new XAttribute("left", bounds.Left.ToString(CultureInfo.InvariantCulture)),
                new XAttribute("top", bounds.Top.ToString(CultureInfo.InvariantCulture)),
                new XAttribute("width", bounds.Width.ToString(CultureInfo.InvariantCulture)),
                new XAttribute("height", bounds.Height.ToString(CultureInfo.InvariantCulture)),
                new XAttribute("state", window.WindowState == WindowState.Maximized ? WindowState.Maximized : WindowState.Normal),
                CurrentPerspective.GetOpenOptionalViews().Select(id => new XElement("view", new XAttribute("id", id))));
            desktop.Save(desktopPrefsFile);
        }

        public void SetFloatingWindowVisibility(bool visible)
        {
            if (CurrentPerspective == null)
            {
                return;
            }
            foreach (LayoutFloatingWindowControl floatingWindow in CurrentPerspective.DockingManager.FloatingWindows)
            {
                if (visible)
                {
                    floatingWindow.Show();
                }
                else
                {
                    floatingWindow.Hide();
                }
            }
        }

        private static bool IsFullWindow(PerspectiveUtil.PerspectiveType type)
        {
            return type == PerspectiveUtil.PerspectiveType.fullwindow || type == PerspectiveUtil.PerspectiveType.FULLWINDOW_EDIT;
        }

        private Perspective GetPerspective(PerspectiveUtil.PerspectiveType type)
        {
            Perspective perspective;
            if (!perspectives.TryGetValue(type, out perspective))
            {
                perspective = new Perspective(PerspectiveDefinition[type], mainWindowView, GetOpenViews());
                perspectives[type] = perspective;
            }
            return perspective;
        }

        /// <summary>
        /// Shows the perspective; viewToActivate, when given, is activated in it. With keepLast the
        /// perspective that was shown is not remembered as the last one.
        /// </summary>
        public void SetPerspective(PerspectiveUtil.PerspectiveType type, string viewToActivate, bool keepLast)
        {
            Perspective perspective = GetPerspective(type);
            if (perspective == CurrentPerspective)
            {
                return;
            }
            if (!keepLast)
            {
                LastPerspective = CurrentPerspective;
            }
            if (!IsFullWindow(type))
            {
                LatestNonFullWindowPerspectiveType = type;
            }
            Show(perspective);
            DesktopView view = viewToActivate == null ? null : mainWindowView.GetStoredView(viewToActivate);
            if (view != null)
            {
                view.Activate((FrameworkElement)null);
            }
        }

        /// <summary>
        /// Each view of the perspective takes its element there and hands its content to it.
        /// </summary>
        private void Show(Perspective perspective)
        {
            perspective.SuspendActivationCommand = true;
            try
            {
                CurrentPerspective = perspective;
                mainWindowView.DockingManagerGrid.Children.Clear();
                mainWindowView.DockingManagerGrid.Children.Add(perspective.DockingManager);
                foreach (DesktopView view in mainWindowView.GetViewsStartingWith("").Cast<DesktopView>())
                {
                    LayoutContent layoutContent = perspective.GetLayoutContent(view.ViewID);
                    if (layoutContent != null && view.Content != null)
                    {
                        view.SetLayoutContent(layoutContent);
                        layoutContent.Content = view.Content;
                    }
                }
            }
            finally
            {
                perspective.SuspendActivationCommand = false;
            }
        }

        /// <summary>
        /// The layout is saved before a perspective of the client's own (full window) is shown.
        /// </summary>
        public void SaveAndSetClientPerspective(PerspectiveUtil.PerspectiveType type, bool keepLast)
        {
            SaveDesktopLayout();
            SetPerspective(type, null, keepLast);
        }

        public void SetPerspectiveWhenLeavingFullWindowMode(PerspectiveUtil.PerspectiveType type)
        {
            SetPerspective(type, null, false);
        }

        /// <summary>
        /// The current perspective is laid out anew as its definition says.
        /// </summary>
        public void ResetDesktop()
        {
            if (CurrentPerspective == null)
            {
                return;
            }
            PerspectiveUtil.PerspectiveType type = CurrentPerspective.Type;
            perspectives.Remove(type);
            Perspective perspective = new Perspective(PerspectiveDefinition[type], mainWindowView, null);
            perspectives[type] = perspective;
            Show(perspective);
        }
    }
}
