namespace IxteTia.Controls.DragDrop
{
    using IxteTia.FormEditor;
    using System;
    using System.Windows;
    using System.Windows.Controls;

    internal interface IDraggable
    {
        /// <summary>
        /// Gets the type of the drag source.
        /// </summary>
        Type DragSourceType { get; }

        /// <summary>
        /// Gets the visual source.
        /// </summary>
        UIElement VisualSource { get; }

        /// <summary>
        /// Returns whether a drag may start at dragPoint.
        /// </summary>
        bool DragStart(Point dragPoint);

        /// <summary>
        /// visible tells whether the drag visual should be shown at mousePoint.
        /// </summary>
        void UpdatePosition(bool visible, Point mousePoint);

        void DragFinished();
    }
}
