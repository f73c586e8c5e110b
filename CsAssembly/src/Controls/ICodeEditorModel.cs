/*
 * Builds WPF elements for code areas and method code areas, applies method-editor changes and
 * named commands, and can be disposed.
 */
namespace IxteTia.Controls
{
    using Rennetor.NData;
    using System;
    using System.Windows;

    public interface ICodeEditorModel : IDisposable
    {
        FrameworkElement Create(NCodeArea nCodeArea);

        FrameworkElement Create(NMethodCodeArea nCodeArea);

        void ApplyChanges(NMethodEditor nCodeArea);

        void ApplyCommand(string viewTag, string widgetTag, string commandName);

        void SetIsUndoRedoOperation(bool isUndoRedo);
    }
}
