// Stand-in for AutoCAD's editor (AcCoreMgd): the command line, selection and the quiescent-state
// events that the host raises around each command, after which it is idle.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;

namespace Autodesk.AutoCAD.EditorInput
{
    public enum PromptStatus { OK, Error }

    public sealed class SelectionSet
    {
        private readonly ObjectId[] _Ids;

        internal SelectionSet(ObjectId[] ids) { _Ids = ids; }

        public ObjectId[] GetObjectIds() { return (ObjectId[])_Ids.Clone(); }
    }

    public sealed class PromptSelectionResult
    {
        internal PromptSelectionResult(PromptStatus status, SelectionSet value)
        {
            Status = status;
            Value = value;
        }

        public PromptStatus Status { get; private set; }

        public SelectionSet Value { get; private set; }
    }

    public sealed class Editor
    {
        private readonly Document _Document;

        internal Editor(Document document) { _Document = document; }

        public event EventHandler EnteringQuiescentState;

        public event EventHandler LeavingQuiescentState;

        /// <summary>The command line is the console.</summary>
        public void WriteMessage(string message) { Console.Write(message); }

        public void WriteMessage(string message, params object[] parameter) { Console.Write(message, parameter); }

        /// <summary>Selects every entity of the current space; an empty space gives an error status.</summary>
        public PromptSelectionResult SelectAll()
        {
            Database database = _Document.Database;
            ObjectId[] ids;
            using (var transaction = database.TransactionManager.StartTransaction())
                ids = ((BlockTableRecord)transaction.GetObject(database.CurrentSpaceId, OpenMode.ForRead)).Cast<ObjectId>().ToArray();
            return ids.Length == 0
                ? new PromptSelectionResult(PromptStatus.Error, null)
                : new PromptSelectionResult(PromptStatus.OK, new SelectionSet(ids));
        }

        /// <summary>Runs a command as the host does: the editor leaves its quiescent state, runs it, and enters it again; the host is then idle.</summary>
        public void Command(Action command)
        {
            LeavingQuiescentState?.Invoke(this, EventArgs.Empty);
            try
            {
                command();
            }
            finally
            {
                EnteringQuiescentState?.Invoke(this, EventArgs.Empty);
                ApplicationServices.Core.Application.RaiseIdle();
            }
        }
    }
}
