using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using IxteTia.Controls.DragDrop;
using Rennetor.NData;

namespace IxteTia.Controls
{
    /// <summary>
    /// A tree view whose items may be selected several at a time (with Ctrl and Shift); its
    /// items are the TreeViewItemModels of its AbstractMultiTreeViewModel.
    /// </summary>
    public class MultiTreeView : TreeView
    {
        public enum SelMode { Single, Multiple }

        public SelMode SelectionMode { get; set; } = SelMode.Multiple;

        public bool ClientOnlyTree { get; set; }

        public bool ReselectOnFocus { get; set; }

        public DragDropHandler DragDropHandler { get; set; }

        public AbstractMultiTreeViewModel Model => DataContext as AbstractMultiTreeViewModel;

        /// <summary>
        /// The item that last had the keyboard focus.
        /// </summary>
        public FrameworkElement inFocus;

        /// <summary>
        /// The items whose models are selected, in tree order.
        /// </summary>
        public SortedSet<MultiTreeViewItem> SelectedItems { get; } = new SortedSet<MultiTreeViewItem>(new TreeOrder());

        public event RoutedEventHandler DoubleClick;

        /// <summary>
        /// The user confirms the selection with Enter.
        /// </summary>
        public event RoutedEventHandler SelectionConfirmed;

        protected override DependencyObject GetContainerForItemOverride() => new MultiTreeViewItem();

