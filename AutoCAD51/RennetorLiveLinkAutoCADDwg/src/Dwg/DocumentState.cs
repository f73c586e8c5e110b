/*
 * Holds one document's name, current and active flags and sync context, with the session state
 * keeping a list of these entries.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Rennetor.LiveLink.AutoCAD.Interfaces;
using System.Threading;

namespace Rennetor.LiveLink.AutoCAD.Dwg
{
    public class DocumentState : IDocumentState
    {
        public string DocumentName { get; set; }
        public bool IsCurrent { get; set; }
        public bool IsActive { get; set; }
        /// <summary>
        /// Document, Editor and IsReadOnly read AutoCAD's MDI-active document on each access, not
        /// the document named in DocumentName.
        /// </summary>
        public Document Document { get { return Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument; } }
        public Editor Editor { get { return Document.Editor; } }
        public bool IsReadOnly { get { return Document.IsReadOnly; } }
        public SynchronizationContext Context { get; set; }

        public DocumentCollection DocumentManager { get { return Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager; } } 

    }
}
