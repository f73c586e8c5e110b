// The One Window add-in on the stand-in (InventorHost onewindow <job>): Inventor's part as in
// Host, and the desktop's part, which does not load under Mono (WPF). The add-in starts the
// desktop through the launcher, which stops where the desktop loads; from there a desktop of the
// example's own (StandInDesktop) answers the add-in's calls into it, and makes the desktop's calls
// into Inventor through the launcher's host window, as the desktop does.
using System;
using System.AddIn.Contract;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Inventor;
using Rennetor.ComAddIn.AddIn;
using Rennetor.ComAddIn.AddIn.DesktopHostHandling;
using Rennetor.ComAddIn.AddIn.DesktopHostHandling.ManagedRenderEvents;
using RENNETOR.External.DesktopLauncher;
using garlalia;
using mgdeventapi;
using File = System.IO.File;
using FileDialog = Inventor.FileDialog;

namespace InventorHost
{
    public class OneWindowHost : Host
    {
        public const string OneWindowClientId = "{9D2689B8-6B41-4DCA-8ACB-CDA3C83275B9}";
        private const string Analyze = "RENNETOR Multiphysics:Environment";
        private readonly string _workDir;
        /// <summary>The user's answers to the dialogs, in turn, by the dialog's name ("MessageBox" for message boxes).</summary>
        private readonly Dictionary<string, Queue<Action<Form>>> _answers = new Dictionary<string, Queue<Action<Form>>>();

        public OneWindowHost(string workDir) : base(workDir) { _workDir = workDir; }

        public StandInDesktop Desktop { get; private set; }
        public HostDesktopCommunicator Communicator { get; private set; }
        public ApplicationAddIn OneWindow { get { return Application.ApplicationAddIns.get_ItemById(OneWindowClientId); } }

        /// <summary>The add-in's object of that field (OneWindowAddin's m_ fields).</summary>
        public object AddInPart(string field)
        {
            object addin = Field(OneWindow.Automation, "_oneWindowAddin");
            return field == null ? addin : Field(addin, field);
        }

        private static object Field(object target, string name)
        {
            return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        public string LogFile { get { return Path.Combine(_workDir, "onewindow.log"); } }

        /// <summary>Activates the add-in, its log file named in its ini.</summary>
        public void ActivateOneWindow()
        {
            File.Delete(LogFile);
            File.WriteAllText(Path.Combine(Path.GetDirectoryName(typeof(Host).Assembly.Location), "comsoladdin.ini"), "-Dcs.owlogfile=" + LogFile + "\n");
            // The desktop's commands are connected by the launcher's host window, which is made where
            // the desktop loads; the one the session calls before that is connected here.
            Desktop = new StandInDesktop();
            CsCommands.ClearErrors = Desktop.ClearErrors;
            OneWindow.Activate();
        }

        /// <summary>Deactivates both add-ins; the dialogs are no longer answered.</summary>
        public void Close()
        {
            OneWindow.Deactivate();
            Stop();
        }

        public void Run(string[] args)
        {
            ActivateOneWindow();
            Console.WriteLine("add-in \"" + OneWindow.DisplayName + "\": activated " + OneWindow.Activated + ", automation " + OneWindow.Automation.GetType().Name);
            foreach (RibbonPanel panel in Application.UserInterfaceManager.Ribbons["Part"].RibbonTabs["id_TabRennetorMultiphysics"].RibbonPanels)
                Console.WriteLine("ribbon panel " + panel.InternalName + ": " + string.Join(", ", panel.CommandControls.Cast<CommandControl>().Select(c => c.ControlDefinition.InternalName.Split(':')[0])));
            switch (args[0])
            {
                case "load": Press(args.Skip(1).ToArray()); break;
                case "desktop": NewSession(); RunDesktopViews(); break;
                case "files": NewSession(); RunFiles(); break;
                case "callbacks": RunCallbacks(); break;
                case "preferences":
                    // The desktop's preferences before the session: the save options as they come.
                    foreach (string preference in new[] { "save.invfile.saveinvfile", "save.invfile.savemphpath", "save.mphfile.embedinvfile" })
                        CsCallbackCommands.PreferenceChanged(preference, "off");
                    NewSession();
                    RunPreferences();
                    break;
                default: Console.WriteLine("unknown job " + args[0]); break;
            }
            Close();
            Console.WriteLine("--- log\n" + (File.Exists(LogFile) ? File.ReadAllText(LogFile).TrimEnd() : "(none)"));
        }

