using System;
using System.Threading;
using System.ComponentModel.Composition;

namespace Rennetor.LiveLink.AutoCAD.Interfaces
{
    /// <summary>
    /// Interface defining the main commands that can be issued from the Rennetor Multiphysics
    /// environment.
    /// </summary>
    [InheritedExport(typeof(IStateManager))]
    public interface IStateManager
    {
        /// <summary>
        /// Enable events that can be raised to the Rennetor Multiphysics environment.
        /// </summary>
        event EventHandler ExternalModelProgramClose;
        event EventHandler DocumentCurrent;
        /// <summary>
        /// DocumentName in the event arguments tells handlers which document is being destroyed.
        /// </summary>
        event EventHandler<DestroyingDocumentEventArgs> DestroyingDocument;

        bool IsAutocadAvailable();        
        bool IsActiveDocumentReadOnly();

        bool ExecutingCommands { get; set; }
        /// <summary>
        /// Read-only; implementations derive readiness from session state.
        /// </summary>
        bool IsReadyForExecution { get; }
        /// <summary>
        /// Set by the test automation commands that allow or stop the zero-documents state.
        /// </summary>
        bool StopZeroDocuments { get; set; }
        SynchronizationContext SyncContext { get; }
        string ActiveDocumentName { get; }
        /// <summary>
        /// uint, so the count can never be negative.
        /// </summary>
        uint DocumentCount { get; }
    }
}
