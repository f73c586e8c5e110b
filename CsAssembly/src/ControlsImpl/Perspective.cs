using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using MineLia.Controls;
using Xceed.Wpf.AvalonDock;
using Xceed.Wpf.AvalonDock.Layout;

namespace IxteTia.ControlsImpl
{
    /// <summary>
    /// One perspective as the window shows it: a docking manager laid out as its definition says.
    /// Each permanent view has its place in it from the start (hidden until it is opened); the
    /// views hand their content to the layout element of the perspective shown.
    /// </summary>
    public class Perspective
    {
        private readonly MainWindowView mainWindowView;
        private readonly Dictionary<string, LayoutContent> contents = new Dictionary<string, LayoutContent>();

        /// <summary>
        /// openViews: the optional views to show besides those shown at startup.
        /// </summary>
        public Perspective(PerspectiveDefinition definition, MainWindowView mainWindowView, ICollection<string> openViews)
        {
            this.mainWindowView = mainWindowView;
            Type = definition.Type;
            DockingManager = new DockingManager();
            DockingManager.Layout.RootPanel = BuildPanel(definition.Data.Root, openViews);
        }

        public PerspectiveUtil.PerspectiveType Type { get; private set; }

        public DockingManager DockingManager { get; private set; }

        /// <summary>
        /// Set while the layout changes activation itself, so that no view reports it.
        /// </summary>
        public bool SuspendActivationCommand { get; set; }

        private LayoutPanel BuildPanel(PerspectiveObjectGroupContainer group, ICollection<string> openViews)
        {
            var panel = new LayoutPanel { Orientation = group.Horizontal ? Orientation.Horizontal : Orientation.Vertical };
            foreach (AbstractPerspectiveObjectGroup child in group.Children)
            {
                ILayoutPanelElement element;
                if (child is PerspectiveObjectGroupContainer)
                {
                    LayoutPanel subPanel = BuildPanel((PerspectiveObjectGroupContainer)child, openViews);
                    subPanel.DockWidth = subPanel.DockHeight = GetSize(child);
                    element = subPanel;
                }
                else if (child is PerspectiveObjectEditorArea)
                {
                    element = new LayoutDocumentPane();
                }
                else
                {
                    var pane = new LayoutAnchorablePane { DockWidth = GetSize(child), DockHeight = GetSize(child) };
                    var hidden = new List<LayoutAnchorable>();
                    foreach (PerspectiveObjectView view in ((PerspectiveObjectViewContainer)child).Children.Where(v => !v.Temporary))
                    {
                        var anchorable = new LayoutAnchorable
                        {
                            ContentId = view.ViewTag,
                            CanHide = view.Optional,
                            CanAutoHide = view.CanAutoHide,
                            CanFloat = view.Detachable
                        };
                        pane.Children.Add(anchorable);
                        contents[view.ViewTag] = anchorable;
                        if (view.Optional && !view.ShowAtStartup && (openViews == null || !openViews.Contains(view.ViewTag)))
                        {
                            hidden.Add(anchorable);
                        }
                    }
                    hidden.ForEach(a => a.Hide(false));
                    element = pane;
                }
                panel.Children.Add(element);
            }
            return panel;
        }

        private static GridLength GetSize(AbstractPerspectiveObjectGroup group)
        {
            if (group.AbsoluteSize != null && group.AbsoluteSize.Length > 0 && group.AbsoluteSize[0] > 0)
            {
                return new GridLength(group.AbsoluteSize[0]);
            }
            if (group.RelativeSize != null && group.RelativeSize.Length > 0 && group.RelativeSize[0] > 0)
            {
                return new GridLength(group.RelativeSize[0], GridUnitType.Star);
            }
            return new GridLength(1, GridUnitType.Star);
        }

        /// <summary>
        /// Whether the element is part of this perspective: placed in its layout (or one of its
        /// floating windows), or hidden from it.
        /// </summary>
        public bool Contains(LayoutContent layoutContent)
        {
            ILayoutRoot root = layoutContent.Root;
            if (root != null)
            {
                return root.Manager == DockingManager;
            }
            return contents.ContainsKey(layoutContent.ContentId ?? "") && contents[layoutContent.ContentId] == layoutContent;
        }

        public LayoutContent GetLayoutContent(string viewID)
        {
            LayoutContent layoutContent;
            return contents.TryGetValue(viewID, out layoutContent) ? layoutContent : null;
        }

