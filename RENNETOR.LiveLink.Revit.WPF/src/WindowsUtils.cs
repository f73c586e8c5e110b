using System.Windows;

namespace RENNETOR.LiveLink.Revit.WPF
{
    public static class WindowsUtils
    {
        /// <summary>
        /// A dialog window of the add-in with the given title, sized to its content.
        /// </summary>
        public static Window CreateRennetorGuiWindow(string title)
        {
            return new Window
            {
                Title = title,
                SizeToContent = SizeToContent.WidthAndHeight,
                ShowInTaskbar = false,
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };
        }
    }
}