        public ButtonDefinition Button(string tag)
        {
            return (ButtonDefinition)Application.CommandManager.ControlDefinitions[tag + ":RENNETOR52a"];
        }

        /// <summary>Presses the ribbon buttons of the tags; a toggle's state is shown after.</summary>
        public void Press(params string[] tags)
        {
            foreach (string tag in tags)
            {
                Console.WriteLine("press " + tag + (Button(tag).Enabled ? "" : " (disabled)"));
                try
                {
                    Button(tag).Execute();
                }
                catch (Exception ex)
                {
                    // Inventor reports a command's exception and goes on.
                    Console.WriteLine("  " + ex.GetType().Name + ": " + ex.Message);
                }
                if (Button(tag).Pressed)
                    Console.WriteLine("  " + tag + " pressed");
            }
            var tabs = (TabControl)Field(AddInPart("m_embeddedControlsHandler"), "<OptionalViewsTabControl>k__BackingField");
            Console.WriteLine("selected view tab: " + tabs.SelectedTab.Name + "; dockable windows: "
                + string.Join(", ", Application.UserInterfaceManager.DockableWindows.Cast<DockableWindow>().Select(w => w.Title + (w.Visible ? "" : " (hidden)"))));
        }

        /// <summary>Runs the host's messages until the condition holds (10 s at most).</summary>
        public static bool Pump(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < end)
            {
                System.Windows.Forms.Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return done();
        }

        /// <summary>
        /// The desktop is started and runs: its part is played from the launcher's host window on, and
        /// the session goes on until the part is in the analyze environment.
        /// </summary>
        public void StartDesktop()
        {
            var ixteTia = (ICadEmbeddedDesktop)AddInPart("m_ixteTiaHandler");
            Console.WriteLine("the launcher stops where the desktop (WPF) loads; the example is the desktop from here");
            var window = new CadDesktopHostWindow(ixteTia, Desktop, AppDomain.CurrentDomain);
            Communicator = (HostDesktopCommunicator)Desktop.GetHostDesktopCommunicator();
            Communicator.HostDesktopWrapper = new HostDesktopWrapper(window);
            // As the launcher goes on: the host's render commands for the desktop's renderer events.
            Communicator.MangedCommandsWrapper = new ManagedCommandsWrapper(window.ManagedRenderCommands);
            Desktop.AttachRenderEventsHandler();
            Desktop.ModelOpened = () => Communicator.ModelBuilderEnableChanged(false, true);
            Communicator.PostApplicationStartup();
            Console.WriteLine("session set up: " + Pump(() => Application.UserInterfaceManager.ActiveEnvironment.InternalName == Analyze)
                + ", modelling " + (ModelingDocument == null ? "nothing" : ModelingDocument.DisplayName));
        }

        public Inventor.Document ModelingDocument
        {
            get { return (Inventor.Document)AddInPart("m_fileHandler").GetType().GetProperty("ModelingDocument").GetValue(AddInPart("m_fileHandler"), null); }
        }

        /// <summary>The New button on the part: a new analysis of it, the desktop started for it.</summary>
        public void NewSession()
        {
            Press("new");
            StartDesktop();
        }

        /// <summary>The desktop's title, views, status bar and progress in Inventor.</summary>
        private void RunDesktopViews()
        {
            Communicator.SetTitle("Untitled.mph");
            Communicator.SetTitle("log", "Log of Untitled");
            Communicator.ShowView("log");
            Communicator.StatusBarDataUpdated();
            Communicator.ShowProgress(0);
            Communicator.ShowProgress(40);
            Console.WriteLine("progress bar at " + Application.ProgressBar.Step + " of " + Application.ProgressBar.NumberOfSteps);
            Communicator.ShowProgress(100);
            Communicator.SetCancel(true, true, "", "Cancel meshing", "Meshing");
            var tabs = (TabControl)Field(AddInPart("m_embeddedControlsHandler"), "<OptionalViewsTabControl>k__BackingField");
            Console.WriteLine("view tabs: " + string.Join(", ", tabs.TabPages.Cast<TabPage>().Select(t => t.Text)));
            Console.WriteLine("progress bar closed: " + Application.ProgressBar.Closed + "; desktop size " + Communicator.GetWidth() + " x " + Communicator.GetHeight());
            Press("open_progress_view");
            Press("reset_desktop", "open_message_view", "evaluate3d", "model_tree_settingsTypeTag");
            Console.WriteLine("desktop: " + string.Join(" | ", Desktop.Calls));
        }

