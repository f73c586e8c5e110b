/*
 * Describes one open AutoCAD drawing: its document, document manager, editor and name, with flags
 * for active, current and read-only, plus a SynchronizationContext that lets work be posted to the
 * context it came from.
 */
using System.Threading;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;

namespace Rennetor.LiveLink.AutoCAD.Interfaces
{
    public interface IDocumentState
    {
        SynchronizationContext Context { get; set; }
        Document Document { get; }
        DocumentCollection DocumentManager { get; }
        string DocumentName { get; set; }
        Editor Editor { get; }
        bool IsActive { get; set; }
        bool IsCurrent { get; set; }
        bool IsReadOnly { get; }
    }
}
