// Stand-in for Xceed AvalonDock's layout model (AvalonDock is not served): a plain tree of panels,
// panes and contents; each element knows its parent, the root knows its DockingManager.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;

namespace Xceed.Wpf.AvalonDock.Layout
{
    public interface ILayoutElement
    {
        ILayoutContainer Parent { get; }
        ILayoutRoot Root { get; }
    }

    public interface ILayoutContainer : ILayoutElement
    {
        IEnumerable<ILayoutElement> Children { get; }
        int ChildrenCount { get; }
    }

    public interface ILayoutPane : ILayoutContainer { }

    public interface ILayoutPanelElement : ILayoutElement { }

    public interface ILayoutRoot
    {
        DockingManager Manager { get; }
    }

    public abstract class LayoutElement : System.Windows.DependencyObject, ILayoutElement
    {
        public ILayoutContainer Parent { get; internal set; }

        public virtual ILayoutRoot Root
        {
            get
            {
                ILayoutElement e = this;
                while (e.Parent != null) e = e.Parent;
                return e as ILayoutRoot;
            }
        }
    }

    internal interface ILayoutGroup
    {
        void Add(ILayoutElement child);
        void Remove(ILayoutElement child);
    }

    public abstract class LayoutGroup<T> : LayoutElement, ILayoutContainer, ILayoutGroup where T : class, ILayoutElement
    {
        protected LayoutGroup()
        {
            Children.CollectionChanged += (s, e) =>
            {
                if (e.OldItems != null)
                    foreach (LayoutElement c in e.OldItems.OfType<LayoutElement>()) if (c.Parent == this) c.Parent = null;
                if (e.NewItems != null)
                    foreach (LayoutElement c in e.NewItems.OfType<LayoutElement>())
                    {
                        if (c.Parent != null && c.Parent != this) c.RemoveFromParent();
                        c.Parent = this;
                    }
            };
        }

        public ObservableCollection<T> Children { get; } = new ObservableCollection<T>();

        IEnumerable<ILayoutElement> ILayoutContainer.Children => Children;

        public int ChildrenCount => Children.Count;

        public int IndexOfChild(ILayoutElement element) => Children.IndexOf(element as T);

        public void InsertChildAt(int index, ILayoutElement element) => Children.Insert(index, element as T);

        void ILayoutGroup.Add(ILayoutElement child) => Children.Add(child as T);

        void ILayoutGroup.Remove(ILayoutElement child) => Children.Remove(child as T);
    }

    public static class LayoutExtensions
    {
        public static IEnumerable<ILayoutElement> Descendents(this ILayoutElement element)
        {
            ILayoutContainer container = element as ILayoutContainer;
            if (container == null) yield break;
            foreach (ILayoutElement child in container.Children.ToList())
            {
                yield return child;
                foreach (ILayoutElement d in child.Descendents()) yield return d;
            }
        }

        internal static void RemoveFromParent(this LayoutElement element)
        {
            (element.Parent as ILayoutGroup)?.Remove(element);
        }
    }

    public abstract class LayoutContent : LayoutElement
    {
        private bool isActive;

        public string Title { get; set; }
        public object Content { get; set; }
        public ImageSource IconSource { get; set; }
        public string ContentId { get; set; }
        public bool IsSelected { get; set; }
        public bool IsFloating => Root == null ? false : !(Root is LayoutRoot);
        public bool CanClose { get; set; } = true;
        public bool CanFloat { get; set; } = true;
        public object ToolTip { get; set; }

