using System.Windows;

namespace IxteTia.ControlsImpl
{
    /// <summary>
    /// What a dockable view's pane shows of the view beyond its title: its description, and
    /// whether it stands alone in its pane.
    /// </summary>
    public static class DockablePaneBehavior
    {
        public static readonly DependencyProperty DescriptionProperty = DependencyProperty.RegisterAttached(
            "Description", typeof(string), typeof(DockablePaneBehavior), new PropertyMetadata(null));

        public static readonly DependencyProperty IsStandaloneProperty = DependencyProperty.RegisterAttached(
            "IsStandalone", typeof(bool), typeof(DockablePaneBehavior), new PropertyMetadata(false));

        public static string GetDescription(DependencyObject o) => (string)o.GetValue(DescriptionProperty);
        public static void SetDescription(DependencyObject o, string value) => o.SetValue(DescriptionProperty, value);
        public static bool GetIsStandalone(DependencyObject o) => (bool)o.GetValue(IsStandaloneProperty);
        public static void SetIsStandalone(DependencyObject o, bool value) => o.SetValue(IsStandaloneProperty, value);
    }
}
