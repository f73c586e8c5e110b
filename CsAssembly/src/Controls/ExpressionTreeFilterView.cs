/*
 * Stacks a filter text box above an ExpressionTree in a DockPanel and forwards setup calls to the
 * tree. Each text change re-filters the tree with the current text. The tree's entries come from
 * an NMenu. InitExpressionFilterView empties the filter box and repopulates the tree. It is called
 * directly, or through RefreshMenu, whose command answer reaches this view's ResponseAction.
 * RefreshMenu does nothing unless both the window and the menu command are non-null; the
 * parameterless constructor leaves both null.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using IxteTia.Bridge;
using Rennetor.Communication;
using Rennetor.NData;

namespace IxteTia.Controls
{
    /// <summary>
    /// A filter box over an expression tree: typing filters the tree; the tree's entries are the
    /// server's menu, asked for again by RefreshMenu when the view belongs to a button.
    /// </summary>
    public class ExpressionTreeFilterView : UserControl, IRunAndWaitResponder
    {
        private readonly TextBox filterBox = new TextBox();
        private readonly ExpressionTree expressionTree;
        private readonly MainWindow mainWindow;
        private readonly GetContextMenuCommand menuCommand;

        public ExpressionTreeFilterView()
        {
            expressionTree = new ExpressionTree();
            DockPanel panel = new DockPanel();
            DockPanel.SetDock(filterBox, Dock.Top);
            panel.Children.Add(filterBox);
            panel.Children.Add(expressionTree);
            Content = panel;
            // The filter runs on every keystroke, and FilterMatchesAnySubstring is read at each
            // change, so changing that flag takes effect with the next edit.
            filterBox.TextChanged += (s, e) => expressionTree.FilterExpressionTree(filterBox.Text, false, FilterMatchesAnySubstring);
        }

        public ExpressionTreeFilterView(NWidgetToWpf widgetFactory, MainWindow mainWindow, GetContextMenuCommand menuCommand) : this()
        {
            this.mainWindow = mainWindow;
            this.menuCommand = menuCommand;
            SetWidgetFactory(widgetFactory);
        }

        public bool FilterMatchesAnySubstring { get; set; }

        public void SetWidgetFactory(NWidgetToWpf widgetFactory) => expressionTree.SetWidgetFactory(widgetFactory);

        public void SetPopup(Popup popup) => expressionTree.SetPopup(popup);

        public void InitExpressionFilterView(NMenu menu)
        {
            // When the box held text, emptying it raises TextChanged, so the old tree is first
            // filtered with empty text and then repopulated.
            filterBox.Text = "";
            expressionTree.PopulateExpressionTree(menu);
        }

        public void SetEditFocus() => filterBox.Focus();

        public void InitContextMenuAction(string text, string icon) => expressionTree.InitContextMenuAction(text, icon);

        /// <summary>
        /// Asks the server for the menu again; the answer fills the tree.
        /// </summary>
        public void RefreshMenu()
        {
            if (mainWindow != null && menuCommand != null)
            {
                mainWindow.CommandManager.RunAndWait(menuCommand, this);
            }
        }

        public void ResponseAction(CommandAnswer answer)
        {
            if (answer.Menu != null)
            {
                // The tree update is posted to the control's dispatcher, so it runs on the
                // control's thread whichever thread calls ResponseAction; an answer without a menu
                // leaves the tree unchanged.
                Dispatcher.BeginInvoke(new System.Action(() => InitExpressionFilterView(answer.Menu)));
            }
        }
    }
}
