/*
 * Describes one view hosted in the main window: its container tag, icon, title and description,
 * its main grid and how it connects to a grid, visibility, focus, close blocking, hiding, editor
 * position and the inherited canvas cache getter.
 */
using System.Windows.Controls;

namespace MineLia
{
    public interface IDesktopView : ICanvasCacheContainer
    {

        bool IsDefaultWidgetBlockingType { get; set; }
        string GetViewContainerTag();
        void SetIcon(string image);
        void SetTitle(string title);
        void SetDescription(string description);
        Grid GetMainGrid();
        bool ViewExists();
        bool IsViewHidden();
        bool IsViewVisible();
        void Connect(Grid grid);
        void SetFocus(bool forceFocusToTopGrid);
        void SetFocus();
        void SetBlockingClose(bool blockingClose);
        void SetDisableCloseSpecialState(string disableCloseSpecialState);
        bool BlockingClosing();
        bool GetCanHide();
        void SetEditorPosition(int editorPosition);
    }
}