        /// <summary>
        /// Saves the model with the part (the path linked in the part), opens it again from the
        /// part's links, and closes the part with changes (asked to save: cancel, then no).
        /// </summary>
        private void RunFiles()
        {
            string mph = Path.Combine(_workDir, "Bracket.mph");
            File.Delete(mph);
            Answer("SaveOptionsForm", form => Tick(form, "saveInvFileBox", "embedPathBox", "showDialogBox"));
            FileDialog.Answers.Enqueue(mph);
            ModelingDocument.Dirty = true;
            ((Inventor.Document)ModelingDocument).Save();
            Console.WriteLine("model file: " + string.Join(", ", System.IO.Compression.ZipFile.OpenRead(mph).Entries.Select(e => e.FullName)));
            Console.WriteLine("links in the part: " + ModelingDocument.PropertySets["owinvdata"]["info.xml"].Expression);

            Answer("OpenLinkedForm", form => ((Button)form.AcceptButton).PerformClick());
            Console.WriteLine("desktop: " + string.Join(" | ", Desktop.Calls.Where(c => c.StartsWith("save") || c.StartsWith("lock"))));
            Desktop.Calls.Clear();
            Press("open");
            Pump(() => Desktop.Calls.Any(c => c.StartsWith("open ")));
            Console.WriteLine("desktop: " + string.Join(" | ", Desktop.Calls));

            Desktop.Dirty = true;
            ModelingDocument.Dirty = true;
            Answer("MessageBox", form => Click(form, "Cancel"));
            Answer("MessageBox", form => Click(form, "No"));
            ModelingDocument.Close();
            Console.WriteLine("after cancelling the close, open documents: " + Application.Documents.Count);
            ModelingDocument.Close();
            Console.WriteLine("after not saving, open documents: " + Application.Documents.Count);
        }

        /// <summary>
        /// A model file opened in Inventor's open dialog with no Inventor file: a new part gets the
        /// desktop's geometry; then the desktop's render geometry, highlights, selection, redraw and
        /// a result plotted in the part.
        /// </summary>
        private void RunCallbacks()
        {
            string mph = Path.Combine(_workDir, "Beam.mph");
            StandInDesktop.WriteModel(mph, false, new string[0]);
            FileDialog.Answers.Enqueue(mph);
            FileDialog.Answers.Enqueue(Path.Combine(_workDir, "Beam.ipt"));
            string[] fileTypes = { "Inventor Files (*.ipt)|*.ipt" };
            string fileName;
            // The .mph chosen goes to One Window (the LiveLink, activated first, hands it on through One Window's automation).
            Application.FileUIEvents.FireFileOpenDialog(ref fileTypes, out fileName);
            Console.WriteLine("Inventor's open dialog: " + Path.GetFileName(mph) + " chosen");
            StartDesktop();

            string sat = Path.Combine(_workDir, "beam.sat");
            File.WriteAllText(sat, "SAT\nbody Beam solid\nvertex 1 0 0 0\nvertex 2 12 3 1.5\n");
            Console.WriteLine("geometry 7 in Inventor: " + Communicator.ShowGeometryInCad(7));
            Communicator.TransferGeometryToCad(sat, 7);
            Console.WriteLine("geometry 7 in Inventor: " + Communicator.ShowGeometryInCad(7) + "; bodies of " + ModelingDocument.DisplayName + ": "
                + string.Join(", ", ((PartDocument)ModelingDocument).ComponentDefinition.SurfaceBodies.Cast<SurfaceBody>().Select(b => b.Name + (b.Visible ? "" : " (hidden)"))));

            new RenderCommands((ICadEmbeddedDesktop)AddInPart("m_ixteTiaHandler")).NewRenderGeom("geom1", Box.Vertexes, new List<double[]> { new double[] { 0, 0, 0, 12, 0, 0 } }, null,
                Box.Faces, null, null, null, Enumerable.Range(1, 6).ToList(), new List<int> { 1 }, null, null, null, null, null, null);
            ClientGraphics geometry = Graphics("Geom");
            Console.WriteLine("geometry graphics: " + geometry.Count + " nodes, selectable " + geometry.Cast<GraphicsNode>().Count(n => n.Selectable));

            Communicator.HighlightSelected(2, new[] { 2, 5 }, true, -1, true);
            Console.WriteLine("highlighted nodes: " + string.Join(", ", HighlightSet().Cast<GraphicsNode>().Select(n => n.Id)));
            Communicator.ChangeSelectionFilter(2);
            InteractionEvents interaction = Application.CommandManager.ActiveInteraction;
            Console.WriteLine("selecting: " + interaction.StatusBarText + " filters " + string.Join(", ", interaction.SelectEvents.Filters));
            ClientGraphics preview = interaction.InteractionGraphics.PreviewClientGraphics;
            interaction.SelectEvents.Select(preview[3], preview[4]);
            Console.WriteLine("desktop: " + Desktop.Calls.Last(c => c.StartsWith("select")));
            CsCallbackCommands.Repaint();
            Console.WriteLine("view redrawn " + ModelingDocument.Views[1].Updates + " times");
            PlotResult();
        }

