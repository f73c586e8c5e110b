/*
 * Shows a menu of expression actions as a searchable tree and runs the chosen action.
 * PopulateExpressionTree(NMenu) converts the menu into fullTree, giving each action a unique tag
 * and recording it in expressionActions. FilterExpressionTree builds a trimmed copy of fullTree
 * whose leaves match the search text and redraws from that copy, or from fullTree when the text is
 * empty. Each redraw creates a new MultiTreeView through the widget factory and hooks double-click
 * and selection confirmation to AddSelectedExpression, which looks up the selected tag and runs
 * its action. Arrow keys move the single selection and expand or collapse nodes; a widget factory
 * and a populated tree are needed before filtering, navigation or context-menu setup.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Rennetor.Command;
using Rennetor.NData;
using RallaVik;
using MineLia.Util;
using MenuItem = System.Windows.Controls.MenuItem;
using TextBox = System.Windows.Controls.TextBox;

namespace IxteTia.Controls
{
    /// <summary>
    /// Interaction logic for ExpressionTree.xaml
    /// </summary>
    public partial class ExpressionTree : UserControl
    {
        /// <summary>
        /// Cap on matching leaves in a filtered tree; once the shared match count passes it,
        /// filtering stops at the next check and a more-hits entry is appended.
        /// </summary>
        private const int MAXFILTEREDITEMS = 50;
        private NWidgetToWpf widgetFactory;
        /// <summary>
        /// Unfiltered tree built by PopulateExpressionTree(NMenu) and the source every filter pass
        /// copies from; null until that call.
        /// </summary>
        private NTree fullTree;
        /// <summary>
        /// Maps each unique tree tag to the action it runs; filled by NMenuToNTree and read when an
        /// item is confirmed or its context menu opens.
        /// </summary>
        private Dictionary<string, NAction> expressionActions = new Dictionary<string, NAction>();
        /// <summary>
        /// Tags already handed out during the current population, consulted by AssignTreeTag to
        /// keep every tag distinct.
        /// </summary>
        private HashSet<string> treeTags = new HashSet<string>();
        /// <summary>
        /// Localized more-hits label, loaded once and shared by all instances.
        /// </summary>
        private static string moreHits;
        private Popup popup;
        /// <summary>
        /// Replaced on every redraw by PopulateExpressionTree; the navigation and selection methods
        /// read its DataContext as a MultiTreeViewModel.
        /// </summary>
        private MultiTreeView treeView;
        public ExpressionCompletionBox expressionCompletionBox;

        /// <summary>
        /// Leaves widgetFactory unset, so SetWidgetFactory must be called before the tree is
        /// populated, since each redraw builds the view through the factory.
        /// </summary>
        public ExpressionTree()
        {
            InitializeComponent();
        }

        public ExpressionTree(NWidgetToWpf widgetFactory)
        {
            InitializeComponent();
            this.widgetFactory = widgetFactory;
        }

        public void SetWidgetFactory(NWidgetToWpf widgetFactory)
        {
            this.widgetFactory = widgetFactory;
        }

        /// <summary>
        /// Popup that AddSelectedExpression closes after running an action; may stay null, in which
        /// case nothing is closed.
        /// </summary>
        public void SetPopup(Popup popup)
        {
            this.popup = popup;
        }

        public void SetExpressionCompletionBox(ExpressionCompletionBox expressionCompletionBox)
        {
            this.expressionCompletionBox = expressionCompletionBox;
        }
        
        private static void InitLocalizedStrings()
        {
            // Loaded lazily on first need so the locale lookup runs only once.
            if (moreHits == null)
            {
                moreHits = FlLocale.getString("More_hits_are_available");
            }
        }

        /// <summary>
        /// Arrow keys are caught at the preview stage and marked handled so the tree view's own
        /// KeyDown handling does not also act on them; other keys pass through.
        /// </summary>
        private void ExpressionTreeGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Left)
            {
                CollapseExpressionNode();
                e.Handled = true;
            }

            else if (e.Key == Key.Right)
            {
                ExpandExpressionNode();
                e.Handled = true;
            }

            else if (e.Key == Key.Down)
            {
                SelectNextExpression();
                e.Handled = true;
            }

            else if (e.Key == Key.Up)
            {
                SelectPreviousExpression();
                e.Handled = true;
            }
        }

        public void FilterExpressionTree(string searchExpr, bool exprOnly)
        {
            FilterExpressionTree(searchExpr, exprOnly, false);
        }

        /// <summary>
        /// Shows only leaves whose label matches searchExpr, together with the branches leading to
        /// them; empty text restores the full tree. fullTree is read, so
        /// PopulateExpressionTree(NMenu) must have run first.
        /// </summary>
        public void FilterExpressionTree(string searchExpr, bool exprOnly, bool matchAnySubstring)
        {
            if (searchExpr.Length > 0)
            {
                // Lowered once here because MatchString compares it against lower-cased labels.
                searchExpr = searchExpr.ToLower();
                NTree newTree = new NTree();
                // A one-element array so every recursive CreateFilteredTree call increments the
                // same match count.
                int[] nAdded = new int[1];
                foreach (NTreeItem item in fullTree.Children)
                {
                    // Copies share the original Label object; only the tree structure is rebuilt.
                    NTreeItem copyItem = new NTreeItem();
                    copyItem.Label = item.Label;
                    copyItem.Tag = item.Tag;
                    if (item.Children.Count > 0)
                    {
                        bool match = CreateFilteredTree(item, copyItem.Children, searchExpr, exprOnly, matchAnySubstring, nAdded);
                        // A top-level branch is kept only when something beneath it matched, so
                        // branches without hits vanish from the filtered view.
                        if (match && item.Children.Count > 0)
                        {
                            newTree.Children.Add(copyItem);
                        }
                        // Checked after each top-level branch, so matches from the branch that
                        // crossed the limit are still shown.
                        if (nAdded[0] > MAXFILTEREDITEMS)
                        {
                            break;
                        }
                    }
                    else
                    {
                        // A top-level leaf is tested directly and, on a match, added straight into
                        // the new tree's root list.
                        CreateFilteredTree(item, newTree.Children, searchExpr, exprOnly, matchAnySubstring, nAdded);
                    }
                }
                // Past the limit a sentinel item tagged #morehits# is appended, labelled with the
                // localized text plus an ellipsis.
                if (nAdded[0] > MAXFILTEREDITEMS)
                {
                    InitLocalizedStrings();
                    NTreeItem treeItem = new NTreeItem();
                    treeItem.Label = new NTreeLabel();
                    treeItem.Label.MainText = moreHits + "...";
                    treeItem.Tag = "#morehits#";
                    newTree.Children.Add(treeItem);
                }

                // true makes the redraw expand every node and select the first leaf.
                PopulateExpressionTree(newTree, true);
            }
            else
            {
                PopulateExpressionTree(fullTree, false);
            }
        }

        /// <summary>
        /// Copies the matching parts of master into copyList and returns whether anything matched.
        /// A leaf matches on its label text. For a branch, each child branch gets its own copy that
        /// is added only if it matched, while each matching child leaf is added directly into
        /// copyList.
        /// </summary>
        private bool CreateFilteredTree(NTreeItem master, List<NTreeItem> copyList, string searchStr, bool exprOnly, bool matchAnySubstring, int[] nAdded)
        {
            if (master.Children.Count == 0)
            {
                if (MatchString(master.Label.MainText, searchStr, exprOnly, matchAnySubstring))
                {
                    NTreeItem copyItem = new NTreeItem();
                    copyItem.Label = master.Label;
                    copyItem.Tag = master.Tag;
                    copyList.Add(copyItem);
                    nAdded[0]++;
                    return true;
                }
                return false;
            }
            else
            {
                bool match = false;
                foreach (NTreeItem item in master.Children)
                {
                    if (item.Children.Count > 0)
                    {
                        NTreeItem copyItem = new NTreeItem();
                        copyItem.Label = item.Label;
                        copyItem.Tag = item.Tag;
                        bool childMatch = CreateFilteredTree(item, copyItem.Children, searchStr, exprOnly, matchAnySubstring, nAdded);
                        if (childMatch)
                        {
                            copyList.Add(copyItem);
                        }
                        if (nAdded[0] > MAXFILTEREDITEMS)
                        {
                            // Once the shared count exceeds the cap after a child branch, true is
                            // returned at once so every caller up the chain keeps its partial copy
                            // and stops.
                            return true;
                        }
                        match |= childMatch;
                    }
                    else
                    {
                        bool childMatch = CreateFilteredTree(item, copyList, searchStr, exprOnly, matchAnySubstring, nAdded);
                        match |= childMatch;
                    }
                }
                return match;
            }
        }

        /// <summary>
        /// With exprOnly only the name before a description is tested: for "Sum(x) - adds" the ')'
        /// sits right before " - ", so "Sum" is tested; for "Total - count" the text before " - ",
        /// "Total", is tested. Otherwise searchStr, already lower case, must start the label or
        /// follow one of ( ) space , . unless matchAnySubstring accepts any position.
        /// </summary>
        private bool MatchString(string label, string searchStr, bool exprOnly, bool matchAnySubstring)
        {
            if (exprOnly)
            {
                int bracketOpen = label.IndexOf("(");
                int bracketClose = label.IndexOf(")");
                int minus = label.IndexOf(" - ");
                if (minus >= 0 && bracketClose == (minus - 1) && bracketOpen < bracketClose)
                {
                    return MatchString(label.Substring(0, bracketOpen), searchStr, false, false);
                }
                if (minus >= 0)
                {
                    return MatchString(label.Substring(0, minus), searchStr, false, false);
                }
                return MatchString(label, searchStr, false, false);
            }
            char[] delimiters = { '(', ')', ' ', ',', '.' };
            label = label.ToLowerInvariant();
            int index = label.IndexOf(searchStr);
            if (index < 0)
            {
                return false;
            }
            // For "cumsum(sum)" and "sum", the first hit at 3 follows 'm', so the loop searches
            // again and the hit at 7 follows '(' and matches; "cumsum" alone fails.
            if (index == 0 || IsDelimeter(label[index - 1], delimiters) || matchAnySubstring)
            {
                return true;
            }
            while (true)
            {
                index = label.IndexOf(searchStr, index + 1);
                if (index < 0)
                {
                    return false;
                }
                if (index > 0 && IsDelimeter(label[index - 1], delimiters))
                {
                    return true;
                }
                // Ends the search when a hit sits on the last character, since no later occurrence
                // can begin there.
                if (index >= label.Length - 1)
                {
                    return false;
                }
            }
        }

        private bool IsDelimeter(char ch, char[] delimiters)
        {
            foreach (char delimiter in delimiters)
            {
                if (delimiter == ch)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Runs the action behind the first selected item when its tag is registered, passing the
        /// main window and view tag from the widget factory; widget-context actions pass their
        /// widget path tag instead of the widget tag. The popup, when set, is closed afterwards,
        /// and items with unregistered tags do nothing.
        /// </summary>
        public void AddSelectedExpression()
        {
            MultiTreeViewModel treeModel = (MultiTreeViewModel)treeView.DataContext;
            IEnumerable<TreeViewItemModel> selected = treeModel.SelectedItems;
            if (treeModel.SelectedItems.Count > 0)
            {
                string tag = treeModel.SelectedItems.ElementAt(0).Tag;
                if (expressionActions.ContainsKey(tag))
                {
                    NAction action = expressionActions[tag];
                    WidgetUtil.RunAction(widgetFactory.GetMainWindow(), action.Tag, widgetFactory.viewTag, action.Context,
                            action.GetContextType() == NAction.ActionContextType.WIDGET ? action.WidgetPathTag : action.WidgetTag,
                            (string)null, action.IsBlocking, WidgetUtil.GetArguments(widgetFactory.GetMainWindow(), action), false, false,
                            (Action)null, (Action<BridgeCommand>)null, false);
                    if (popup != null)
                    {
                        popup.IsOpen = false;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds fullTree from menu and shows it unfiltered. The menu's own node is dropped and
        /// its children become the top level; a menu with no action anywhere yields an empty tree.
        /// Tags are reset first so numbering restarts for the new tree.
        /// </summary>
        public void PopulateExpressionTree(NMenu menu)
        {
            treeTags.Clear();
            NTreeItem menuItem = this.NMenuToNTree(menu);
            fullTree = new NTree();
            if (menuItem != null)
            {
                foreach (NTreeItem child in menuItem.Children)
                {
                    fullTree.Children.Add(child);
                }
            }
            PopulateExpressionTree(fullTree, false);
        }

        /// <summary>
        /// Clears the grid and builds a fresh single-selection tree view from tree through the
        /// widget factory; the handlers below are attached to that new view.
        /// </summary>
        private void PopulateExpressionTree(NTree tree, bool filteredTree)
        {
            ExpressionTreeGrid.Children.Clear();
            tree.SelectionMode = "SINGLE";
            tree.LayoutInfo = new NLayoutInfo();
            tree.LayoutInfo.Grow = "B";
            tree.LayoutInfo.Fill = "B";
            treeView = (MultiTreeView)widgetFactory.AddTree(ExpressionTreeGrid, tree, true);
            // SelectReplacePart runs before the action, so the completion box, when present, has
            // its replace part selected before the action executes.
            treeView.DoubleClick += (s, e) => {
                if (expressionCompletionBox != null)
                {
                    expressionCompletionBox.SelectReplacePart();
                }
                AddSelectedExpression();
            };
            treeView.SelectionConfirmed += (s, e) => {
                if (expressionCompletionBox != null)
                {
                    expressionCompletionBox.SelectReplacePart();
                }
                this.AddSelectedExpression();
            };
            MultiTreeViewModel treeModel = (MultiTreeViewModel)treeView.DataContext;
            // A filtered tree is fully expanded and its first leaf selected; the full tree only
            // selects its first top-level item, keeping each item's own expansion.
            if (filteredTree)
            {
                this.ExpandAll(treeModel.Children);
                this.SelectFirstLeafNode(treeModel.Children);
            }
            else
            {
                if (treeModel.Children.Count > 0)
                {
                    SelectTreeItem(treeModel.Children.ElementAt(0));
                }
            }            
        }

        private void ExpandAll(ObservableCollection<TreeViewItemModel> items)
        {
            foreach (TreeViewItemModel item in items)
            {
                item.IsExpanded = true;
                this.ExpandAll(item.Children);
            }
        }

        /// <summary>
        /// An action becomes a leaf whose unique tag is registered in expressionActions; a menu
        /// holding at least one action somewhere becomes a branch, expanded when
        /// DefaultExpandedInTree is set, with null children skipped. Anything else, including menus
        /// without actions, returns null.
        /// </summary>
        private NTreeItem NMenuToNTree(NMenuItem nMenuItem)
        {
            if (nMenuItem is NAction)
            {
                NAction nAction = (NAction)nMenuItem;
                NTreeItem treeItem = new NTreeItem();
                NTreeLabel treeLabel = new NTreeLabel();
                treeLabel.MainText = nAction.Text;
                treeLabel.Enabled = true;
                treeItem.Label = treeLabel;
                treeItem.Tag = AssignTreeTag(nAction);
                expressionActions[treeItem.Tag] = nAction;
                return treeItem;
            }
            else if (nMenuItem is NMenu && !IsEmpty((NMenu)nMenuItem))
            {
                NMenu nMenu = (NMenu)nMenuItem;
                NTreeItem treeItem = new NTreeItem();
                NTreeLabel treeLabel = new NTreeLabel();
                treeLabel.MainText = nMenu.Text;
                treeLabel.Enabled = true;
                treeItem.Label = treeLabel;
                treeItem.Tag = AssignTreeTag(nMenu);
                treeItem.Expanded = nMenu.DefaultExpandedInTree;
                foreach (NMenuItem item in nMenu.Items)
                {
                    NTreeItem childItem = NMenuToNTree(item);
                    if (childItem != null)
                    {
                        treeItem.Children.Add(childItem);
                    }
                }
                return treeItem;
            }

            return null;
        }

        /// <summary>
        /// True only when no action exists anywhere below nMenu; a direct action returns false at
        /// once and nested menus are checked recursively.
        /// </summary>
        private bool IsEmpty(NMenu nMenu)
        {
            bool isEmpty = true;
            foreach (NMenuItem item in nMenu.Items)
            {
                if (item is NAction)
                {
                    return false;
                }
                else if (item is NMenu)
                {
                    isEmpty &= IsEmpty((NMenu)item);
                }
            }
            return isEmpty;
        }

        /// <summary>
        /// Returns the item's tag if unused, otherwise the first free numbered form starting at 2:
        /// a third "sum" becomes "sum3" after "sum" and "sum2".
        /// </summary>
        private string AssignTreeTag(NMenuItem nMenuItem)
        {
            string tag = nMenuItem.Tag;
            if (!treeTags.Contains(tag))
            {
                treeTags.Add(tag);
                return tag;
            } 
            
            int i = 2;
            while (treeTags.Contains(tag + i))
                i++;
            treeTags.Add(tag + i);
            return tag + i;            
        }


        /// <summary>
        /// Selects item, then scrolls the first selected tree element into view.
        /// </summary>
        private void SelectTreeItem(TreeViewItemModel item)
        {
            item.IsSelected = true;
            if (treeView.SelectedItems.Count > 0)
            {
                treeView.SelectedItems.ElementAt(0).BringIntoView();
            }
        }

        /// <summary>
        /// Follows first children down through expanded branches and selects the first leaf or
        /// collapsed node reached; an empty list selects nothing.
        /// </summary>
        private void SelectFirstLeafNode(ObservableCollection<TreeViewItemModel> items)
        {
            if (items.Count > 0)
            {
                if (items[0].Children.Count == 0 || !items[0].IsExpanded)
                {
                    SelectTreeItem(items[0]);
                }
                else
                {
                    SelectFirstLeafNode(items[0].Children);
                }
            }
        }

        /// <summary>
        /// Mirror of SelectFirstLeafNode using last children, so it selects the deepest visible
        /// last item.
        /// </summary>
        private void SelectLastLeafNode(ObservableCollection<TreeViewItemModel> items)
        {
            if (items.Count > 0)
            {
                if (items[items.Count - 1].Children.Count == 0 || !items[items.Count - 1].IsExpanded)
                {
                    SelectTreeItem(items[items.Count - 1]);
                }
                else
                {
                    SelectLastLeafNode(items[items.Count - 1].Children);
                }
            }
        }

        /// <summary>
        /// Moves the selection into the first child of an expanded branch, else to the next
        /// sibling, else to the next sibling of the nearest ancestor that has one. A target that is
        /// an expanded branch is replaced by its first visible leaf. With no selection the first
        /// leaf is chosen; at the last visible item nothing changes.
        /// </summary>
        public void SelectNextExpression()
        {
            MultiTreeViewModel treeModel = (MultiTreeViewModel)treeView.DataContext;
            IEnumerable<TreeViewItemModel> selected = treeModel.SelectedItems;
            if (treeModel.SelectedItems.Count == 0)
            {
                SelectFirstLeafNode(treeModel.Children);
                return;
            }

            TreeViewItemModel item = treeModel.SelectedItems.ElementAt(0);
            ITreeViewItemModelContainer parent = item.Parent;
            if (parent != null)
            {
                if ((item.Position < parent.Children.Count - 1) ||
                    (item.Position == parent.Children.Count - 1 && item.Children.Count > 0 && item.IsExpanded))
                {
                    TreeViewItemModel nextItem;
                    if (item.Children.Count > 0 && item.IsExpanded)
                    {
                        nextItem = item.Children[0];
                    }
                    else
                    {
                        nextItem = parent.Children[item.Position + 1];
                    }
                    // The old item is deselected explicitly before the new one is selected.
                    item.IsSelected = false;
                    if (nextItem.Children.Count > 0 && nextItem.IsExpanded)
                    {
                        SelectFirstLeafNode(nextItem.Children);
                    } else
                    {
                        SelectTreeItem(nextItem);
                    }                    
                }
                else
                {
                    // Climbs ancestors until one has a later sibling; the loop ends at a container
                    // with no parent, leaving the selection unchanged.
                    int parPos = parent.Position;
                    ITreeViewItemModelContainer par = parent.Parent;
                    while (par != null)
                    {
                        if (parPos < par.Children.Count - 1)
                        {
                            item.IsSelected = false;
                            TreeViewItemModel nextItem = par.Children[parent.Position + 1];
                            if (nextItem.Children.Count > 0 && nextItem.IsExpanded)
                            {
                                SelectFirstLeafNode(nextItem.Children);
                            }
                            else
                            {
                                SelectTreeItem(nextItem);
                            }
                            return;
                        }
                        parent = par;
                        parPos = parent.Position;
                        par = par.Parent;
                    }
                }
            }
        }

        /// <summary>
        /// Moves the selection to the previous sibling, or to the deepest visible last item inside
        /// it when it is an expanded branch. From a first child it climbs to the nearest ancestor
        /// with an earlier sibling and moves there, so the parent itself is passed over.
        /// </summary>
        public void SelectPreviousExpression()
        {
            MultiTreeViewModel treeModel = (MultiTreeViewModel)treeView.DataContext;
            IEnumerable<TreeViewItemModel> selected = treeModel.SelectedItems;
            if (treeModel.SelectedItems.Count == 0)
            {
                SelectFirstLeafNode(treeModel.Children);
                return;
            }

            TreeViewItemModel item = treeModel.SelectedItems.ElementAt(0);
            ITreeViewItemModelContainer parent = item.Parent;
            if (parent != null)
            {
                if (item.Position > 0)
                {
                    TreeViewItemModel prevItem = parent.Children[item.Position - 1];
                    item.IsSelected = false;
                    if (prevItem.Children.Count > 0 && prevItem.IsExpanded)
                    {
                        SelectLastLeafNode(prevItem.Children);
                    }
                    else
                    {
                        SelectTreeItem(prevItem);
                    }
                    
                }
                else
                {
                    int parPos = parent.Position;
                    ITreeViewItemModelContainer par = parent.Parent;
                    while (par != null)
                    {
                        if (parPos > 0)
                        {
                            item.IsSelected = false;
                            TreeViewItemModel prevItem = par.Children[parent.Position - 1];
                            if (prevItem.Children.Count > 0 && prevItem.IsExpanded)
                            {
                                SelectLastLeafNode(prevItem.Children);
                            }
                            else
                            {
                                SelectTreeItem(prevItem);
                            }
                            return;
                        }
                        parent = par;
                        parPos = parent.Position;
                        par = par.Parent;
                    }
                }
            }
        }

        /// <summary>
        /// Expands the selected node; with nothing selected it selects the first leaf instead.
        /// </summary>
        public void ExpandExpressionNode()
        {
            MultiTreeViewModel treeModel = (MultiTreeViewModel)treeView.DataContext;
            IEnumerable<TreeViewItemModel> selected = treeModel.SelectedItems;
            if (treeModel.SelectedItems.Count == 0)
            {
                SelectFirstLeafNode(treeModel.Children);
            }
            else
            {
                TreeViewItemModel current = treeModel.SelectedItems.ElementAt(0);
                current.IsExpanded = true;
            }
        }

        /// <summary>
        /// Collapses the selected node when it is an expanded branch, otherwise moves the selection
        /// to its parent when that parent is a tree item. With nothing selected the first leaf is
        /// selected.
        /// </summary>
        public void CollapseExpressionNode()
        {
            MultiTreeViewModel treeModel = (MultiTreeViewModel)treeView.DataContext;
            IEnumerable<TreeViewItemModel> selected = treeModel.SelectedItems;
            if (treeModel.SelectedItems.Count == 0)
            {
                SelectFirstLeafNode(treeModel.Children);
            }
            else
            {
                TreeViewItemModel current = treeModel.SelectedItems.ElementAt(0);
                if (current.IsExpanded && current.Children.Count > 0)
                {
                    current.IsExpanded = false;
                }
                else
                {
                    if (current.Parent != null && current.Parent is TreeViewItemModel)
                    {
                        current.IsSelected = false;
                        SelectTreeItem((TreeViewItemModel)current.Parent);
                    }
                }
            }
        }

        /// <summary>
        /// The handler is added to the current tree view, so it applies only to the view built by
        /// the latest population and must be added again after a redraw.
        /// </summary>
        public void InitContextMenuAction(string text, string icon)
        {
            treeView.ContextMenuOpening += (s, e) =>
            {
                // Finds the tree item under the click by walking up the visual tree from the
                // original source.
                MultiTreeViewItem viewItem = ControlsUtil.VisualUpwardSearch<MultiTreeViewItem>(e.OriginalSource as DependencyObject) as MultiTreeViewItem;
                if (viewItem != null)
                {
                    TreeViewItemModel viewItemModel = (TreeViewItemModel)viewItem.Header;
                    string tag = viewItemModel.Tag;
                    if (expressionActions.ContainsKey(tag))
                    {
                        // A copy is changed so the registered action keeps its own text and icon.
                        NAction action = expressionActions[tag].GetCopy();
                        action.Text = text;
                        action.Icon = new NIcon();
                        action.Icon.Name = icon;
                        NMenu menu = new NMenu();
                        menu.Items.Add(action);
                        bool hasItems = WidgetUtil.GetContextMenu(widgetFactory.GetMainWindow(), viewItem.ContextMenu, menu, widgetFactory.viewTag);
                        viewItem.ContextMenu.Visibility = System.Windows.Visibility.Visible;
                        // The menu opens only when GetContextMenu returns true.
                        viewItem.ContextMenu.IsOpen = hasItems;
                    }
                }
            };
        }
    }
}
