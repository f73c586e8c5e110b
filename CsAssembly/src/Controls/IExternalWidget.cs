/*
 * Lets a widget take key-down previews, key releases and inserted text.
 */
namespace IxteTia.Controls
{
    using System.Windows.Input;
    using Xceed.Wpf.AvalonDock.Layout;

    public interface IExternalWidget
    {
        void PreviewKeyDown(KeyEventArgs e);

        void KeyUp(KeyEventArgs e);

        void InsertText(string text);
    }
}
