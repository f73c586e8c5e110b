/*
 * Mutable AutoCAD session snapshot: its SynchronizationContext, the current document name, and
 * flags for quitting, the bridge, activity, quiescence and zero documents.
 */
using System.Collections.Generic;
using System.Threading;

namespace Rennetor.LiveLink.AutoCAD.Interfaces
{
    /// <summary>
    /// Keeping track of information of the current AutoCad state.
    /// </summary>
    public interface ISessionState
    {
        SynchronizationContext AutocadSynchronizationContext { get; set; }
        bool BeginQuit { get; set; }
        string CurrentDocumentName { get; set; }
        /// <summary>
        /// Getter only, so callers change the list's contents rather than replacing the list
        /// itself.
        /// </summary>
        List<IDocumentState> Documents { get; }        
        bool IsRennetorBridgeOpen { get; set; }
        bool IsDocumentActive { get; set; }
        bool IsDocumentCurrent { get; set; }
        bool IsQuiescent { get; set; }
        bool IsZeroDocumentState { get; set; }        
    }
}
