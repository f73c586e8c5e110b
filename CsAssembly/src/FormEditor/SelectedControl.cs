using System.Windows;
using System.Windows.Controls;

namespace IxteTia.FormEditor
{
    /// <summary>
    /// A widget selected in the sketch-mode form editor, with the canvas position and size it had
    /// when the current move or resize began.
    /// </summary>
    public class SelectedControl
    {
        public FrameworkElement Control { get; private set; }
        public FormEditorWidget EditorWidget { get; private set; }
        public double StartLeft { get; private set; }
        public double StartTop { get; private set; }
        public double StartWidth { get; private set; }
        public double StartHeight { get; private set; }

        public SelectedControl(FormEditorWidget editorWidget)
        {
            EditorWidget = editorWidget;
            Control = editorWidget.Widget;
            StorePosition();
        }

        /// <summary>
        /// Takes the current position and size as the start of the next drag.
        /// </summary>
        public void StorePosition()
        {
            StartLeft = Canvas.GetLeft(Control);
            StartTop = Canvas.GetTop(Control);
            StartWidth = Control.ActualWidth;
            StartHeight = Control.ActualHeight;
        }
    }
}
