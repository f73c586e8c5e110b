using System;
using System.Linq;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;

using AcAp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Rennetor.LiveLink.AutoCAD
{
    /// <summary>
    /// Abstracted away the lower-level details of getting project info from the current active project
    /// </summary>
    public static class Active
    {
        public static DocumentCollection Documents
        {
            // Reads the document manager on every access, so callers always see the current
            // collection rather than one captured at load time.
            get { return Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager; }
        }

        public static Document ActiveDocument
        {
            get
            {
                //  AutoCAD changes the value of MdiActiveDocument based on the current state insure that the state check is save first.
                //  We need to return null if documents collection is null, this could be the case when CAD is closing.
                if (Documents != null)
                {
                    // Fetched again after the null check; MdiActiveDocument may be null when no
                    // drawing is open, and callers must allow for that.
                    DocumentCollection dmc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager;
                    return dmc.MdiActiveDocument;
                }
                else
                    return null;
            }
            set
            {
                DocumentCollection dmc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager;
                // Switching the active document here changes which drawing Editor, Database and
                // the name below refer to.
                dmc.MdiActiveDocument = value;
            }
        }

        public static Editor Editor
        {
            get { return (ActiveDocument == null) ? null : ActiveDocument.Editor; }
        }
        public static Database Database
        {
            get { return (ActiveDocument == null) ? null : ActiveDocument.Database; }
        }
        public static bool IsReadOnlyDocument
        {
            // With no active document this reports read-only, so callers treat "no drawing" the
            // same as "cannot write".
            get { return (ActiveDocument == null) ? true : ActiveDocument.IsReadOnly; }
        }
        public static System.Threading.SynchronizationContext SyncContext { get; set; }    
        public static string ActiveDocumentName
        {
            // Empty string, never null, when no drawing is active.
            get { return (ActiveDocument == null) ? string.Empty : ActiveDocument.Name; }
        }

        /// <summary>
        /// Writes to the current active CAD windows message loop
        /// </summary>
        /// <param name="message"></param>
        public static void WriteMessage(string message)
        {
            // Silently drops the message when there is no active editor, e.g. with zero documents
            // open.
            if (Editor != null)
            {
                Editor.WriteMessage(message);
            }
        }

        /// <summary>
        /// Writes to the command line (for testing)
        /// </summary>
        /// <param name="message"></param>
        /// <param name="parameters"></param>
        public static void WriteMessage(string message, params Object[] parameters)
        {
            // Same rule as above; parameters are passed through to the editor's format-style
            // overload.
            if (Editor != null)
            {
                Editor.WriteMessage(message, parameters);
            }
        }
    }
}
