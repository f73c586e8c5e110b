/*
 * Plain mutable state bag that callers set: flags describing the session and its current document,
 * the current document name, a SynchronizationContext, and the list of document states.
 */
using System.Collections.Generic;
using System.Threading;

using Rennetor.LiveLink.AutoCAD.Interfaces;

namespace Rennetor.LiveLink.AutoCAD.Dwg
{
  public class SessionState : ISessionState
  {
    public SynchronizationContext AutocadSynchronizationContext { get; set; }
    public bool BeginQuit { get; set; }
    public bool IsZeroDocumentState { get; set; }

    public bool IsDocumentCurrent { get; set; }

    public bool IsDocumentActive { get; set; }

    public bool IsQuiescent { get; set; }

    public bool IsRennetorBridgeOpen { get; set; }

    public string CurrentDocumentName { get; set; }
    /// <summary>
    /// Created empty in the constructor and never replaced, so callers add and remove document
    /// states on this one list.
    /// </summary>
    public List<IDocumentState> Documents { get; private set; }

    public SessionState()
    {
      this.Documents = new List<IDocumentState>();
    }
  }
}
