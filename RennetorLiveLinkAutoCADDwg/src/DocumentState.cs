using System.Threading;

using System.Collections.Concurrent;

namespace Rennetor.LiveLink.AutoCAD.Dwg
{
    /// <summary>
    /// State is stored here
    /// </summary>
    public class DocumentState : Rennetor.LiveLink.AutoCAD.Interfaces.IDocumentState 
    {
        public DocumentState()
        {
        }

        // Document name
        public string DocumentName { get; set; }

        // Is document Current
        public bool IsCurrent { get; set; }

        // Is document Active; use this instead of IsQuiscent
        public bool IsActive { get; set; }

        // Document context
        public SynchronizationContext Context { get; set; }
    }
}