        public bool IsActive
        {
            get { return isActive; }
            set
            {
                // Setting true here leaves any other content active as well, whereas AvalonDock's
                // root keeps a single active content and clears the previous one when another
                // becomes active.
                if (isActive == value) return;
                isActive = value;
                if (value) IsSelected = true;
                IsActiveChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler<CancelEventArgs> Closing;
        public event EventHandler Closed;
        public event EventHandler IsActiveChanged;

        public void Close()
        {
            CancelEventArgs args = new CancelEventArgs();
            Closing?.Invoke(this, args);
            if (args.Cancel) return;
            this.RemoveFromParent();
            Closed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class LayoutDocument : LayoutContent { }

    public class LayoutAnchorable : LayoutContent
    {
        private ILayoutContainer hiddenFrom;

        public bool IsHidden => hiddenFrom != null;
        public bool IsVisible => Parent != null && !IsHidden;
        public bool IsAutoHidden { get; private set; }
        public bool CanHide { get; set; } = true;
        public bool CanAutoHide { get; set; } = true;

        public event EventHandler<CancelEventArgs> Hiding;

        /// <summary>
        /// Only a cancelable hide asks the Hiding handlers.
        /// </summary>
        public void Hide(bool cancelable = true)
        {
            if (IsHidden || Parent == null) return;
            CancelEventArgs args = new CancelEventArgs();
            if (cancelable) Hiding?.Invoke(this, args);
            if (args.Cancel) return;
            hiddenFrom = Parent;
            this.RemoveFromParent();
        }

        /// <summary>
        /// Re-adds the anchorable at the end of the pane it was hidden from, whereas AvalonDock
        /// puts it back at its former index in that container.
        /// </summary>
        public void Show()
        {
            if (!IsHidden) return;
            ILayoutGroup pane = (ILayoutGroup)hiddenFrom;
            hiddenFrom = null;
            pane.Add(this);
        }

        /// <summary>
        /// Only flips the flag in this stub, whereas AvalonDock's toggle also moves the
        /// anchorable's pane into or out of a side auto-hide group.
        /// </summary>
        public void ToggleAutoHide() => IsAutoHidden = !IsAutoHidden;
    }

    public class LayoutAnchorablePane : LayoutGroup<LayoutAnchorable>, ILayoutPane, ILayoutPanelElement
    {
        public LayoutAnchorablePane() { }
        public LayoutAnchorablePane(LayoutAnchorable anchorable) { Children.Add(anchorable); }
        public LayoutContent SelectedContent => Children.FirstOrDefault(c => c.IsSelected) ?? Children.FirstOrDefault();
        public System.Windows.GridLength DockWidth { get; set; } = new System.Windows.GridLength(1, System.Windows.GridUnitType.Star);
        public System.Windows.GridLength DockHeight { get; set; } = new System.Windows.GridLength(1, System.Windows.GridUnitType.Star);
    }

    public class LayoutDocumentPane : LayoutGroup<LayoutContent>, ILayoutPane, ILayoutPanelElement
    {
        public LayoutContent SelectedContent => Children.FirstOrDefault(c => c.IsSelected) ?? Children.FirstOrDefault();
    }

    public class LayoutDocumentPaneGroup : LayoutGroup<ILayoutPanelElement>, ILayoutPanelElement
    {
        public Orientation Orientation { get; set; }
    }

    public class LayoutPanel : LayoutGroup<ILayoutPanelElement>, ILayoutPanelElement
    {
        public LayoutPanel() { }
        public LayoutPanel(ILayoutPanelElement firstChild) { Children.Add(firstChild); }
        public Orientation Orientation { get; set; }
        public System.Windows.GridLength DockWidth { get; set; } = new System.Windows.GridLength(1, System.Windows.GridUnitType.Star);
        public System.Windows.GridLength DockHeight { get; set; } = new System.Windows.GridLength(1, System.Windows.GridUnitType.Star);
    }

    /// <summary>
    /// Here the floating window has no parent and is its own root, whereas in AvalonDock floating
    /// windows sit in the LayoutRoot's FloatingWindows, so their content still reaches the
    /// LayoutRoot as its Root.
    /// </summary>
    public class LayoutAnchorableFloatingWindow : LayoutGroup<ILayoutPanelElement>, ILayoutRoot
    {
        public DockingManager Manager { get; internal set; }
    }

    public class LayoutRoot : LayoutGroup<LayoutPanel>, ILayoutRoot
    {
        public LayoutRoot()
        {
            Children.Add(new LayoutPanel());
        }

        public LayoutPanel RootPanel
        {
            get { return Children[0]; }
            set { Children.Clear(); Children.Add(value); }
        }

        public DockingManager Manager { get; internal set; }
    }
}
