// Stand-in for AutoCAD's application and document manager (AcCoreMgd): the open drawings, the
// active one, system variables and the events the add-in follows.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

namespace Autodesk.AutoCAD.ApplicationServices
{
    public delegate void DocumentCollectionEventHandler(object sender, DocumentCollectionEventArgs e);

    public delegate void SystemVariableChangedEventHandler(object sender, SystemVariableChangedEventArgs e);

    public delegate void ExecuteInApplicationContextCallback(object userData);

    public sealed class DocumentCollectionEventArgs : EventArgs
    {
        internal DocumentCollectionEventArgs(Document document) { Document = document; }

        public Document Document { get; private set; }
    }

    public sealed class SystemVariableChangedEventArgs : EventArgs
    {
        internal SystemVariableChangedEventArgs(string name, bool changed)
        {
            Name = name;
            Changed = changed;
        }

        public string Name { get; private set; }

        public bool Changed { get; private set; }
    }

    public sealed class DocumentLock : IDisposable
    {
        /// <summary>
        /// Disposing does nothing in this stub and LockDocument takes no lock, unlike AutoCAD,
        /// where the document stays locked until the lock is disposed.
        /// </summary>
        public void Dispose() { }
    }

    public sealed class Document
    {
        private readonly string _DefaultName;

        internal Document(Database database, string defaultName, bool isReadOnly)
        {
            Database = database;
            _DefaultName = defaultName;
            IsReadOnly = isReadOnly;
            Editor = new Editor(this);
        }

        public Database Database { get; private set; }

        public Editor Editor { get; private set; }

        public bool IsReadOnly { get; private set; }

        /// <summary>The drawing's file once saved or opened, else its default name.</summary>
        public string Name { get { return string.IsNullOrEmpty(Database.Filename) ? _DefaultName : Database.Filename; } }

        public DocumentLock LockDocument() { return new DocumentLock(); }

        /// <summary>Queues command input; the host runs it when it is idle.</summary>
        public void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand)
        {
            // The command is only stored in PendingCommands and the three flags are ignored,
            // unlike AutoCAD, which executes the queued text.
            lock (PendingCommands)
                PendingCommands.Add(command);
        }

        public List<string> PendingCommands { get; } = new List<string>();

        public void CloseAndDiscard() { Core.Application.DocumentManager.Close(this); }
    }

    public sealed class DocumentCollection : IEnumerable
    {
        private readonly List<Document> _Documents = new List<Document>();
        private readonly Queue<Action> _ApplicationContext = new Queue<Action>();
        private Document _Active;
        private int _Created;

        public event DocumentCollectionEventHandler DocumentBecameCurrent;

        public event DocumentCollectionEventHandler DocumentToBeDestroyed;

        public event DocumentCollectionEventHandler DocumentToBeDeactivated;

        public int Count { get { return _Documents.Count; } }

        public Document MdiActiveDocument
        {
            get { return _Active; }
            set
            {
                if (value == _Active)
                    return;
                if (_Active != null)
                    DocumentToBeDeactivated?.Invoke(this, new DocumentCollectionEventArgs(_Active));
                _Active = value;
                if (value != null)
                    DocumentBecameCurrent?.Invoke(this, new DocumentCollectionEventArgs(value));
            }
        }

        public IEnumerator GetEnumerator() { return _Documents.ToList().GetEnumerator(); }

        /// <summary>A new drawing, which becomes the active one.</summary>
        public Document Add(string templateFileName)
        {
            // The template file name is ignored and the new drawing starts empty, unlike AutoCAD,
            // which builds it from the template.
            return Activate(new Document(new Database(true, false), "Drawing" + ++_Created + ".dwg", false));
        }

        public Document Open(string fileName, bool forReadOnly)
        {
            return Activate(new Document(Database.ReadFrom(fileName), fileName, forReadOnly));
        }

        /// <summary>Runs the callback once the event being handled is over.</summary>
        public void ExecuteInApplicationContext(ExecuteInApplicationContextCallback callback, object data)
        {
            _ApplicationContext.Enqueue(() => callback(data));
        }

        private Document Activate(Document document)
        {
            _Documents.Add(document);
            MdiActiveDocument = document;
            return document;
        }

        internal void Close(Document document)
        {
            DocumentToBeDestroyed?.Invoke(this, new DocumentCollectionEventArgs(document));
            _Documents.Remove(document);
            if (_Active == document)
            {
                _Active = null;
                MdiActiveDocument = _Documents.LastOrDefault();
            }
            // Callbacks queued by ExecuteInApplicationContext run only here, when a document
            // closes, while AutoCAD runs them in the application context without waiting for a
            // close.
            while (_ApplicationContext.Count > 0)
                _ApplicationContext.Dequeue()();
        }
    }
}

namespace Autodesk.AutoCAD.ApplicationServices.Core
{
    public static class Application
    {
        private static readonly Dictionary<string, object> SystemVariables = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

        static Application() { DocumentManager = new DocumentCollection(); }

        public static DocumentCollection DocumentManager { get; private set; }

        /// <summary>The host's release; set by the host program.</summary>
        public static Version Version { get; set; }

        public static event EventHandler BeginQuit;

        /// <summary>Raised on the host's thread when it has nothing to do: after each command.</summary>
        public static event EventHandler Idle;

        internal static void RaiseIdle() { Idle?.Invoke(null, EventArgs.Empty); }

        public static event SystemVariableChangedEventHandler SystemVariableChanged;

        public static object GetSystemVariable(string name)
        {
            object value;
            // The stub starts with no system variables, so any name not first set through
            // SetSystemVariable throws, unlike AutoCAD, where its built-in variables can be read
            // at once.
            if (!SystemVariables.TryGetValue(name, out value))
                throw new Runtime.Exception(Runtime.ErrorStatus.InvalidInput);
            return value;
        }

        public static void SetSystemVariable(string name, object value)
        {
            SystemVariables[name] = value;
            SystemVariableChanged?.Invoke(null, new SystemVariableChangedEventArgs(name, true));
        }

        public static bool? ShowModalWindow(System.Windows.Window formToShow) { return formToShow.ShowDialog(); }

        /// <summary>The partial menus loaded in this session, as last read from the main customization file.</summary>
        public static IList<string> LoadedPartialMenus { get; private set; } = new List<string>();

        /// <summary>The main customization file (MENUNAME + ".cuix") lists one partial menu file a line.</summary>
        private static string MainMenuFile { get { return GetSystemVariable("MENUNAME") + ".cuix"; } }

        /// <summary>Removes the partial menus with this file name from the main customization file.</summary>
        public static void UnloadPartialMenu(string fileName)
        {
            string name = Path.GetFileName(fileName.Replace('\\', '/'));
            if (File.Exists(MainMenuFile))
                File.WriteAllLines(MainMenuFile, File.ReadAllLines(MainMenuFile).Where(x => !string.Equals(Path.GetFileName(x.Replace('\\', '/')), name, StringComparison.OrdinalIgnoreCase)));
            ReloadAllMenus();
        }

        public static void ReloadAllMenus()
        {
            LoadedPartialMenus = File.Exists(MainMenuFile) ? File.ReadAllLines(MainMenuFile).Where(x => x.Length > 0).ToList() : new List<string>();
        }

        /// <summary>Ends the session: BeginQuit, then every drawing is closed.</summary>
        public static void Quit()
        {
            BeginQuit?.Invoke(null, EventArgs.Empty);
            foreach (Document document in DocumentManager)
                DocumentManager.Close(document);
        }
    }
}
