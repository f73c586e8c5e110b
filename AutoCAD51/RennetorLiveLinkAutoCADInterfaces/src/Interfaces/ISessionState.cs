/*
 * Holds session-wide AutoCAD state: the SynchronizationContext, the open documents, the current
 * document name, and flags for quitting, bridge open, active or current document, quiescence and
 * zero-document state.
 */
using System.Threading;
using System.Collections.Generic;

namespace Rennetor.LiveLink.AutoCAD.Interfaces
{
    public interface ISessionState
    {
        SynchronizationContext AutocadSynchronizationContext { get; set; }
        bool BeginQuit { get; set; }
        string CurrentDocumentName { get; set; }
        List<IDocumentState> Documents { get; set; }
        bool IsRennetorBridgeOpen { get; set; }
        bool IsDocumentActive { get; set; }
        bool IsDocumentCurrent { get; set; }
        bool IsQuiescent { get; set; }
        bool IsZeroDocumentState { get; set; }       
    }
}
