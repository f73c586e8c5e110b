// Stand-in for Xceed AvalonDock's DockingManager and floating window control (AvalonDock is not
// served): a control that holds a layout; floating windows are the windows of its floating roots.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Xceed.Wpf.AvalonDock.Controls;
using Xceed.Wpf.AvalonDock.Layout;

namespace Xceed.Wpf.AvalonDock
{
    public class DockingManager : Control
    {
        private LayoutRoot layout;

        public DockingManager()
        {
            Layout = new LayoutRoot();
        }

        public LayoutRoot Layout
        {
            get { return layout; }
            set { layout = value; layout.Manager = this; }
        }

        public List<LayoutFloatingWindowControl> FloatingWindows { get; } = new List<LayoutFloatingWindowControl>();
    }
}

namespace Xceed.Wpf.AvalonDock.Controls
{
    public class LayoutFloatingWindowControl : Window
    {
        public LayoutFloatingWindowControl(ILayoutElement model)
        {
            Model = model;
        }

        public ILayoutElement Model { get; }
    }
}
