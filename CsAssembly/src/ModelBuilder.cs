/*
 * Keeps a multi-select tree view in step with data pushed from the host and sends the user's tree
 * actions back as commands. ApplyChanges rebuilds from a full tree when one is sent, then applies
 * each delta and finally restores the selection, with Mute raised for the whole run. Expand and
 * selection changes go out through CommandManager.Run. Opening a context menu bumps a shared
 * counter and sends a request through RunAndWait. ResponseAction then drops any stale answer and
 * builds and opens the menu on the dispatcher thread.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using Rennetor.Communication;
using Rennetor.NData;
using Rennetor.Command;
using IxteTia.Controls;
using IxteTia.Controls.DragDrop;
using IxteTia.Bridge;

namespace IxteTia
{
    public class ModelBuilder : AbstractMultiTreeViewModel, IRunAndWaitResponder
    {
        /// <summary>
        /// Set only when a full tree arrives, so delta-only updates keep the previous tag.
        /// </summary>
        public string ModelTag { get; private set; }

        /// <summary>
        /// The item whose menu request is pending. It is cleared once the menu opens, so a repeated
        /// answer with the same counter does nothing.
        /// </summary>
        private volatile MultiTreeViewItem contextMenuTreeViewItem;
        /// <summary>
        /// Sent with each menu request and echoed back as answer.Menu.ContextMenuCounter, so that
        /// answers to older requests can be recognised.
        /// </summary>
        private int contextMenuCounter = 0;

        public ModelBuilder(MainWindow mainWindow, MultiTreeView treeView)
            : base(mainWindow, treeView)
        {
            treeView.DragDropHandler = new DragDropHandler(mainWindow);
        }

        public void ApplyChanges(NMainWindow data)
        {
            // Mute is set for the whole apply and is always reset in finally, even if Rebuild or
            // ApplyChanges throws.
            Mute = true;
            try
            {
                // The order is rebuild, then deltas, then selection, so deltas act on the rebuilt
                // tree and the selection refers to nodes that exist after both.
                if (data.Tree != null)
                {
                    ModelTag = data.ModelTag;
                    Rebuild(data.Tree.Children);
                }
                foreach (NTreeDelta delta in data.TreeDelta)
                {
                    ApplyChanges(delta);
                }
                if (data.TreeContext != null)
                {
                    SetSelection(data.TreeContext.Selection, true);
                    ShowFirstInSelection();
                }
            }
            finally
            {
                Mute = false;
            }
        }

        protected override void HandleExpandChange(TreeViewItemModel item)
        {
            if (!item.IsExpanded)
            {
                // Triggering focus lost causes the node in-line editors to update if J-ui
                mainWindow.TriggerFocusLost();
            }

            mainWindow.CommandManager.Run(new SetExpandedCommand(mainWindow, item.Tag, item.IsExpanded));
        }

        protected override void HandleSelectionChange(string[] newSelection)
        {
            mainWindow.CommandManager.Run(new SetContextCommand(mainWindow, newSelection));
        }

        public override bool OnContextMenuOpen(MultiTreeViewItem treeViewItem)
        {
            // The counter and the item change together under the lock that ResponseAction takes,
            // so it never sees a new counter paired with an old item.
            lock (this)
            {
                contextMenuCounter++;
                contextMenuTreeViewItem = treeViewItem;
            }

            var contextMenuCommand = new GetContextMenuCommand(mainWindow, GetSelectionObjects(), contextMenuCounter);
            // The answer comes back through ResponseAction, because this object is passed as the
            // responder.
            mainWindow.CommandManager.RunAndWait(contextMenuCommand, this);

            return true;
        }

        public void ResponseAction(CommandAnswer answer)
        {
            if (answer.Menu != null)
            {
                lock (this)
                {
                    // Suppose there are two quick opens, so the counter is 2: an answer carrying 1
                    // is dropped here, and one carrying 2 goes on.
                    if (answer.Menu.ContextMenuCounter < contextMenuCounter)
                    {
                        return;
                    }
                }

                // The check is repeated inside the queued action, because another menu may have
                // been opened between queueing and running.
                Action action = () =>
                    {
                        lock (this)
                        {
                            if (answer.Menu.ContextMenuCounter < contextMenuCounter)
                            {
                                return;
                            }

                            if (contextMenuTreeViewItem != null)
                            {
                                bool contextMenuResult = WidgetUtil.GetContextMenu(
                                    mainWindow, contextMenuTreeViewItem.ContextMenu, answer.Menu, null, true);
                                contextMenuTreeViewItem.ContextMenu.Visibility = Visibility.Visible;
                                // The menu opens only if GetContextMenu reports success; otherwise
                                // it stays closed, though it is marked visible.
                                contextMenuTreeViewItem.ContextMenu.IsOpen = contextMenuResult;
                                contextMenuTreeViewItem = null;
                            }
                        }
                    };
                // Queued at ApplicationIdle; this thread blocks up to 10000 ms for it, and if it
                // has not run by then the method returns while the action stays queued.
                mainWindow.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.ApplicationIdle, action).Wait(TimeSpan.FromMilliseconds(10000));
            }
        }
    }
}
