/*
 * Declares the drop-target side of drag and drop. A target names the drag source type it accepts,
 * exposes its data and tag, answers drag-over and operation changes with an effect, takes the
 * drop, and creates, updates and removes its feedback.
 */
namespace IxteTia.Controls.DragDrop
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    public interface IDroppable
    {
        Type AllowedDragSourceType { get; }

        object DropTargetData { get; }

        string DropTargetTag { get; }

        DragDropEffect DragOver(DragDropStatus status);

        DragDropEffect DragOperationChanged(DragDropStatus status);

        void Drop(DragDropStatus status);

        void CreateFeedback();

        void UpdateFeedback(DragDropFeedBack feedback);

        void RemoveFeedback();
    }

    public enum DragDropFeedBack
    {
        NONE,

        SELECT,

        INSERT_AFTER,

        INSERT_BEFORE
    }

    public enum DragDropDetail
    {
        NONE,

        MOVE,

        COPY,

        LINK,

        TARGET_MOVE
    }


    public enum DragDropMousePosition
    {
        UPPER_HALF,

        LOWER_HALF,

        EXTERIOR
    }
}
