/*
 * Per-document record of name, active and current flags and an associated SynchronizationContext;
 * ISessionState lists these.
 */
using System.Threading;

namespace Rennetor.LiveLink.AutoCAD.Interfaces
{
    public interface IDocumentState
    {        
        SynchronizationContext Context { get; set; }        
        string DocumentName { get; set; }        
        bool IsActive { get; set; }        
        bool IsCurrent { get; set; }        
    }
}
