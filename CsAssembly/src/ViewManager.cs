using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using IxteTia.Bridge;
using IxteTia.Controls;
using IxteTia.ControlsImpl;
using IxteTia.FormEditor;
using IxteTia.Help;
using MineLia;
using Rennetor.NData;

namespace IxteTia
{
    /// <summary>
    /// Puts the server's views into the window: a view is built into the desktop view of its
    /// container (its tool bar above its panel, or a form editor) and shown; later sections and
    /// cards are added into it, and its widgets are found by path tag within their container,
    /// the modal dialog ("dialog") and non-modal windows included.
    /// </summary>
    public class ViewManager
    {
        private const string ModalDialogContainer = "dialog";

        private readonly MainWindow mainWindow;
        /// <summary>
        /// Keyed by view tag, or by the container when the view has no tag. It is filled only when
        /// a view's content is rebuilt.
        /// </summary>
        private readonly Dictionary<string, Grid> viewGrids = new Dictionary<string, Grid>();

        public ViewManager(MainWindow mainWindow)
        {
            this.mainWindow = mainWindow;
            // The help context that applies before any view has been shown.
            GUIContext = GUIContext.DESKTOPVIEW;
        }

        public string LatestShownViewTag { get; private set; }

        /// <summary>
        /// The help context of the container a view was last shown in (for example MODELTREE,
        /// SETTINGS); DESKTOPVIEW for any other.
        /// </summary>
        public GUIContext GUIContext { get; private set; }

        public void ShowView(NView view)
        {
            // A container's desktop view is reused when one exists; otherwise it is created here.
            IDesktopView desktopView = mainWindow.MainView.GetView(view.ViewContainer)
                ?? mainWindow.MainView.MakeDesktopView(view.ViewContainer, view.BlockingMethodStr, null);
            Grid grid = desktopView.GetMainGrid();
            var converter = new NWidgetToWpf(mainWindow, desktopView, view.ViewContainer, view.ViewTag, false);
            string name = WidgetUtil.GetWidgetName(view.ViewContainer);

            // The tool bar is removed on every call, even a tool-bar-only refresh, so a view
            // without a tool bar drops the old one. Names derive from the container, so each
            // container holds one.
            RemoveChild(grid, name + "_toolBarStack");
            if (view.ToolBar != null)
            {
                var toolBarStack = new StackPanel { Name = name + "_toolBarStack" };
                toolBarStack.Children.Add(converter.MakeToolBar(view.ToolBar, view.ToolBar.Tag, Orientation.Horizontal));
                Grid.SetRow(toolBarStack, 0);
                grid.Children.Add(toolBarStack);
            }
            // A tool-bar-only refresh leaves the content, its canvases and viewGrids untouched.
            if (!view.OnlyRefreshToolBar)
            {
                // The old content's canvases are disposed before its grid is removed and replaced.
                mainWindow.DisposeCanvases(desktopView, view.ViewTag);
                RemoveChild(grid, name + "_viewContent");
                var content = new Grid { Name = name + "_viewContent" };
                if (view.BreadcrumbHeader != null)
                {
                    content.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                    content.RowDefinitions.Add(new RowDefinition());
                    converter.AddBreadcrumbHeader(content, view.BreadcrumbHeader, view.ViewTag);
                }
                var panel = new Grid();
                // The panel sits under the breadcrumb header in row 1; without a header it takes
                // row 0.
                Grid.SetRow(panel, content.RowDefinitions.Count > 0 ? 1 : 0);
                content.Children.Add(panel);
                if (view.FormEditor != null)
                {
                    panel.Children.Add(new FormEditorPanel(mainWindow, view.FormEditor));
                }
                else if (view.Panel != null)
                {
                    converter.AddGridPanel(panel, view.Panel);
                }
                // The content goes in row 1 only when the main grid has more than one row.
                // Otherwise it shares row 0 with the tool bar.
                Grid.SetRow(content, grid.RowDefinitions.Count > 1 ? 1 : 0);
                grid.Children.Add(content);
                viewGrids[view.ViewTag ?? view.ViewContainer] = grid;
            }

            if (view.Text != null)
            {
                desktopView.SetTitle(view.Text);
            }
            if (view.Icon != null)
            {
                desktopView.SetIcon(view.Icon);
            }
            if (view.Description != null)
            {
                desktopView.SetDescription(view.Description);
            }
            desktopView.SetBlockingClose(view.BlockingClose);
            desktopView.SetDisableCloseSpecialState(view.DisableCloseSpecialState);
            desktopView.SetEditorPosition(view.EditorPosition);
            if (view.TargetAxis != null)
            {
                // The view tag is passed for all three canvas properties.
                mainWindow.MainView.SetMainCanvasProperties(view.TargetAxis, view.ViewTag, view.ViewTag, view.ViewTag);
            }
            mainWindow.MainView.ShowView(view.ViewContainer, grid, view.GetShowViewOperation());

            LatestShownViewTag = view.ViewTag;
            GUIContext context;
            // The container name is upper-cased and parsed, so "modeltree" gives MODELTREE. A name
            // that is not a GUIContext gives DESKTOPVIEW.
            GUIContext = Enum.TryParse(view.ViewContainer.ToUpperInvariant(), out context) ? context : GUIContext.DESKTOPVIEW;
        }

