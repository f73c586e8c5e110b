using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.ComponentModel.Composition;

namespace Rennetor.LiveLink.AutoCAD.Interfaces
{
    /// <summary>
    /// This interface contains operations that runs in the Cad program. Intended to be used
    /// with export/import symmetry with a similar interface intending to
    /// run under a WPF context.
    /// </summary>
    [InheritedExport(typeof(IDwgOperations))]
    public interface IDwgOperations
    {
        /// <summary>
        /// GetParameters and SetParameters run in the CAD program; InheritedExport pairs this with
        /// a WPF-side counterpart for export and import symmetry.
        /// </summary>
        IEnumerable<IParameterEntity> GetParameters();
        void SetParameters(IEnumerable<IParameterEntity> parameters);
        bool IsSelectionSaved(IParameterEntity entity);
        void AddSelection(IParameterEntity entity);
        void RemoveSelection(IParameterEntity entity);
        string GetAngularUnit();
        string GetLinearUnit();

        /// <summary>
        /// PropertyChanged lets WPF bindings track LastError, LastWarnings and ExecutingCommands.
        /// </summary>
        event PropertyChangedEventHandler PropertyChanged;

        bool IsActiveDocumentReadOnly { get; }
        string LastError { get; }
        string LastErrorDetails { get; }
        string LastWarnings { get; }
        bool ExecutingCommands { get; }

        IEnumerable<string> GetGeometry(string fileName);
        void ShowModalWindow(Window window);
        bool IsDarkTheme();
        void SendMessage(string message);
        string GetFileName();
        string GetDocumentName();
        /// <summary>
        /// isInTestMode lets automated tests change how a document is matched or activated.
        /// </summary>
        bool IsDocumentOpen(string fileName, bool isInTestMode);
        bool ActivateSpecifiedDocument(string fileName, bool isInTestMode);
    }
}
