/*
 * Value type holding the mouse position and detail of a drag-and-drop state.
 */
using System.Windows;

namespace IxteTia.Controls.DragDrop
{
    public struct DragDropStatus
    {
        public DragDropMousePosition MousePosition { get; set; }
        public DragDropDetail Detail { get; set; }
    }
}
