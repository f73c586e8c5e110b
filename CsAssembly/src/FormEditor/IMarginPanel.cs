/*
 * Gives a panel's horizontal and vertical margins as integers, with methods that change each by a
 * length, and maps a mouse event to a point.
 */
namespace IxteTia.FormEditor
{
    using System.Windows.Input;
    using System.Windows;

    public interface IMarginPanel
    {
        int HorizontalMargin
        {
            get;
        }

        int VerticalMargin
        {
            get;
        }

        void ChangeHorizontalMargin(int length);

        void ChangeVerticalMargin(int length);
        
        Point GetMousePosition(MouseEventArgs e);
    }
}