        private static void RemoveChild(Grid grid, string name)
        {
            // Only the first FrameworkElement child with that name is removed.
            UIElement old = grid.Children.OfType<FrameworkElement>().FirstOrDefault(c => c.Name == name);
            if (old != null)
            {
                grid.Children.Remove(old);
            }
        }

        /// <summary>
        /// The content of a dialog view: its tool bar above its panel. A fixed-width dialog keeps
        /// the width of its content.
        /// </summary>
        public FrameworkElement GetDialogView(NView view, DialogViewWindow dialog, bool fixedWidth)
        {
            var converter = new NWidgetToWpf(mainWindow, dialog, view.ViewContainer, view.ViewTag, true);
            var grid = new Grid();
            // Row 0 sizes to the tool bar, which defaults to row 0; the panel in row 1 takes the
            // rest.
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            grid.RowDefinitions.Add(new RowDefinition());
            if (view.ToolBar != null)
            {
                grid.Children.Add(converter.MakeToolBar(view.ToolBar, view.ToolBar.Tag, Orientation.Horizontal));
            }
            var panel = new Grid();
            Grid.SetRow(panel, 1);
            grid.Children.Add(panel);
            if (view.Panel != null)
            {
                converter.AddGridPanel(panel, view.Panel);
            }
            if (fixedWidth)
            {
                grid.HorizontalAlignment = HorizontalAlignment.Left;
            }
            return grid;
        }

        /// <summary>
        /// Adds a form section where its tag stands among the form's section tags; a section with
        /// the same tag is replaced.
        /// </summary>
        public void AddSection(NSectionAdded sectionAdded)
        {
            FrameworkElement form = GetLogicalControl(sectionAdded.FormTag, sectionAdded.ViewTag, sectionAdded.ViewContainer);
            // The form is either a StackPanel or a ScrollViewer wrapping one. Any other form, or
            // none, adds nothing.
            StackPanel stackPanel = form as StackPanel ?? (form as ScrollViewer)?.Content as StackPanel;
            if (stackPanel == null)
            {
                return;
            }
            var converter = new NWidgetToWpf(mainWindow, GetCanvasCacheContainer(sectionAdded.ViewTag, sectionAdded.ViewContainer),
                sectionAdded.ViewContainer, sectionAdded.ViewTag, IsDialogContainer(sectionAdded.ViewContainer));
            Section section = converter.CreateSection(sectionAdded.Section, sectionAdded.FormTag, stackPanel, false, false);
            List<Section> sections = stackPanel.Children.OfType<Section>().ToList();
            Section old = sections.FirstOrDefault(s => s.Name == section.Name);
            if (old != null)
            {
                stackPanel.Children.Remove(old);
                // The replaced section is also dropped from the list, so the positions below are
                // counted without it.
                sections.Remove(old);
            }
            int position = sectionAdded.Tags.IndexOf(sectionAdded.Section.Tag);
            // This counts the sections whose tags come earlier in Tags; sections with tags missing
            // from Tags count too, since IndexOf gives -1. A section whose own tag is missing goes
            // after all sections. With Tags [a, b, c] and sections a and c, adding b gives 1 and
            // lands before c.
            int before = position < 0 ? sections.Count : sections.Count(s => sectionAdded.Tags.IndexOf(((WidgetPath)s.Tag).WidgetTag) < position);
            // The index is among all children, not only sections; with no later section the new
            // one is appended.
            int index = before < sections.Count ? stackPanel.Children.IndexOf(sections[before]) : stackPanel.Children.Count;
            stackPanel.Children.Insert(index, section);
        }

        /// <summary>
        /// Adds (or replaces) the cards of a card panel.
        /// </summary>
        public void AddWidget(NWidgetAdded widgetAdded)
        {
            NCardPanel card = widgetAdded.Card;
            // If the path tag is not found, or is not a Panel, the card is dropped silently.
            var panel = GetLogicalControl(card.PathTag, widgetAdded.ViewTag, widgetAdded.ViewContainer) as Panel;
            if (panel != null)
            {
                var converter = new NWidgetToWpf(mainWindow, GetCanvasCacheContainer(widgetAdded.ViewTag, widgetAdded.ViewContainer),
                    widgetAdded.ViewContainer, widgetAdded.ViewTag, IsDialogContainer(widgetAdded.ViewContainer));
                converter.AddCard(panel, card);
            }
        }

        public void ApplyFormEditorChanges(NWidgetChange change)
        {
            DependencyObject root = GetRoot(change.ViewTag, change.ViewContainer);
            // Only the first form editor under the view's root gets the change.
            FormEditorPanel editor = root == null ? null : WidgetUtil.GetAllChildrenOfType<FormEditorPanel>(root).FirstOrDefault();
            if (editor != null)
            {
                editor.ApplyChanges(change.FormEditorChange);
            }
        }

        public bool IsDialogContainer(string viewContainer)
        {
            // Equals on the constant gives false for a null container rather than throwing.
            return ModalDialogContainer.Equals(viewContainer) || mainWindow.DialogViewManager.IsNonModalContainer(viewContainer);
        }