        /// <summary>A temperature on the box's faces, NaN at its last corner, plotted by the renderer as a result with its legend.</summary>
        private void PlotResult()
        {
            MgdRendererEventManager.GetInstance().raise_OnMgdRendererEvent(new MgdEventRenderPlotData
            {
                RendererEventType = MgdRendererEventType.RenderPlotData, PlotTag = "pg1/surf1",
                PlotType = MgdPlotType.TriangleData, Coordinates = Box.Vertexes, Elements = Box.Faces.SelectMany(f => f).ToArray(),
                Values = Enumerable.Range(0, 8).Select(i => i == 7 ? double.NaN : 293.15 + 10 * i).ToArray(),
                ColorTableName = "Rainbow", ColorRange = new[] { 293.15, 363.15 }, ShowLegend = true
            });
            ClientGraphics plotted = Graphics("Results");
            var triangles = plotted.Cast<GraphicsNode>().SelectMany(n => n.OfType<TriangleGraphics>()).First();
            Console.WriteLine("result graphics: " + plotted.Count + " nodes, " + triangles.CoordinateIndexSet.Count / 3 + " triangles, " + triangles.ColorSet.Count + " node colors, first "
                + string.Join(" ", triangles.ColorSet.Colors.Take(3)) + ", last " + string.Join(" ", triangles.ColorSet.Colors.Skip(triangles.ColorSet.Colors.Length - 3))
                + "; legend: " + string.Join(" ", plotted.Cast<GraphicsNode>().SelectMany(n => n.OfType<TextGraphics>()).Select(t => t.Text)));
        }

        public ClientGraphics Graphics(string renderMode)
        {
            return ((PartDocument)ModelingDocument).ComponentDefinition.ClientGraphicsCollection.Cast<ClientGraphics>().First(g => g.ClientId.EndsWith(":" + renderMode));
        }

        public HighlightSet HighlightSet()
        {
            return (HighlightSet)Field(AddInPart("m_selectionHandler"), "m_highlightSet");
        }

        /// <summary>The save options go to the desktop's preferences, and its preference changes come back.</summary>
        private void RunPreferences()
        {
            Console.WriteLine("desktop: " + string.Join(" | ", Desktop.Calls.Where(c => c.StartsWith("preference") || c == "save preferences")));
            CsCallbackCommands.PreferenceChanged("save.mphfile.embedinvfile", "on");
            CsCallbackCommands.PreferenceChanged("save.optionsdialog.showwhensave", "OFF");
            object settings = AddInPart(null).GetType().Assembly.GetType("Rennetor.InventorOneWindowAddIn.Properties.Settings").GetProperty("Default").GetValue(null, null);
            Console.WriteLine("settings: " + string.Join(", ", new[] { "SaveInvFile", "EmbedPathInInvFile", "EmbedInvFileInMph", "ShowSaveOptionsDialog" }
                .Select(name => name + " " + settings.GetType().GetProperty(name).GetValue(settings, null))));
            CsCallbackCommands.PreferenceChanged("save.optionsdialog.showwhensave", "on");
            Type versionHandler = AddInPart(null).GetType().Assembly.GetType("Rennetor.InventorOneWindowAddIn.VersionHandler");
            Console.WriteLine("version gate with the LiveLink " + AddIn.Activated + ": loads " + versionHandler.GetMethod("LoadThisOneWindowVersion", BindingFlags.Static | BindingFlags.NonPublic)
                .Invoke(null, new object[] { Application, AddInPart(null).GetType().Assembly }));
        }

