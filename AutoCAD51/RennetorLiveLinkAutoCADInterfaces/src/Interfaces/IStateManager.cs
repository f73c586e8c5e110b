/*
 * Exposes the active document name, the document count, the shared IDataBag and a
 * SynchronizationContext. It raises events when the external program closes, when a document
 * becomes current, and when a document is destroyed, passing that document's name in
 * DestroyingDocumentEventArgs.
 */
using System.Threading;
using System;
using System.ComponentModel.Composition;

namespace Rennetor.LiveLink.AutoCAD.Interfaces
{
    [InheritedExport]
    public interface IStateManager
    {
        string ActiveDocumentName { get; }
        IDataBag DataBag { get; }
        event EventHandler ExternalModelProgramClose;
        event EventHandler DocumentCurrent;
        event EventHandler<DestroyingDocumentEventArgs> DestroyingDocument;
        bool IsReadyForExecution { get; }
        bool StopZeroDocuments { get; set; }
        SynchronizationContext SyncContext { get; }
        uint DocumentCount {get;}
    }
}
