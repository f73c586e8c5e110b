// Stand-in for the Inventor API: environments, dockable windows, interaction (select and mouse)
// events, the status bar's progress bar, translator add-ins and transient bodies. The host
// example raises what the user would do (selects, clicks) through the events' public methods.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Inventor
{
    public class Environment
    {
        public string InternalName { get; internal set; }
        public string DisplayName { get; internal set; }
        internal Environments Owner;
        public void Delete() { if (Owner != null) Owner.Items.Remove(this); }
    }

    public class Environments : InvList<Environment>
    {
        public Environment Add(string displayName, string internalName)
        {
            var environment = new Environment { DisplayName = displayName, InternalName = internalName, Owner = this };
            Items.Add(environment);
            return environment;
        }
    }

    public class EnvironmentList : InvList<Environment>
    {
        public void Add(Environment environment) { if (!Items.Contains(environment)) Items.Add(environment); }
    }

    public delegate void EnvironmentChangeEventHandler(Environment Environment, EnvironmentStateEnum EnvironmentState, EventTimingEnum BeforeOrAfter, NameValueMap Context, out HandlingCodeEnum HandlingCode);

    public class UserInterfaceEvents
    {
        public event EnvironmentChangeEventHandler OnEnvironmentChange;

        internal void FireEnvironmentChange(Environment environment, EnvironmentStateEnum state)
        {
            // Only the after timing is raised here, and the handler's returned code is ignored, so
            // a handler cannot cancel the change; Inventor also notifies before the change.
            if (OnEnvironmentChange == null) return;
            HandlingCodeEnum code;
            OnEnvironmentChange(environment, state, EventTimingEnum.kAfter, new NameValueMap(), out code);
        }
    }

    /// <summary>A document's environments: its base one and the one that is current.</summary>
    public class EnvironmentManager
    {
        private readonly Application _application;
        internal EnvironmentManager(Application application, Environment baseEnvironment)
        {
            _application = application;
            BaseEnvironment = baseEnvironment;
        }

        public Environment BaseEnvironment { get; private set; }

        /// <summary>Makes the environment current in the user interface; the old one terminates.</summary>
        public void SetCurrentEnvironment(Environment environment)
        {
            UserInterfaceManager ui = _application.UserInterfaceManager;
            Environment old = ui.ActiveEnvironment;
            if (old == environment) return;
            ui.ActiveEnvironment = environment;
            ui.UserInterfaceEvents.FireEnvironmentChange(old, EnvironmentStateEnum.kTerminateEnvironmentState);
            ui.UserInterfaceEvents.FireEnvironmentChange(environment, EnvironmentStateEnum.kActivateEnvironmentState);
        }
    }

    /// <summary>A window docked in the application's frame, holding the child windows added to it.</summary>
    public class DockableWindow
    {
        public string InternalName { get; internal set; }
        public string Title { get; set; }
        public bool Visible { get; set; } = true;
        public int HWND { get; internal set; }
        public List<int> Children { get; } = new List<int>();
        /// <summary>
        /// Only records the handle; no child window is actually reparented into the dock.
        /// </summary>
        public void AddChild(int hwnd) { Children.Add(hwnd); }
    }

    public class DockableWindows : InvList<DockableWindow>
    {
        /// <summary>
        /// The client id is ignored. HWND is a counter starting at 1000 rather than a real window
        /// handle, so it cannot be parented or drawn into.
        /// </summary>
        public DockableWindow Add(string clientId, string internalName, string title)
        {
            if (Items.Any(w => w.InternalName == internalName)) throw new ArgumentException("The dockable window exists: " + internalName);
            var window = new DockableWindow { InternalName = internalName, Title = title, HWND = 1000 + Items.Count };
            Items.Add(window);
            return window;
        }
    }

    public class ObjectsEnumerator : InvList<object>
    {
        internal ObjectsEnumerator(IEnumerable<object> items) { Items.AddRange(items); }
    }

    public delegate void PreSelectEventHandler(ref object PreSelectEntity, out bool DoHighlight, ref ObjectCollection MorePreSelectEntities, SelectionDeviceEnum SelectionDevice, Point ModelPosition, Point2d ViewPosition, View View);
    public delegate void SelectEventHandler(ObjectsEnumerator JustSelectedEntities, SelectionDeviceEnum SelectionDevice, Point ModelPosition, Point2d ViewPosition, View View);
    public delegate void MouseClickEventHandler(MouseButtonEnum Button, ShiftStateEnum ShiftKeys, Point ModelPosition, Point2d ViewPosition, View View);
    public delegate void InteractionTerminateEventHandler();

    /// <summary>The selection of an interaction; Select is what the user's clicks do.</summary>
    public class SelectEvents
    {
        private readonly InteractionEvents _interaction;
        internal SelectEvents(InteractionEvents interaction) { _interaction = interaction; }

        public event PreSelectEventHandler OnPreSelect;
        public event SelectEventHandler OnSelect;
        public event SelectEventHandler OnUnSelect;
        /// <summary>
        /// Neither WindowSelectEnabled nor Filters affects Select here, so entities of any kind are
        /// selected, whereas Inventor only lets through what the selection filters allow.
        /// </summary>
        public bool WindowSelectEnabled { get; set; }
        public List<SelectionFilterEnum> Filters { get; } = new List<SelectionFilterEnum>();
        public ObjectCollection SelectedEntities { get; } = new ObjectCollection();

        public void AddSelectionFilter(SelectionFilterEnum filter) { if (!Filters.Contains(filter)) Filters.Add(filter); }
        public void AddWindowSelectionFilter(SelectionFilterEnum filter) { AddSelectionFilter(filter); }
        public void RemoveFromSelectedEntities(object entity) { SelectedEntities.Items.Remove(entity); }

        /// <summary>The user clicks the entities: each that the pre-selection highlights is selected.</summary>
        public void Select(params object[] entities)
        {
            // Differs from Inventor: a replacement entity set by a pre-select handler and any
            // entities it adds to MorePreSelectEntities are dropped, so the original entity is the
            // one selected. Positions are always zero, and OnUnSelect is never raised.
            if (!_interaction.Running) return;
            var selected = new List<object>();
            foreach (object entity in entities)
            {
                object preSelected = entity;
                bool highlight = true;
                ObjectCollection more = null;
                if (OnPreSelect != null)
                    OnPreSelect(ref preSelected, out highlight, ref more, SelectionDeviceEnum.kMouseSelect, new Point(), new Point2d(), _interaction.View);
                if (highlight)
                    selected.Add(entity);
            }
            SelectedEntities.Items.AddRange(selected);
            if (OnSelect != null)
                OnSelect(new ObjectsEnumerator(selected), SelectionDeviceEnum.kMouseSelect, new Point(), new Point2d(), _interaction.View);
        }
    }

    public class MouseEvents
    {
        private readonly InteractionEvents _interaction;
        internal MouseEvents(InteractionEvents interaction) { _interaction = interaction; }
        public event MouseClickEventHandler OnMouseClick;

        /// <summary>The user clicks at the model position.</summary>
        public void Click(MouseButtonEnum button, Point modelPosition)
        {
            if (_interaction.Running && OnMouseClick != null)
                OnMouseClick(button, ShiftStateEnum.kShiftStateNone, modelPosition, new Point2d(), _interaction.View);
        }
    }

    /// <summary>Graphics shown while an interaction runs.</summary>
    public class InteractionGraphics
    {
        internal InteractionGraphics() { PreviewClientGraphics = new ClientGraphicsCollection().Add("interaction"); }
        public ClientGraphics PreviewClientGraphics { get; private set; }
    }

    /// <summary>A command's interaction with the user in the active document's view.</summary>
    public class InteractionEvents
    {
        private readonly CommandManager _manager;
        internal InteractionEvents(CommandManager manager, Document document)
        {
            _manager = manager;
            TargetDocument = document;
            View = document == null ? null : document.Views[1];
            SelectEvents = new SelectEvents(this);
            MouseEvents = new MouseEvents(this);
        }

        internal readonly View View;
        internal bool Running;
        public event InteractionTerminateEventHandler OnTerminate;
        public SelectEvents SelectEvents { get; private set; }
        public MouseEvents MouseEvents { get; private set; }
        public InteractionGraphics InteractionGraphics { get; } = new InteractionGraphics();
        public string StatusBarText { get; set; }
        public Document TargetDocument { get; private set; }

        public void Start()
        {
            Running = true;
            _manager.ActiveInteraction = this;
        }

        /// <summary>Ends the interaction; its terminate event is raised.</summary>
        public void Stop()
        {
            if (!Running) return;
            Running = false;
            if (_manager.ActiveInteraction == this) _manager.ActiveInteraction = null;
            if (OnTerminate != null) OnTerminate();
        }
    }

    /// <summary>The status bar's progress: a number of steps, advanced one at a time.</summary>
    public class ProgressBar
    {
        internal ProgressBar(int steps, string message) { NumberOfSteps = steps; Message = message; }
        public int NumberOfSteps { get; private set; }
        public int Step { get; private set; }
        public bool Closed { get; private set; }
        public string Message { get; set; }
        public void UpdateProgress() { if (Step < NumberOfSteps) Step++; }
        public void Close() { Closed = true; }
    }

    public class DataMedium { public string FileName { get; set; } }

    public class TranslationContext { public IOMechanismEnum Type { get; set; } }

    /// <summary>
    /// A translator add-in of the application: it opens a body file (the text this stand-in's
    /// bodies are written as) as a new part with one box body spanning the file's vertices.
    /// </summary>
    public class TranslatorAddIn : ApplicationAddIn
    {
        internal TranslatorAddIn(Application application) : base(application) { }
        public bool TranslatorAvailable { get { return true; } }

        /// <summary>
        /// The context and options are ignored. Every vertex line's first word after vertex is
        /// skipped, and bodies become boxes, so faces and edges of the source are lost.
        /// </summary>
        public void Open(DataMedium sourceData, TranslationContext context, NameValueMap options, out object targetObject)
        {
            var part = (PartDocument)_application.Documents.Add(DocumentTypeEnum.kPartDocumentObject, "", false);
            foreach (KeyValuePair<string, double[]> body in BodyFile.Read(sourceData.FileName))
                part.ComponentDefinition.Features.NonParametricBaseFeatures.AddBody(body.Key, body.Value);
            targetObject = part;
        }
    }

    /// <summary>Reads the bodies of a body file: each one's name and the size of its vertices' box.</summary>
    internal static class BodyFile
    {
        internal static List<KeyValuePair<string, double[]>> Read(string fileName)
        {
            var bodies = new List<KeyValuePair<string, double[]>>();
            string name = null;
            var vertices = new List<double[]>();
            Action end = () =>
            {
                if (name != null)
                    bodies.Add(new KeyValuePair<string, double[]>(name, Enumerable.Range(0, 3).Select(i => vertices.Count == 0 ? 0 : vertices.Max(v => v[i]) - vertices.Min(v => v[i])).ToArray()));
            };
            foreach (string[] words in System.IO.File.ReadAllLines(fileName).Select(l => l.Split(' ')))
            {
                if (words[0] == "body")
                {
                    end();
                    name = words[1];
                    vertices.Clear();
                }
                else if (words[0] == "vertex")
                    vertices.Add(words.Skip(2).Select(w => double.Parse(w, CultureInfo.InvariantCulture)).ToArray());
            }
            end();
            return bodies;
        }
    }

    /// <summary>Bodies that belong to no document.</summary>
    public class TransientBRep
    {
        private readonly PartDocument _owner;
        internal TransientBRep(Application application) { _owner = new PartDocument(application); }

        /// <summary>A sphere, as this stand-in's box bodies hold it: its bounding box.</summary>
        public SurfaceBody CreateSolidSphere(Point center, double radius)
        {
            // The center is ignored; only the radius sets the box.
            return new SurfaceBody(_owner.ComponentDefinition, "Sphere", () => new[] { 2 * radius, 2 * radius, 2 * radius });
        }

        /// <summary>
        /// Reads the same body text as the translator, not the ACIS files Inventor's ReadFromFile
        /// takes. Each body keeps only its box size, captured from that file's line.
        /// </summary>
        public SurfaceBodies ReadFromFile(string fileName)
        {
            var bodies = new SurfaceBodies();
            foreach (KeyValuePair<string, double[]> body in BodyFile.Read(fileName))
                bodies.Items.Add(new SurfaceBody(_owner.ComponentDefinition, body.Key, () => body.Value));
            return bodies;
        }
    }

    /// <summary>A file on disk and the files it references.</summary>
    public class File
    {
        private readonly Document _document;
        internal File(Document document) { _document = document; }
        public string FullFileName { get { return _document.FullFileName; } }
        public InvList<File> AllReferencedFiles
        {
            get
            {
                var files = new InvList<File>();
                files.Items.AddRange(_document.AllReferencedDocuments.Items.Select(d => d.File));
                return files;
            }
        }
    }
}
