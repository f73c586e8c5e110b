// Stand-in for the Inventor API: the application, its add-ins, events, transactions and helpers.
// Plain in-memory work; the host program (examples/InventorHost) drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace Inventor
{
    public class InvList<T> : IEnumerable
    {
        internal readonly List<T> Items = new List<T>();
        public int Count { get { return Items.Count; } }
        public T this[int index] { get { return Items[index - 1]; } }
        /// <summary>Over a copy, so an item can be deleted while the list is gone through.</summary>
        public IEnumerator GetEnumerator() { return Items.ToList().GetEnumerator(); }
    }

    public interface ApplicationAddInServer
    {
        void Activate(ApplicationAddInSite addInSiteObject, bool firstTime);
        void Deactivate();
        void ExecuteCommand(int commandID);
        object Automation { get; }
    }

    public class ApplicationAddInSite
    {
        internal ApplicationAddInSite(Application application) { Application = application; }
        public Application Application { get; private set; }
    }

    public class Application
    {
        public Application()
        {
            Documents = new Documents(this);
            CommandManager = new CommandManager(this);
            ApplicationAddIns = new ApplicationAddIns(this);
            TransientBRep = new TransientBRep(this);
            // The translators Inventor ships: SAT, Parasolid binary and Parasolid text.
            foreach (string clientId in new[] { "{89162634-02B6-11D5-8E80-0010B541CD80}", "{A8F8F8E5-BBAB-4F74-8B1B-AC011251F8AC}", "{8F9D3571-3CB8-42F7-8AFF-2DB2779C8465}" })
                ApplicationAddIns.AddTranslator(clientId);
        }

        public _Document ActiveDocument { get { return Documents.Active; } }
        public Documents Documents { get; private set; }
        public ApplicationAddIns ApplicationAddIns { get; private set; }
        public ApplicationEvents ApplicationEvents { get; } = new ApplicationEvents();
        public FileUIEvents FileUIEvents { get; } = new FileUIEvents();
        public UserInterfaceManager UserInterfaceManager { get; } = new UserInterfaceManager();
        public CommandManager CommandManager { get; private set; }
        public TransactionManager TransactionManager { get; } = new TransactionManager();
        public TransientObjects TransientObjects { get; } = new TransientObjects();
        public FileManager FileManager { get; } = new FileManager();
        public Environment ActiveEnvironment { get { return UserInterfaceManager.ActiveEnvironment; } }
        public TransientGeometry TransientGeometry { get; } = new TransientGeometry();
        public TransientBRep TransientBRep { get; private set; }
        /// <summary>The active document's view.</summary>
        public View ActiveView { get { return Documents.Active == null ? null : Documents.Active.Views[1]; } }
        public int Left { get; set; }
        public int Top { get; set; }
        public int Width { get; set; } = 1600;
        public int Height { get; set; } = 1000;
        /// <summary>The status bar's progress bar, when one was made.</summary>
        public ProgressBar ProgressBar { get; private set; }

        /// <summary>
        /// The stub ignores displayInStatusBar, allowCancel and hwnd and only keeps the bar it
        /// made; Inventor shows the bar in its status bar or in a window of its own, as
        /// displayInStatusBar asks, and can offer a cancel button.
        /// </summary>
        public ProgressBar CreateProgressBar(bool displayInStatusBar, int numberOfSteps, string title, bool allowCancel = false, int hwnd = 0)
        {
            return ProgressBar = new ProgressBar(numberOfSteps, title);
        }
        public string LanguageCode { get; set; } = "en-US";
        public int MainFrameHWND { get; set; }
        public string StatusBarText { get; set; } = "Ready";
        public bool SilentOperation { get; set; }

        public void CreateFileDialog(out FileDialog dialog) { dialog = new FileDialog(); }

        /// <summary>
        /// Closes every document and deactivates the add-ins, as the host does on exit; an add-in
        /// that fails to deactivate does not stop it.
        /// </summary>
        public void Quit()
        {
            Documents.CloseAll(false);
            foreach (ApplicationAddIn addIn in ApplicationAddIns)
            {
                try
                {
                    addIn.Deactivate();
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.WriteLine(addIn.DisplayName + ": " + ex.Message);
                }
            }
        }
    }

    public class ApplicationAddIns : InvList<ApplicationAddIn>
    {
        private readonly Application _application;
        internal ApplicationAddIns(Application application) { _application = application; }

        /// <summary>Registers an add-in as its .addin manifest would: client id, name, assembly and class.</summary>
        public ApplicationAddIn Add(string clientId, string displayName, string location, string className)
        {
            var addIn = new ApplicationAddIn(_application)
            { ClientId = clientId, DisplayName = displayName, Location = location, ClassName = className, LoadAutomatically = true };
            Items.Add(addIn);
            return addIn;
        }

        public ApplicationAddIn get_ItemById(string clientId) { return Items.First(a => a.ClientId == clientId); }

        internal void AddTranslator(string clientId)
        {
            Items.Add(new TranslatorAddIn(_application) { ClientId = clientId, DisplayName = "Translator " + clientId });
        }
    }

    public class ApplicationAddIn
    {
        internal readonly Application _application;
        internal ApplicationAddIn(Application application) { _application = application; }

        public string ClientId { get; internal set; }
        public string DisplayName { get; internal set; }
        public string Location { get; internal set; }
        public string ClassName { get; internal set; }
        public bool LoadAutomatically { get; set; }
        public bool Activated { get; private set; }
        public ApplicationAddInServer Server { get; private set; }
        public object Automation { get { return Activated && Server != null ? Server.Automation : null; } }

        /// <summary>
        /// Loads the add-in's assembly, creates its server class and activates it; an add-in of
        /// the application itself (a translator) has no assembly.
        /// </summary>
        public void Activate()
        {
            if (Activated)
                return;
            if (Location == null)
            {
                Activated = true;
                return;
            }
            if (Server == null)
                Server = (ApplicationAddInServer)Activator.CreateInstance(Assembly.LoadFrom(Location).GetType(ClassName, true));
            Server.Activate(new ApplicationAddInSite(_application), true);
            Activated = true;
        }

        public void Deactivate()
        {
            if (!Activated)
                return;
            Activated = false;
            if (Server != null)
                Server.Deactivate();
        }
    }

    public delegate void DocumentOpenEventHandler(_Document DocumentObject, string FullDocumentName, EventTimingEnum BeforeOrAfter, NameValueMap Context, out HandlingCodeEnum HandlingCode);
    public delegate void DocumentEventHandler(_Document DocumentObject, EventTimingEnum BeforeOrAfter, NameValueMap Context, out HandlingCodeEnum HandlingCode);
    public delegate void ApplicationEventHandler(EventTimingEnum BeforeOrAfter, NameValueMap Context, out HandlingCodeEnum HandlingCode);
    public delegate void ViewEventHandler(View ViewObject, EventTimingEnum BeforeOrAfter, NameValueMap Context, out HandlingCodeEnum HandlingCode);

    public class ApplicationEvents
    {
        public event DocumentOpenEventHandler OnOpenDocument;
        public event DocumentOpenEventHandler OnCloseDocument;
        public event DocumentEventHandler OnNewDocument;
        public event DocumentEventHandler OnSaveDocument;
        public event DocumentEventHandler OnActivateDocument;
        public event ApplicationEventHandler OnReady;
        public event ViewEventHandler OnActivateView;

        /// <summary>Raised by the host once it has started and loaded its add-ins.</summary>
        public void FireReady()
        {
            HandlingCodeEnum code;
            if (OnReady != null) OnReady(EventTimingEnum.kAfter, new NameValueMap(), out code);
        }

        internal void FireActivateView(View view)
        {
            HandlingCodeEnum code;
            if (OnActivateView != null) OnActivateView(view, EventTimingEnum.kAfter, new NameValueMap(), out code);
        }

        internal void FireOpen(Document doc, EventTimingEnum timing) { Fire(OnOpenDocument, doc, timing, new NameValueMap()); }
        internal bool FireClose(Document doc, EventTimingEnum timing) { return Fire(OnCloseDocument, doc, timing, new NameValueMap()); }
        internal void FireNew(Document doc, EventTimingEnum timing) { Fire(OnNewDocument, doc, timing, new NameValueMap()); }
        internal bool FireSave(Document doc, EventTimingEnum timing, NameValueMap context) { return Fire(OnSaveDocument, doc, timing, context); }
        internal void FireActivate(Document doc) { Fire(OnActivateDocument, doc, EventTimingEnum.kAfter, new NameValueMap()); }

        /// <summary>False when a handler cancels.</summary>
        private static bool Fire(DocumentOpenEventHandler handlers, Document doc, EventTimingEnum timing, NameValueMap context)
        {
            bool go = true;
            if (handlers == null) return go;
            foreach (DocumentOpenEventHandler handler in handlers.GetInvocationList())
            {
                HandlingCodeEnum code;
                handler((_Document)doc, doc.FullFileName, timing, context, out code);
                go &= code != HandlingCodeEnum.kEventCanceled;
            }
            return go;
        }

        private static bool Fire(DocumentEventHandler handlers, Document doc, EventTimingEnum timing, NameValueMap context)
        {
            bool go = true;
            if (handlers == null) return go;
            foreach (DocumentEventHandler handler in handlers.GetInvocationList())
            {
                HandlingCodeEnum code;
                handler((_Document)doc, timing, context, out code);
                go &= code != HandlingCodeEnum.kEventCanceled;
            }
            return go;
        }
    }

    public delegate void FileOpenDialogEventHandler(ref string[] FileTypes, int ParentHWND, out string FileName, NameValueMap Context, out HandlingCodeEnum HandlingCode);
    public delegate void FileOpenFromMRUEventHandler(ref string FullFileName, NameValueMap Context, out HandlingCodeEnum HandlingCode);
    public delegate void FileSaveAsDialogEventHandler(ref string[] FileTypes, bool SaveCopyAs, int ParentHWND, out string FileName, NameValueMap Context, out HandlingCodeEnum HandlingCode);

    public class FileUIEvents
    {
        public event FileOpenDialogEventHandler OnFileOpenDialog;
        public event FileOpenFromMRUEventHandler OnFileOpenFromMRU;
        public event FileSaveAsDialogEventHandler OnFileSaveAsDialog;

        /// <summary>Raised by the host before it shows its Save As dialog.</summary>
        public HandlingCodeEnum FireFileSaveAsDialog(bool saveCopyAs, out string fileName)
        {
            HandlingCodeEnum code = HandlingCodeEnum.kEventNotHandled;
            fileName = "";
            string[] fileTypes = { "Inventor Part File (*.ipt)|*.ipt" };
            if (OnFileSaveAsDialog != null)
                OnFileSaveAsDialog(ref fileTypes, saveCopyAs, 0, out fileName, new NameValueMap(), out code);
            return code;
        }

        /// <summary>Raised by the host when the user opens a file from the recent-files list.</summary>
        public HandlingCodeEnum FireFileOpenFromMRU(string fullFileName)
        {
            HandlingCodeEnum code = HandlingCodeEnum.kEventNotHandled;
            if (OnFileOpenFromMRU != null)
                OnFileOpenFromMRU(ref fullFileName, new NameValueMap(), out code);
            return code;
        }

        /// <summary>Raised by the host before it shows its file-open dialog.</summary>
        public HandlingCodeEnum FireFileOpenDialog(ref string[] fileTypes, out string fileName)
        {
            HandlingCodeEnum code = HandlingCodeEnum.kEventNotHandled;
            fileName = "";
            if (OnFileOpenDialog != null)
                OnFileOpenDialog(ref fileTypes, 0, out fileName, new NameValueMap(), out code);
            return code;
        }
    }

    /// <summary>
    /// The host's file dialog: no window here. It answers with the next of the user's answers the
    /// host queued, else with the file name it was given; an empty answer is a cancel, which
    /// throws when CancelError is set.
    /// </summary>
    public class FileDialog
    {
        public static readonly Queue<string> Answers = new Queue<string>();
        public string Filter { get; set; }
        public int FilterIndex { get; set; }
        public string FileName { get; set; } = "";
        public string DialogTitle { get; set; }
        public string InitialDirectory { get; set; }
        public bool CancelError { get; set; }
        public void ShowOpen() { Answer(); }
        public void ShowSave() { Answer(); }

        private void Answer()
        {
            if (Answers.Count != 0)
                FileName = Answers.Dequeue();
            if (FileName == "" && CancelError)
                throw new OperationCanceledException("The file dialog was cancelled");
        }
    }

    public class TransactionManager
    {
        private readonly Stack<Transaction> _open = new Stack<Transaction>();
        internal Transaction Current { get { return _open.Count == 0 ? null : _open.Peek(); } }

        public Transaction _StartUnidentifiedTransaction() { return StartTransaction(null, ""); }

        public Transaction StartGlobalTransaction(object document, string displayName) { return StartTransaction(document, displayName); }

        /// <summary>
        /// The document argument is ignored here, so every transaction goes on one stack for the
        /// whole application; Inventor ties a transaction to the document it is started on.
        /// </summary>
        public Transaction StartTransaction(object document, string displayName)
        {
            var transaction = new Transaction(this) { DisplayName = displayName };
            _open.Push(transaction);
            return transaction;
        }

        internal void Close(Transaction transaction)
        {
            if (_open.Count != 0 && _open.Peek() == transaction)
                _open.Pop();
        }
    }

    /// <summary>Records the changes made while it is open; Abort undoes them in reverse order.</summary>
    public class Transaction
    {
        private readonly TransactionManager _manager;
        private readonly List<Action> _undo = new List<Action>();
        internal Transaction(TransactionManager manager) { _manager = manager; }
        public string DisplayName { get; set; }
        internal void Record(Action undo) { _undo.Add(undo); }
        public void End() { _manager.Close(this); }
        public void Abort()
        {
            _manager.Close(this);
            for (int i = _undo.Count - 1; i >= 0; i--)
                _undo[i]();
            _undo.Clear();
        }
    }

    public class TransientObjects
    {
        public NameValueMap CreateNameValueMap() { return new NameValueMap(); }
        public ObjectCollection CreateObjectCollection() { return new ObjectCollection(); }
        public Matrix CreateMatrix() { return new Matrix(); }
        public Color CreateColor(byte red, byte green, byte blue) { return new Color { Red = red, Green = green, Blue = blue }; }
        public TranslationContext CreateTranslationContext() { return new TranslationContext(); }
        public DataMedium CreateDataMedium() { return new DataMedium(); }
    }

    /// <summary>Ordered name/value pairs, 1-based as in the host.</summary>
    public class NameValueMap
    {
        private readonly List<KeyValuePair<string, object>> _items = new List<KeyValuePair<string, object>>();
        public int Count { get { return _items.Count; } }
        public NameValueMapValues Value { get { return new NameValueMapValues(this); } }
        public void Add(string name, object value) { Set(name, value); }
        public void set_Value(string name, object value) { Set(name, value); }
        public string get_Name(int index) { return _items[index - 1].Key; }
        public object get_Value(object index)
        {
            if (index is int)
                return _items[(int)index - 1].Value;
            int i = _items.FindIndex(p => p.Key == (string)index);
            if (i < 0) throw new ArgumentException("No value named " + index);
            return _items[i].Value;
        }
        internal void Set(string name, object value)
        {
            int i = _items.FindIndex(p => p.Key == name);
            if (i < 0) _items.Add(new KeyValuePair<string, object>(name, value));
            else _items[i] = new KeyValuePair<string, object>(name, value);
        }
        internal bool Has(string name) { return _items.Any(p => p.Key == name); }
    }

    public class NameValueMapValues
    {
        private readonly NameValueMap _map;
        internal NameValueMapValues(NameValueMap map) { _map = map; }
        public object this[string name] { get { return _map.get_Value(name); } set { _map.Set(name, value); } }
    }

    public class ObjectCollection : InvList<object>
    {
        public void Add(object item) { Items.Add(item); }
    }

    public class FileManager
    {
        /// <summary>The design view that was active when the file was last saved.</summary>
        public string GetLastActiveDesignViewRepresentation(string fullFileName)
        {
            return DocumentStore.ReadActiveDesignView(fullFileName);
        }
    }

    /// <summary>A 4x4 transform, row-major, identity unless a translation is set.</summary>
    public partial class Matrix
    {
        internal double[] Data = { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 };
        public void GetMatrixData(ref double[] data) { data = (double[])Data.Clone(); }
        public void SetTranslation(double x, double y, double z) { Data[3] = x; Data[7] = y; Data[11] = z; }
    }
}
