/*
 * Pairs a drag-and-drop detail with its feedback, both as settable properties.
 */
namespace IxteTia.Controls.DragDrop
{
    public struct DragDropEffect
    {
        public DragDropDetail Detail { get; set; }
        public DragDropFeedBack FeedBack { get; set; }
    }
}