        /// <summary>
        /// A view just placed must be in this perspective; it is known under its ID from then on.
        /// </summary>
        public void SanityCheckView(DesktopView view)
        {
            LayoutContent layoutContent = view.GetLayoutContent();
            if (layoutContent == null || !Contains(layoutContent))
            {
                throw new Exception("The desktop view " + view.ViewID + " is not placed in perspective " + Type + ".");
            }
            contents[view.ViewID] = layoutContent;
        }

        private IEnumerable<DesktopView> StoredViews()
        {
            return contents.Keys.ToList().Select(id => mainWindowView.GetStoredView(id))
                .Where(v => v != null && v.GetLayoutContent() != null && Contains(v.GetLayoutContent()));
        }

        public DesktopView GetActiveView()
        {
            return StoredViews().FirstOrDefault(v => v.GetLayoutContent().IsActive);
        }

        /// <summary>
        /// The documents whose view ID starts with the prefix.
        /// </summary>
        public IEnumerable<DesktopView> GetEditors(string prefix)
        {
            return StoredViews().Where(v => v.ViewID.StartsWith(prefix) && v.IsEditor()).ToList();
        }

        public List<DesktopView> GetVisibleViews()
        {
            return StoredViews().Where(v => v.IsViewVisible()).ToList();
        }

        public IEnumerable<string> GetOpenOptionalViews()
        {
            return GetVisibleViews().Where(v => v.IsOptional).Select(v => v.ViewID).ToList();
        }

        /// <summary>
        /// Moves a docked view into the pane of another.
        /// </summary>
        public void MoveViewToView(string viewID, string targetViewID)
        {
            var view = GetLayoutContent(viewID) as LayoutAnchorable;
            var target = GetLayoutContent(targetViewID) as LayoutAnchorable;
            if (view != null && target != null && target.Parent is LayoutAnchorablePane && view.Parent != target.Parent)
            {
                DesktopView.PutAnchorableNextTo(view, target);
            }
        }

        /// <summary>
        /// Gives a docked view a pane of its own beside (vertical: below) the pane it was in.
        /// </summary>
        public void TileView(string viewID, bool vertical)
        {
            var view = GetLayoutContent(viewID) as LayoutAnchorable;
            var pane = view == null ? null : view.Parent as LayoutAnchorablePane;
            if (pane == null || pane.ChildrenCount < 2)
            {
                return;
            }
            var panel = (LayoutPanel)pane.Parent;
            Orientation orientation = vertical ? Orientation.Vertical : Orientation.Horizontal;
            if (panel.Orientation != orientation)
            {
                var newPanel = new LayoutPanel { Orientation = orientation, DockWidth = pane.DockWidth, DockHeight = pane.DockHeight };
                int index = panel.IndexOfChild(pane);
                newPanel.Children.Add(pane);
                panel.InsertChildAt(index, newPanel);
                panel = newPanel;
            }
            var newPane = new LayoutAnchorablePane();
            panel.InsertChildAt(panel.IndexOfChild(pane) + 1, newPane);
            newPane.Children.Add(view);
        }

        /// <summary>
        /// Stacks the views of the same kind as this one (the same temporary view prefix, or the
        /// same ID) into its pane.
        /// </summary>
        public void StackViews(string viewID, bool activate)
        {
            var view = GetLayoutContent(viewID) as LayoutAnchorable;
            var pane = view == null ? null : view.Parent as LayoutAnchorablePane;
            if (pane == null)
            {
                return;
            }
            PerspectiveDefinition definition = mainWindowView.PerspectiveHandler.PerspectiveDefinition[Type];
            string kind = definition.TemporaryViews.Keys.FirstOrDefault(prefix => viewID.StartsWith(prefix)) ?? viewID;
            foreach (LayoutAnchorable other in contents.Where(c => c.Key.StartsWith(kind)).Select(c => c.Value).OfType<LayoutAnchorable>())
            {
                if (other.Parent is LayoutAnchorablePane && other.Parent != pane)
                {
                    pane.Children.Add(other);
                }
            }
            if (activate)
            {
                view.IsActive = true;
            }
        }

        /// <summary>
        /// While code is recorded the views are framed in red.
        /// </summary>
        public void SetIsRecordingCode(bool isRecordingCode)
        {
            DockingManager.BorderBrush = isRecordingCode ? Brushes.Red : null;
            DockingManager.BorderThickness = new Thickness(isRecordingCode ? 2 : 0);
        }
    }
}