        /// <summary>
        /// The grid of a view last shown, by its tag; null for a view not shown.
        /// </summary>
        public Grid GetView(string viewTag)
        {
            Grid grid;
            // Dictionary lookups throw on a null key, so a null tag is answered with null first.
            return viewTag != null && viewGrids.TryGetValue(viewTag, out grid) ? grid : null;
        }

        public SolnoRen.Canvas3D GetMainCanvas()
        {
            IDesktopView canvasView = mainWindow.MainView.GetView("canvasview");
            Grid grid = canvasView == null ? null : canvasView.GetMainGrid();
            return grid == null ? null : grid.Children.OfType<SolnoRen.Canvas3D>().FirstOrDefault();
        }

        public ProgressView GetProgressView()
        {
            var progressView = mainWindow.MainView.GetView("progress") as DesktopView;
            var panel = progressView == null ? null : progressView.Content as ProgressPanel;
            return panel == null ? null : panel.ProgressView;
        }

        /// <summary>
        /// A widget of the container; in the modal dialog container, of the dialog on top.
        /// </summary>
        public FrameworkElement GetLogicalControl(string pathTag, string viewContainer)
        {
            // With no view tag, the modal dialog container resolves to the dialog on top.
            return GetLogicalControl(pathTag, null, viewContainer);
        }

        public FrameworkElement GetLogicalControl(string pathTag, string viewTag, string viewContainer)
        {
            DependencyObject root = GetRoot(viewTag, viewContainer);
            // A null path tag or a missing root gives null.
            return root == null || pathTag == null ? null : WidgetUtil.FindLogicalNode(root, WidgetUtil.GetWidgetName(pathTag));
        }

        private DependencyObject GetRoot(string viewTag, string viewContainer)
        {
            BridgeDialogViewManager dialogs = mainWindow.DialogViewManager;
            string dialogTag = null;
            if (ModalDialogContainer.Equals(viewContainer))
            {
                // In the modal container the named dialog is used while it is open; otherwise the
                // current dialog is used.
                dialogTag = viewTag != null && dialogs.Windows.ContainsKey(viewTag) ? viewTag : dialogs.GetCurrentDialogViewTag();
            }
            else if (dialogs.NonModalWindows.ContainsKey(viewContainer ?? ""))
            {
                dialogTag = dialogs.NonModalWindows[viewContainer];
            }
            if (dialogTag != null)
            {
                return dialogs.Windows[dialogTag].ViewPanel;
            }
            // Without a dialog, the root is the main grid of the container's desktop view, or null
            // when there is none.
            IDesktopView view = viewContainer == null ? null : mainWindow.MainView.GetView(viewContainer);
            return view == null ? null : view.GetMainGrid();
        }

        private ICanvasCacheContainer GetCanvasCacheContainer(string viewTag, string viewContainer)
        {
            DependencyObject root = GetRoot(viewTag, viewContainer);
            // A widget inside a dialog window caches canvases in that window; otherwise the
            // container's desktop view does.
            return (ICanvasCacheContainer)WidgetUtil.GetParentOfType<DialogViewWindow>(root as FrameworkElement)
                ?? mainWindow.MainView.GetView(viewContainer);
        }

        /// <summary>
        /// Reports where the requested widgets of a view stand within their parent grid (the
        /// view's grid when no parent is named) and how large they are.
        /// </summary>
        public void HandleWidgetDataRequest(NWidgetDataRequest request)
        {
            var tags = new List<string>();
            var left = new List<int>();
            var top = new List<int>();
            var width = new List<int>();
            var height = new List<int>();
            string error = null;
            FrameworkElement view = GetView(request.ViewTag);
            // Positions are relative to the named parent grid, or to the view's grid when no
            // parent is named or the view is not shown.
            FrameworkElement parent = request.ParentGridTag == null || view == null ? view : WidgetUtil.FindLogicalNode(view, WidgetUtil.GetWidgetName(request.ParentGridTag));
            foreach (string tag in request.WidgetTags)
            {
                FrameworkElement widget = parent == null ? null : WidgetUtil.FindLogicalNode(parent, WidgetUtil.GetWidgetName(tag));
                if (widget == null)
                {
                    // Missing widgets are left out of every list, so the five lists stay parallel;
                    // their messages are joined by newlines.
                    error = (error == null ? "" : error + "\n") + "No widget " + tag + " in view " + request.ViewTag;
                    continue;
                }
                // Values are rounded to whole device-independent units; before layout, the actual
                // sizes are 0.
                Point position = widget.TranslatePoint(new Point(0, 0), parent);
                tags.Add(tag);
                left.Add((int)Math.Round(position.X));
                top.Add((int)Math.Round(position.Y));
                width.Add((int)Math.Round(widget.ActualWidth));
                height.Add((int)Math.Round(widget.ActualHeight));
            }
            // The command is sent even when some or all widgets were missing, carrying the ones
            // found and the error text.
            mainWindow.CommandManager.Run(new WidgetDataCommand(mainWindow, tags, left, top, width, height, error));
        }
    }
}