        protected override bool IsItemItsOwnContainerOverride(object item) => item is MultiTreeViewItem;

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Key == Key.Enter && SelectionConfirmed != null)
            {
                SelectionConfirmed(this, e);
                e.Handled = true;
                return;
            }
            base.OnKeyDown(e);
        }

        internal void RaiseDoubleClick(RoutedEventArgs e) => DoubleClick?.Invoke(this, e);

        /// <summary>
        /// Items by the positions of their models from the root down.
        /// </summary>
        private class TreeOrder : IComparer<MultiTreeViewItem>
        {
            public int Compare(MultiTreeViewItem x, MultiTreeViewItem y)
            {
                int[] a = x.Model?.SortKey ?? new int[0];
                int[] b = y.Model?.SortKey ?? new int[0];
                for (int i = 0; i < Math.Min(a.Length, b.Length); i++)
                {
                    if (a[i] != b[i]) return a[i].CompareTo(b[i]);
                }
                return a.Length != b.Length ? a.Length.CompareTo(b.Length) : ReferenceEquals(x, y) ? 0 : x.GetHashCode().CompareTo(y.GetHashCode());
            }
        }
    }

    /// <summary>
    /// An item of a MultiTreeView: a click selects its model (alone, added with Ctrl, as a range
    /// with Shift) and a right click asks the model for its context menu.
    /// </summary>
    public class MultiTreeViewItem : TreeViewItem
    {
        public TreeViewItemModel Model => DataContext as TreeViewItemModel;

        public MultiTreeViewItem()
        {
            DataContextChanged += (s, e) =>
            {
                var oldModel = e.OldValue as TreeViewItemModel;
                var newModel = e.NewValue as TreeViewItemModel;
                if (oldModel != null) oldModel.PropertyChanged -= ModelChanged;
                if (newModel != null) newModel.PropertyChanged += ModelChanged;
                UpdateSelected();
            };
            Unloaded += (s, e) => ParentTree?.SelectedItems.Remove(this);
        }

        public MultiTreeView ParentTree => ItemsControl.ItemsControlFromItemContainer(this) is MultiTreeView tree
            ? tree : (ItemsControl.ItemsControlFromItemContainer(this) as MultiTreeViewItem)?.ParentTree;

        /// <summary>
        /// The tree or item that holds this item (generated items have no logical parent).
        /// </summary>
        public ItemsControl ParentView => ItemsControl.ItemsControlFromItemContainer(this);

        private void ModelChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "IsSelected") UpdateSelected();
        }

        private void UpdateSelected()
        {
            MultiTreeView tree = ParentTree;
            if (tree == null) return;
            tree.SelectedItems.Remove(this);
            if (Model != null && Model.IsSelected) tree.SelectedItems.Add(this);
        }

        protected override void OnGotFocus(RoutedEventArgs e)
        {
            base.OnGotFocus(e);
            MultiTreeView tree = ParentTree;
            if (tree != null && e.OriginalSource == this) tree.inFocus = this;
        }

        protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (!e.Handled)
            {
                ParentTree?.RaiseDoubleClick(e);
                e.Handled = true;
            }
        }

        protected override DependencyObject GetContainerForItemOverride() => new MultiTreeViewItem();

        protected override bool IsItemItsOwnContainerOverride(object item) => item is MultiTreeViewItem;

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            MultiTreeView tree = ParentTree;
            if (tree?.Model != null && Model != null)
            {
                tree.Model.Select(Model, Keyboard.Modifiers);
                e.Handled = true;
            }
        }

        protected override void OnMouseRightButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseRightButtonDown(e);
            MultiTreeView tree = ParentTree;
            if (tree?.Model != null && Model != null)
            {
                if (!Model.IsSelected)
                {
                    tree.Model.Select(Model, ModifierKeys.None);
                }
                e.Handled = tree.Model.OnContextMenuOpen(this);
            }
        }
    }

    /// <summary>
    /// The model of a MultiTreeView: the root items, the selection in click order, and what a
    /// subclass reports to the server when the user expands or selects (nothing while Mute).
    /// </summary>
    public abstract class AbstractMultiTreeViewModel : ITreeViewItemModelContainer
    {
        protected readonly MainWindow mainWindow;
        protected readonly MultiTreeView treeView;
        private readonly List<TreeViewItemModel> selection = new List<TreeViewItemModel>();

        protected AbstractMultiTreeViewModel(MainWindow mainWindow, MultiTreeView treeView)
        {
            this.mainWindow = mainWindow;
            this.treeView = treeView;
            Children = new ObservableCollection<TreeViewItemModel>();
            treeView.DataContext = this;
            treeView.ItemsSource = Children;
            treeView.AddHandler(TreeViewItem.ExpandedEvent, new RoutedEventHandler(OnExpandedChanged));
            treeView.AddHandler(TreeViewItem.CollapsedEvent, new RoutedEventHandler(OnExpandedChanged));
        }

        public ITreeViewItemModelContainer Parent => null;

        public ObservableCollection<TreeViewItemModel> Children { get; private set; }

        public int Position => 0;

        /// <summary>
        /// While true, changes come from the server and are not sent back to it.
        /// </summary>
        public bool Mute { get; set; }

        public MultiTreeView TreeView => treeView;

        /// <summary>
        /// The selected items in the order they were selected.
        /// </summary>
        public IReadOnlyList<TreeViewItemModel> SelectedItems => selection;

        private void OnExpandedChanged(object sender, RoutedEventArgs e)
        {
            TreeViewItemModel item = (e.OriginalSource as FrameworkElement)?.DataContext as TreeViewItemModel;
            if (item != null && !Mute)
            {
                HandleExpandChange(item);
            }
        }

        protected abstract void HandleExpandChange(TreeViewItemModel item);

        protected abstract void HandleSelectionChange(string[] newSelection);

        public virtual bool OnContextMenuOpen(MultiTreeViewItem treeViewItem) => false;

        /// <summary>
        /// Rebuilds the whole tree from the server's items.
        /// </summary>
        public void Rebuild(IEnumerable<NTreeItem> items)
        {
            selection.Clear();
            Children.Clear();
            foreach (NTreeItem item in items)
            {
                TreeViewItemModel model = new TreeViewItemModel(this, item) { Position = Children.Count };
                Children.Add(model);
                model.AddChildren(item);
            }
        }

        /// <summary>
        /// Applies one change of the server's tree: a cleared tree, then items removed, added and
        /// moved under their parents (the tree itself where the parent is null), then labels and
        /// icons.
        /// </summary>
        public void ApplyChanges(NTreeDelta delta)
        {
            if (delta.ClearTree)
            {
                Rebuild(Enumerable.Empty<NTreeItem>());
            }
            foreach (NRemovedTreeItem removed in delta.Removed ?? new List<NRemovedTreeItem>())
            {
                if (removed.Parent == null) { selection.Remove(Children[removed.Position]); Children.RemoveAt(removed.Position); }
                else GetTreeNode(removed.Parent)?.RemoveChild(removed);
            }
            foreach (NAddedTreeItem added in delta.Added ?? new List<NAddedTreeItem>())
            {
                if (added.Parent != null) { GetTreeNode(added.Parent)?.AddChild(added); continue; }
                TreeViewItemModel model = new TreeViewItemModel(this, added) { Position = added.Position };
                Children.Insert(added.Position, model);
                model.AddChildren(added);
            }
            foreach (NMovedTreeItem moved in delta.Moved ?? new List<NMovedTreeItem>())
            {
                if (moved.Parent == null) Children.Move(moved.OldPosition, moved.NewPosition);
                else GetTreeNode(moved.Parent)?.MoveChild(moved);
            }
            foreach (NTreeIconLabelUpdate update in delta.IconLabel ?? new List<NTreeIconLabelUpdate>())
            {
                TreeViewItemModel item = GetTreeNode(update.Tag);
                if (item != null && update.Label != null) item.UpdateLabel(update.Label);
                if (item != null && update.Icon != null) item.UpdateIcon(update.Icon);
            }
        }

        /// <summary>
        /// The item with the tag, anywhere in the tree; null when there is none.
        /// </summary>
        public TreeViewItemModel GetTreeNode(string tag) => All(Children).FirstOrDefault(i => i.Tag == tag);

        public bool HasTreeNode(string tag) => GetTreeNode(tag) != null;

        private static IEnumerable<TreeViewItemModel> All(IEnumerable<TreeViewItemModel> items)
        {
            foreach (TreeViewItemModel item in items)
            {
                yield return item;
                foreach (TreeViewItemModel child in All(item.Children)) yield return child;
            }
        }

        /// <summary>
        /// A click on an item: alone it selects the item only, with Ctrl it toggles it, with Shift it
        /// adds the items between the last selected one and it (in a single-selection tree always
        /// alone).
        /// </summary>
        public void Select(TreeViewItemModel item, ModifierKeys modifiers)
        {
            bool multiple = treeView.SelectionMode == MultiTreeView.SelMode.Multiple;
            if (multiple && (modifiers & ModifierKeys.Control) != 0)
            {
                if (selection.Contains(item)) Unselect(item); else AddSelected(item);
            }
            else if (multiple && (modifiers & ModifierKeys.Shift) != 0 && selection.Count > 0)
            {
                List<TreeViewItemModel> visible = All(Children).ToList();
                int from = visible.IndexOf(selection.Last());
                int to = visible.IndexOf(item);
                foreach (TreeViewItemModel between in visible.Skip(Math.Min(from, to)).Take(Math.Abs(to - from) + 1))
                {
                    if (!selection.Contains(between)) AddSelected(between);
                }
            }
            else
            {
                ClearSelection();
                AddSelected(item);
            }
            if (!Mute)
            {
                HandleSelectionChange(GetSelection());
            }
        }

        private void AddSelected(TreeViewItemModel item)
        {
            selection.Add(item);
            item.IsSelected = true;
        }

        private void Unselect(TreeViewItemModel item)
        {
            selection.Remove(item);
            item.IsSelected = false;
        }

        private void ClearSelection()
        {
            foreach (TreeViewItemModel item in selection.ToList()) Unselect(item);
        }

        public string[] GetSelection() => selection.Select(i => i.Tag).ToArray();

        public string[] GetSelectionObjects() => GetSelection();

        /// <summary>
        /// Selects the items with the given tags, as the server or a client asks.
        /// </summary>
        public void SetSelection(IEnumerable<string> tags, bool clearOld)
        {
            if (clearOld) ClearSelection();
            foreach (string tag in tags ?? Enumerable.Empty<string>())
            {
                TreeViewItemModel item = GetTreeNode(tag);
                if (item != null && !selection.Contains(item)) AddSelected(item);
            }
        }

        public void ShowFirstInSelection()
        {
            TreeViewItemModel first = selection.FirstOrDefault();
            for (ITreeViewItemModelContainer p = first?.Parent; p is TreeViewItemModel parent; p = parent.Parent)
            {
                parent.IsExpanded = true;
            }
        }
    }

    /// <summary>
    /// The model of a server tree widget: it reports expand and selection changes as widget tree
    /// changes.
    /// </summary>
    public class MultiTreeViewModel : AbstractMultiTreeViewModel
    {
        private WidgetPath path;

        public MultiTreeViewModel(MainWindow mainWindow, MultiTreeView treeView) : base(mainWindow, treeView) { }

        public void BuildTree(NTree tree)
        {
            Mute = true;
            try
            {
                Rebuild(tree.Children ?? new List<NTreeItem>());
                SetSelection(tree.Selection, true);
            }
            finally
            {
                Mute = false;
            }
        }

        protected override void HandleExpandChange(TreeViewItemModel item)
        {
            path = treeView.Tag as WidgetPath;
            if (path != null && !treeView.ClientOnlyTree)
            {
                mainWindow.CommandManager.Run(new Bridge.WidgetTreeChangeCommand(mainWindow, path.PathTag, path.ViewTag,
                    item.IsExpanded ? Bridge.WidgetTreeChangeCommand.ChangeType.EXPAND : Bridge.WidgetTreeChangeCommand.ChangeType.COLLAPSE, item.Tag));
            }
        }

        protected override void HandleSelectionChange(string[] newSelection)
        {
            path = treeView.Tag as WidgetPath;
            if (path != null && !treeView.ClientOnlyTree)
            {
                mainWindow.CommandManager.Run(new Bridge.WidgetTreeChangeCommand(mainWindow, path.PathTag, path.ViewTag,
                    Bridge.WidgetTreeChangeCommand.ChangeType.SELECT, newSelection, true));
            }
        }
    }

    /// <summary>
    /// The model builder's tree widget.
    /// </summary>
    public class ModelTree : UserControl
    {
        public ModelTree()
        {
            Tree = new MultiTreeView();
            Content = Tree;
        }

        public MultiTreeView Tree { get; private set; }
    }
}
