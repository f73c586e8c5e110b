// Stand-in for the CAD host's UI API: the UI application with its active document, the ribbon tabs,
// panels and buttons an add-in creates (kept so the host can press them), external commands and
// events, posted commands, dockable panes and task dialogs. The members marked "host side" are the
// host's own loop, which the example program drives.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI.Events;

namespace Autodesk.Revit.UI
{
    public enum Result { Succeeded, Failed, Cancelled }
    public enum ExternalEventRequest { Accepted, Denied, Pending, TimedOut }
    public enum DockPosition { Floating, Left, Right, Top, Bottom, Tabbed }
    public enum PostableCommand { Close, ExitRevit }
    public enum TaskDialogResult { None, Ok, Cancel, Close }

    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }
    public interface IExternalApplication
    {
        Result OnStartup(UIControlledApplication application);
        Result OnShutdown(UIControlledApplication application);
    }
    public interface IExternalCommandAvailability
    {
        bool IsCommandAvailable(UIApplication applicationData, CategorySet selectedCategories);
    }
    public interface IExternalEventHandler
    {
        void Execute(UIApplication app);
        string GetName();
    }
    public interface IDockablePaneProvider
    {
        void SetupDockablePane(DockablePaneProviderData data);
    }

    public class UIDocument
    {
        internal UIDocument(Document document) { Document = document; }
        public Document Document { get; }
        /// <summary>
        /// This always gives the 3D view named "{3D}" of the document, or null when the document
        /// has none. Revit gives the view the user has active, whatever its kind.
        /// </summary>
        public View ActiveGraphicalView => Document.Elements.OfType<View3D>().FirstOrDefault(v => v.Name == "{3D}");
    }

    public class UIApplication
    {
        private readonly List<RevitCommandId> postedCommands = new List<RevitCommandId>();
        private Document activeDocument;

        public UIApplication(Application application) { Application = application; }
        public Application Application { get; }
        public UIDocument ActiveUIDocument => activeDocument != null && Application.Documents.Cast<Document>().Contains(activeDocument) ? new UIDocument(activeDocument) : null;
        /// <summary>Host side: set when an add-in posted the exit command and the host ran it.</summary>
        public bool ExitRequested { get; private set; }

        public event EventHandler<IdlingEventArgs> Idling;
        public event EventHandler<ViewActivatedEventArgs> ViewActivated;
        /// <summary>
        /// Nothing in this stub raises this event. Revit raises it when it is about to show a
        /// dialog or message box.
        /// </summary>
        public event EventHandler<DialogBoxShowingEventArgs> DialogBoxShowing;

        public bool CanPostCommand(RevitCommandId commandId) => !postedCommands.Contains(commandId);
        public void PostCommand(RevitCommandId commandId)
        {
            if (!CanPostCommand(commandId)) throw new Exceptions.InvalidOperationException("The command is already posted.");
            postedCommands.Add(commandId);
        }

        public UIDocument OpenAndActivateDocument(string modelPath)
        {
            var document = Application.OpenDocumentFile(modelPath);
            ActivateDocument(document);
            return new UIDocument(document);
        }

        public DockablePane GetDockablePane(DockablePaneId id) => DockablePane.Get(id);

        /// <summary>Host side: makes the document the active one and raises ViewActivated from the old view to its 3D view.</summary>
        public void ActivateDocument(Document document)
        {
            var previous = ActiveUIDocument?.ActiveGraphicalView;
            activeDocument = document;
            ViewActivated?.Invoke(this, new ViewActivatedEventArgs(previous, new UIDocument(document).ActiveGraphicalView));
        }

        /// <summary>
        /// Host side, one pass of the idle loop: runs the raised external events, then the posted
        /// commands (closing the active document, or asking to exit), then raises Idling.
        /// </summary>
        public void Pump()
        {
            ExternalEvent.RunRaised(this);
            foreach (var command in postedCommands.ToList())
            {
                postedCommands.Remove(command);
                if (command.Command == PostableCommand.Close) ActiveUIDocument?.Document.Close(false);
                else ExitRequested = true;
            }
            Idling?.Invoke(this, new IdlingEventArgs());
        }

    }

    public class AddInId
    {
        private readonly string name;
        public AddInId(Guid guid, string name) { GUID = guid; this.name = name; }
        public Guid GUID { get; }
        public string GetAddInName() => name;
    }

    /// <summary>The UI application as an add-in sees it while it starts; it keeps the ribbon the add-in builds.</summary>
    public class UIControlledApplication
    {
        private readonly UIApplication uiApplication;
        public UIControlledApplication(UIApplication uiApplication, AddInId addInId)
        {
            this.uiApplication = uiApplication;
            ControlledApplication = new ControlledApplication(uiApplication.Application);
            ActiveAddInId = addInId;
        }
        public ControlledApplication ControlledApplication { get; }
        public AddInId ActiveAddInId { get; }
        /// <summary>Host side: the tabs created, each with its panels.</summary>
        public Dictionary<string, List<RibbonPanel>> RibbonTabs { get; } = new Dictionary<string, List<RibbonPanel>>();

        public event EventHandler<IdlingEventArgs> Idling { add => uiApplication.Idling += value; remove => uiApplication.Idling -= value; }
        public event EventHandler<ViewActivatedEventArgs> ViewActivated { add => uiApplication.ViewActivated += value; remove => uiApplication.ViewActivated -= value; }

        public void CreateRibbonTab(string tabName)
        {
            if (RibbonTabs.ContainsKey(tabName)) throw new Exceptions.ArgumentException("The tab exists.");
            RibbonTabs[tabName] = new List<RibbonPanel>();
        }

        public RibbonPanel CreateRibbonPanel(string tabName, string panelName)
        {
            if (!RibbonTabs.TryGetValue(tabName, out var panels)) throw new Exceptions.ArgumentException("There is no tab " + tabName);
            if (panels.Any(p => p.Name == panelName)) throw new Exceptions.ArgumentException("The panel exists.");
            var panel = new RibbonPanel(panelName);
            panels.Add(panel);
            return panel;
        }

        public void RegisterDockablePane(DockablePaneId id, string title, IDockablePaneProvider provider) => DockablePane.Register(id, title, provider);
        public DockablePane GetDockablePane(DockablePaneId id) => DockablePane.Get(id);
    }

    public class ExternalCommandData
    {
        public ExternalCommandData(UIApplication application) { Application = application; }
        public UIApplication Application { get; }
    }

    /// <summary>An event an add-in raises from any thread; the host runs its handler in its idle loop.</summary>
    public class ExternalEvent
    {
        private static readonly List<ExternalEvent> raised = new List<ExternalEvent>();
        private readonly IExternalEventHandler handler;
        private ExternalEvent(IExternalEventHandler handler) { this.handler = handler; }

        public static ExternalEvent Create(IExternalEventHandler handler) => new ExternalEvent(handler);

        public ExternalEventRequest Raise()
        {
            lock (raised)
            {
                if (raised.Contains(this)) return ExternalEventRequest.Pending;
                raised.Add(this);
                return ExternalEventRequest.Accepted;
            }
        }

        internal static void RunRaised(UIApplication application)
        {
            List<ExternalEvent> toRun;
            lock (raised) { toRun = raised.ToList(); raised.Clear(); }
            foreach (var externalEvent in toRun) externalEvent.handler.Execute(application);
        }
    }

    public class RevitCommandId
    {
        private RevitCommandId(PostableCommand command) { Command = command; }
        internal PostableCommand Command { get; }
        public static RevitCommandId LookupPostableCommandId(PostableCommand command) => new RevitCommandId(command);
        public override bool Equals(object obj) => obj is RevitCommandId other && other.Command == Command;
        public override int GetHashCode() => (int)Command;
    }

    public class RibbonItemData
    {
        protected RibbonItemData(string name) { Name = name; }
        public string Name { get; }
    }

    /// <summary>A button: the external command class it runs and, optionally, the class that says when it is enabled.</summary>
    public class PushButtonData : RibbonItemData
    {
        private object image, largeImage;
        public PushButtonData(string name, string text, string assemblyName, string className) : base(name)
        {
            Text = text; AssemblyName = assemblyName; ClassName = className;
        }
        public string Text { get; set; }
        public string AssemblyName { get; set; }
        public string ClassName { get; set; }
        public string AvailabilityClassName { get; set; } = string.Empty;
        public System.Windows.Media.ImageSource Image { get => (System.Windows.Media.ImageSource)image; set => image = value; }
        public System.Windows.Media.ImageSource LargeImage { get => (System.Windows.Media.ImageSource)largeImage; set => largeImage = value; }
    }

    public class RibbonPanel
    {
        internal RibbonPanel(string name) { Name = name; Title = name; }
        public string Name { get; }
        public string Title { get; set; }
        /// <summary>Host side: the buttons added, in order.</summary>
        public List<PushButtonData> Items { get; } = new List<PushButtonData>();
        public RibbonItemData AddItem(RibbonItemData itemData)
        {
            // Other item kinds, such as pulldown or split buttons, throw here, although Revit's
            // panels accept them.
            var button = itemData as PushButtonData ?? throw new Exceptions.ArgumentException("Only push buttons are supported.");
            if (Items.Any(i => i.Name == button.Name)) throw new Exceptions.ArgumentException("The panel has an item " + button.Name);
            Items.Add(button);
            return button;
        }
    }

    public class DockablePaneId
    {
        public DockablePaneId(Guid guid) { Guid = guid; }
        public Guid Guid { get; }
        public override bool Equals(object obj) => obj is DockablePaneId other && other.Guid == Guid;
        public override int GetHashCode() => Guid.GetHashCode();
    }

    public static class DockablePanes
    {
        public static class BuiltInDockablePanes
        {
            public static DockablePaneId ProjectBrowser { get; } = new DockablePaneId(new Guid("b5d2a2c0-b1c3-4d1c-9b1c-58b3a8b8f3a1"));
        }
    }

    public class DockablePaneState
    {
        public DockPosition DockPosition { get; set; } = DockPosition.Floating;
        public DockablePaneId TabBehind { get; set; }
    }

    public class DockablePaneProviderData
    {
        private object frameworkElement;
        public System.Windows.FrameworkElement FrameworkElement { get => (System.Windows.FrameworkElement)frameworkElement; set => frameworkElement = value; }
        public DockablePaneState InitialState { get; set; }
        public bool VisibleByDefault { get; set; } = true;
    }

    /// <summary>A pane registered by an add-in; it exists once the host has set it up with its provider.</summary>
    public class DockablePane
    {
        private static readonly Dictionary<DockablePaneId, DockablePane> panes = new Dictionary<DockablePaneId, DockablePane>();
        private readonly IDockablePaneProvider provider;
        private DockablePane(DockablePaneId id, string title, IDockablePaneProvider provider) { Id = id; Title = title; this.provider = provider; }

        public DockablePaneId Id { get; }
        public string Title { get; }
        public bool IsCreated { get; private set; }
        public bool IsShown { get; private set; }
        public DockablePaneProviderData Data { get; } = new DockablePaneProviderData();
        /// <summary>Host side: the panes registered.</summary>
        public static IEnumerable<DockablePane> Registered => panes.Values.ToList();

        public static bool PaneIsRegistered(DockablePaneId id) => panes.ContainsKey(id);
        public static bool PaneExists(DockablePaneId id) => panes.TryGetValue(id, out var pane) && pane.IsCreated;

        internal static void Register(DockablePaneId id, string title, IDockablePaneProvider provider)
        {
            if (PaneIsRegistered(id)) throw new Exceptions.ArgumentException("The pane is already registered.");
            panes[id] = new DockablePane(id, title, provider);
        }

        internal static DockablePane Get(DockablePaneId id) => panes.TryGetValue(id, out var pane) && pane.IsCreated ? pane : throw new Exceptions.ArgumentException("There is no such pane.");

        /// <summary>Host side: asks the provider for the pane's content and creates the pane.</summary>
        public void Setup()
        {
            provider.SetupDockablePane(Data);
            IsCreated = true;
            IsShown = Data.VisibleByDefault;
        }

        public void Show() { IsShown = true; }
    }

    public class TaskDialog
    {
        /// <summary>Host side: the dialogs shown (title and text); the user closes each at once.</summary>
        public static List<Tuple<string, string>> Shown { get; } = new List<Tuple<string, string>>();
        public static TaskDialogResult Show(string title, string mainInstruction)
        {
            Shown.Add(Tuple.Create(title, mainInstruction));
            return TaskDialogResult.Close;
        }
    }

    /// <summary>
    /// A view of a document shown in a WPF control. The control is made when the preview is put on
    /// screen, so that the class itself needs no WPF (which Mono lacks).
    /// </summary>
    public class PreviewControl : IDisposable
    {
        private object control;
        /// <summary>
        /// The document argument is ignored and only the view id is kept. Revit's control draws the
        /// view of that document.
        /// </summary>
        public PreviewControl(Document document, ElementId viewId) { ViewId = viewId; }
        public ElementId ViewId { get; }
        /// <summary>
        /// This does nothing in this stub. In Revit, disposing the control releases the preview it
        /// holds.
        /// </summary>
        public void Dispose() { }
        public static implicit operator System.Windows.UIElement(PreviewControl preview) =>
            (System.Windows.UIElement)(preview.control ?? (preview.control = new System.Windows.Controls.UserControl { Tag = preview.ViewId }));
    }
}

namespace Autodesk.Revit.UI.Events
{
    public class IdlingEventArgs : EventArgs { }

    public class ViewActivatedEventArgs : EventArgs
    {
        public ViewActivatedEventArgs(View previousActiveView, View currentActiveView) { PreviousActiveView = previousActiveView; CurrentActiveView = currentActiveView; }
        public View PreviousActiveView { get; }
        public View CurrentActiveView { get; }
        public Document Document => CurrentActiveView?.Document;
    }

    public class DialogBoxShowingEventArgs : EventArgs
    {
        public DialogBoxShowingEventArgs(string dialogId) { DialogId = dialogId; }
        public string DialogId { get; }
        public bool Cancellable => true;
        public bool Cancel() => true;
    }
}
