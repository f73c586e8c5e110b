/*
 * Fills the context menu of the element of type T found upward from the clicked source, not of the
 * whole control; a null result means the base handler shows nothing.
 */
namespace IxteTia.Controls
{
    using System.Windows;
    using MineLia.Util;

    public class ContextMenuHandlerWithSearch<T> : ContextMenuHandler
    {
        public ContextMenuHandlerWithSearch(MainWindow mainWindow, FrameworkElement control)
            : base(mainWindow, control)
        {
        }

        protected override FrameworkElement GetElement(object source)
        {
            return ControlsUtil.VisualUpwardSearch<T>(source as DependencyObject) as FrameworkElement;
        }
    }
}