        public void Answer(string dialogName, Action<Form> answer)
        {
            if (!_answers.ContainsKey(dialogName))
                _answers[dialogName] = new Queue<Action<Form>>();
            _answers[dialogName].Enqueue(answer);
        }

        public static void Tick(Form form, params string[] boxes)
        {
            foreach (CheckBox box in form.Controls.OfType<CheckBox>())
                box.Checked = boxes.Contains(box.Name);
            ((Button)form.AcceptButton).PerformClick();
        }

        public static void Click(Form form, string button)
        {
            form.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(c.Controls.Cast<Control>())).OfType<Button>()
                .First(b => b.Text.Replace("&", "") == button).PerformClick();
        }

        /// <summary>Answers the dialogs as queued (a message box left unanswered is closed), showing what they say.</summary>
        protected override void AnswerDialogs()
        {
            var timer = DialogTimer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in System.Windows.Forms.Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                {
                    string name = form.GetType().Name.Contains("MessageBox") ? "MessageBox" : form.Name;
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    Control message = form.Controls["messageLabel"];
                    Console.WriteLine("dialog " + name + ": " + (text != null ? text.GetValue(form) : message != null ? message.Text : form.Text));
                    if (_answers.ContainsKey(name) && _answers[name].Count != 0)
                        _answers[name].Dequeue()(form);
                    else
                        form.Close();
                }
            };
            timer.Start();
        }
    }

    /// <summary>A box of 12 x 3 x 1.5 cm: its corners, and its faces as two triangles each (1-based).</summary>
    public static class Box
    {
        public static readonly double[] Vertexes = Enumerable.Range(0, 8).SelectMany(c => new[] { (c & 1) * 12.0, ((c >> 1) & 1) * 3.0, ((c >> 2) & 1) * 1.5 }).ToArray();

        public static readonly List<int[]> Faces = new List<int[]>
        {
            new[] { 1, 2, 4, 1, 4, 3 }, new[] { 5, 6, 8, 5, 8, 7 }, new[] { 1, 2, 6, 1, 6, 5 },
            new[] { 3, 4, 8, 3, 8, 7 }, new[] { 1, 3, 7, 1, 7, 5 }, new[] { 2, 4, 8, 2, 8, 6 }
        };
    }

    /// <summary>
    /// The desktop as the example plays it: records the add-in's calls into it, saves a model file
    /// (its model info and the files stored with it) and opens one, reporting it initialized.
    /// </summary>
    public class StandInDesktop : MarshalByRefObject, IMainWindowInitializer
    {
        public readonly List<string> Calls = new List<string>();
        public Action ModelOpened { get; set; }
        public bool Dirty { get; set; }
        private string saveFolder = "";
        private string[] savedFiles = new string[0];
        private readonly HostDesktopCommunicator communicator = new HostDesktopCommunicator();
        private MgdRendererEventHandler renderEvents;

        private void Call(string call) { Calls.Add(call); }

        /// <summary>A model file of one 3D geometry, linked to Inventor or not, with the stored files.</summary>
        public static void WriteModel(string fileName, bool linkedToInventor, string[] storedFiles, string saveFolder = "")
        {
            File.Delete(fileName);
            using (ZipArchive archive = System.IO.Compression.ZipFile.Open(fileName, ZipArchiveMode.Create))
            {
                using (var writer = new StreamWriter(archive.CreateEntry("modelinfo.xml").Open()))
                    writer.Write("<modelInfo rennetorVersion=\"5.2.1.262\" isRunnable=\"false\" passwordProtection=\"off\" modelType=\"std\"><geometryInfo>"
                        + "<geom tag=\"geom1\" dimension=\"3\"" + (linkedToInventor ? " hasLiveLink=\"llinventor\"" : "") + "/></geometryInfo></modelInfo>");
                foreach (string file in storedFiles)
                    archive.CreateEntryFromFile(file, saveFolder + "/" + Path.GetFileName(file));
            }
        }

        public string AdditionalBinPath { get; set; }
        public void SetCommandLineArguments(string[] args) { Call("args " + string.Join(" ", args)); }
        public void InitializeApp(string ixteTiaFileName, string arch) { }
        public object GetHostDesktopCommunicator() { return communicator; }
        /// <summary>As the desktop's initializer (garlalia's handler, replacing the one before), the renderer's events heard here as its 3D canvas (WPF) hears them.</summary>
        public void AttachRenderEventsHandler()
        {
            MgdRendererEventManager.GetInstance().OnMgdRendererEvent -= renderEvents;
            renderEvents = new GarlaLiaHandler { ManagedCommandsWrapper = communicator.MangedCommandsWrapper }.HandleEvent;
            MgdRendererEventManager.GetInstance().OnMgdRendererEvent += renderEvents;
        }
        public void AddUser(string userName) { }
        public string GetIconsRoot() { return ""; }
        public string GetRennetorVersion() { return "5.2.1.262"; }
        public void RunAction(string actionTag) { Call("action " + actionTag); }
        public void Close() { Call("close"); MgdRendererEventManager.GetInstance().OnMgdRendererEvent -= renderEvents; }
        public void CloseDesktopView(string mCreatedView, bool silent) { }
        public INativeHandleContract GetViewHandleContract(string viewID) { return null; }
        public string GetStatusBarData() { return "Client 120 MB"; }
        public string GetServerMemoryToolTip() { return "Server 1.1 GB"; }
        public void CancelProgress() { Call("cancel progress"); }
        public void HideFullWindowView() { }
        public void ToggleFullWindowViewVisibility(bool visible) { }
        public bool HasServerException() { return false; }
        public void ClearErrors() { Call("clear errors"); }
        public void ClearSelection() { Call("clear selection"); }
        public void SetSelection(string pointEntities, string edgeEntities, string boundaryEntities, string domainEntities, bool doSelect, bool clearFirst)
        {
            Call("select points [" + pointEntities + "] edges [" + edgeEntities + "] boundaries [" + boundaryEntities + "] domains [" + domainEntities + "] " + doSelect);
        }
        public string SwSetSelection(string pointEntities, string edgeEntities, string boundaryEntities, string domainEntities) { return ""; }
        public string ConvertFinalizedGeometry(bool exportFinalized) { return "error: no finalized geometry"; }
        public void TransferGeom(bool triggerTransfer, int renderMode) { Call("transfer " + triggerTransfer); }
        public bool RefreshCadParameters() { return true; }
        /// <summary>The length unit is the meter's thousandth (mm).</summary>
        public string[] GetUnitsInRennetor() { return new[] { "SI", "rad", "0.001" }; }
        public void SetPreference(string preferenceName, string preferenceValue) { Call("preference " + preferenceName + "=" + preferenceValue); }
        public void SavePreferences() { Call("save preferences"); }
        public void ResetSaveData() { savedFiles = new string[0]; }
        public void SetExternalSaveData(string clientSaveDirectory, string[] clientFullFilePaths) { saveFolder = clientSaveDirectory; savedFiles = clientFullFilePaths; }
        public bool GetStoredExternalFiles(string mphFilename, string storedFolderName, string destinationFolder) { return false; }
        public void OpenModel(string fileName, string password)
        {
            Call("open " + Path.GetFileName(fileName));
            if (ModelOpened != null)
                ModelOpened();
        }
        public void SaveModel(string fileName)
        {
            Call("save " + Path.GetFileName(fileName) + " with " + string.Join(", ", savedFiles.Select(Path.GetFileName)));
            WriteModel(fileName, true, savedFiles, saveFolder);
            Dirty = false;
        }
        public bool GetModelStatus(string expectedFileName) { return false; }
        public bool GetDirty() { return Dirty; }
        public void SetDirty(bool dirty) { Dirty = dirty; }
        public bool AcquireLock(string fileName) { Call("lock " + fileName); return true; }
        public bool IsReadOnly(string fileName) { return false; }
        public void CleanUpFileLock() { }
        public void ChangeMeshViewState(string viewState) { }
        public void ChangeCadRenderMode(string mode) { }
    }
}
