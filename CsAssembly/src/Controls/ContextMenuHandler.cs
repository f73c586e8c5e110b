/*
 * Decides whether a right-click on a widget gets a context menu built by the server, and shows it.
 * WidgetContextMenuOpening lets some clicks keep their default behavior: clicks inside a table's
 * text box, on a tree or table selection highlight, or on a scrollbar. Every other click is marked
 * handled, and the menu is fetched synchronously through the command manager using the WidgetPath
 * stored in the control's Tag. If a table's popup is open while the menu shows, StaysOpen is set
 * so the popup survives, and WidgetContextMenuVisibleChanged clears it once the control's menu is
 * hidden. GetElement chooses which element's ContextMenu is filled, and subclasses override it.
 */
namespace IxteTia.Controls
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Shapes;
    using Bridge;
    using Rennetor.Command;
    using Rennetor.NData;
    using MineLia.Util;
    using Microsoft.Windows.Themes;

    public class ContextMenuHandler
    {
        private readonly MainWindow mainWindow;

        private readonly FrameworkElement control;

        public ContextMenuHandler(MainWindow mainWindow, FrameworkElement control)
        {
            this.mainWindow = mainWindow;
            this.control = control;
        }

        public void WidgetContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            object source = e.OriginalSource;
            FrameworkElement element = this.GetElement(source);

            Table table = this.control as Table;
            if (table != null)
            {
                Run r = source as Run;
                if (r != null)
                {
                    // Text runs are content elements, so the search for an enclosing text box
                    // starts from the run's parent instead.
                    source = r.Parent;
                }

                TextBox textBox = WidgetUtil.GetParentOfType<TextBox>(source as DependencyObject);
                if (textBox != null)
                {
                    // there's a textbox inside
                    return;
                }
            }

            if (table != null || this.control is MultiTreeView)
            {
                System.Windows.Shapes.Rectangle rect = source as System.Windows.Shapes.Rectangle;
                if (rect != null && rect.Parent == null)
                {
                    // multi tree selection indicator (blue highlight)
                    return;
                }

                if (source is ScrollChrome)
                {
                    // scrollbar
                    return;
                }
            }

            // From here on the default menu is suppressed, even when no element is found and so no
            // menu is shown.
            e.Handled = true;

            if (element != null)
            {
                WidgetPath wp = (WidgetPath)this.control.Tag;
                // Only tables can be read-only; any other control always asks for an editable
                // menu.
                bool isEditable = table == null || table.Editable;
                CommandAnswer menuAnswer = this.mainWindow.CommandManager.RunAndWait(new GetContextMenuCommand(this.mainWindow, wp.PathTag, null, wp.ViewTag, isEditable));

                if (menuAnswer.Menu != null)
                {
                    // The returned flag decides whether the menu opens: the menu is made visible
                    // in any case, but IsOpen follows the flag.
                    bool visible = WidgetUtil.GetContextMenu(this.mainWindow, element.ContextMenu, menuAnswer.Menu, wp.ViewTag);
                    if (visible && this.control is Table && ((Table)this.control).PopupWindow.IsOpen)
                    {
                        ((Table)this.control).PopupWindow.StaysOpen = true;
                    }

                    element.ContextMenu.Visibility = Visibility.Visible;
                    element.ContextMenu.IsOpen = visible;
                }
            }
        }

        public void WidgetContextMenuVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (this.control is Table && !this.control.ContextMenu.IsVisible)
            {
                ((Table)this.control).PopupWindow.StaysOpen = false;
            }
        }

        protected virtual FrameworkElement GetElement(object source)
        {
            return this.control;
        }
    }
}
