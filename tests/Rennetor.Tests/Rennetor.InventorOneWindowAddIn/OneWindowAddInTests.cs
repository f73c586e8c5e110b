/*
 * Tests of the Inventor One Window add-in, run through a host object that starts Inventor,
 * activates the add-in and records each desktop call as a string in Desktop.Calls. xUnit builds a
 * new instance per test, so each test gets its own work folder and host. The constructor also
 * switches the three save preferences off through the desktop's preference callback. Tests press
 * ribbon buttons, queue replies to dialogs with Answer and FileDialog.Answers, and call the
 * communicator as the desktop would. They then check Inventor's state, the add-in's static
 * settings and the recorded calls. OtherLiveLink gives the version gate a second LiveLink add-in
 * to find.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using Inventor;
using InventorHost;
using mgdeventapi;
using Rennetor.ComAddIn.AddIn;
using Rennetor.ComAddIn.AddIn.DesktopHostHandling.ManagedRenderEvents;
using Rennetor.InventorOneWindowAddIn;
using Rennetor.InventorOneWindowAddIn.FileHandling;
using Rennetor.InventorOneWindowAddIn.Properties;
using Xunit;
using File = System.IO.File;
using FileDialog = Inventor.FileDialog;

namespace Rennetor.Tests.OneWinInventor
{
    /// <summary>
    /// The One Window add-in in the example's Inventor, with the example's desktop from the point
    /// where the launcher stops under Mono.
    /// </summary>
    [Collection("Renderer events")]
    public class OneWindowAddInTests : IDisposable
    {
        /// <summary>
        /// This is the internal name of the environment that a new session makes active.
        /// </summary>
        private const string Analyze = "RENNETOR Multiphysics:Environment";
        /// <summary>
        /// These keys are switched off in the constructor; the new-session preference test reads
        /// them back as False.
        /// </summary>
        private static readonly string[] SaveOptions = { "save.invfile.saveinvfile", "save.invfile.savemphpath", "save.mphfile.embedinvfile" };
        /// <summary>
        /// The GUID suffix keeps the folders of separate test instances apart.
        /// </summary>
        private readonly string _workDir = Path.Combine(Path.GetTempPath(), "onewindow-" + Guid.NewGuid().ToString("N"));
        private readonly OneWindowHost _host;

        public OneWindowAddInTests()
        {
            Directory.CreateDirectory(_workDir);
            _host = new OneWindowHost(_workDir);
            // The host is started before the One Window part is activated; both happen before any
            // preference is sent.
            _host.Start();
            _host.ActivateOneWindow();
            foreach (string option in SaveOptions)
                CsCallbackCommands.PreferenceChanged(option, "off");
        }

        public void Dispose()
        {
            _host.Close();
        }

        private TabControl ViewTabs
        {
            // The tab control is reached through the add-in's embedded-controls handler, fetched
            // by its field name.
            get { return ((EmbeddedControlsHandler)_host.AddInPart("m_embeddedControlsHandler")).OptionalViewsTabControl; }
        }

        [Fact]
        public void RibbonTagsRunTheirViewsAndGoToTheDesktopOnceItRuns()
        {
            // Before a session exists, a view button still selects its tab, but no action reaches
            // the desktop.
            _host.Press("open_log_view", "openmodlibButton");
            Assert.Equal("log", ViewTabs.SelectedTab.Name);
            Assert.Empty(_host.Desktop.Calls.Where(c => c.StartsWith("action")));

            // Clearing after the new session leaves only the calls made by the two presses. The
            // library button is sent as "action openapplib", not under its own name.
            _host.NewSession();
            _host.Desktop.Calls.Clear();
            _host.Press("openmodlibButton", "show_table_view");
            Assert.Equal(new[] { "action openapplib", "action show_table_view" }, _host.Desktop.Calls);
            Assert.Equal("results_table", ViewTabs.SelectedTab.Name);

            // The post-processing toggles are one group, enabled while results are processed.
            Assert.False(_host.Button("evaluate3d").Enabled);
            // Switching the toolbar context to the plot-group tab enables the post-processing
            // group.
            _host.Communicator.UpdateToolbarContext("plotgroup3d_tab");
            // Pressing two toggles of the group in turn leaves only the last one pressed, and the
            // evaluate flag on CommandsHandler is cleared as well.
            _host.Press("evaluate3d", "line_dir");
            Assert.True(_host.Button("line_dir").Pressed);
            Assert.False(_host.Button("evaluate3d").Pressed);
            Assert.False(CommandsHandler.M_EvaluateButtonToggled);
            // Pressing a pressed toggle releases it.
            _host.Press("line_dir");
            Assert.False(_host.Button("line_dir").Pressed);
            // A toggle state set from the desktop side shows on the Inventor button.
            CsCallbackCommands.SetToggleState("plane_dir", true);
            Assert.True(_host.Button("plane_dir").Pressed);

            // Of the model-tree pair, only the pressed setting stays pressed, and the press is
            // forwarded as a desktop action.
            _host.Press("model_tree_settingsName");
            Assert.True(_host.Button("model_tree_settingsName").Pressed);
            Assert.False(_host.Button("model_tree_settingsNameId").Pressed);
            Assert.Contains("action model_tree_settingsName", _host.Desktop.Calls);
        }

        [Fact]
        public void ANewAnalysisStartsTheDesktopWhoseViewsAndProgressShowInInventor()
        {
            _host.NewSession();
            Assert.Equal(Analyze, _host.Application.UserInterfaceManager.ActiveEnvironment.InternalName);
            Assert.Same(_host.Part, _host.ModelingDocument);
            // Preference traffic is filtered out, leaving the two calls a new session makes. The
            // log entry shows the desktop process itself did not start here.
            Assert.Equal(new[] { "clear errors", "action new" }, _host.Desktop.Calls.Where(c => !c.StartsWith("preference") && c != "save preferences"));
            Assert.Contains("The desktop did not start.", File.ReadAllText(_host.LogFile));

            _host.Communicator.SetTitle("log", "Log of Model 1");
            _host.Communicator.ShowView("results_table");
            // A progress of 40 sets the bar's step; 100 closes the bar.
            _host.Communicator.ShowProgress(40);
            Assert.Equal(40, _host.Application.ProgressBar.Step);
            _host.Communicator.ShowProgress(100);
            Assert.True(_host.Application.ProgressBar.Closed);
            Assert.Equal("Log of Model 1", ViewTabs.TabPages["log"].Text);
            Assert.Equal("results_table", ViewTabs.SelectedTab.Name);
            // The reported height is the Inventor window's height minus 35.
            Assert.Equal(_host.Application.Height - 35, _host.Communicator.GetHeight());
            // The dockable windows are checked by title and in this order.
            Assert.Equal(new[] { "modeltree", "settings", "RENNETOR Multiphysics" },
                _host.Application.UserInterfaceManager.DockableWindows.Cast<DockableWindow>().Select(w => w.Title));
        }

        [Fact]
        public void AModelSavedWithThePartIsLinkedInItOpensFromItAndClosingAsksToSave()
        {
            _host.NewSession();
            string mph = Path.Combine(_workDir, "Bracket.mph");
            // The save-options form is answered by ticking three boxes, and the file dialog then
            // returns the model path. Marking the part dirty makes Save do its work.
            _host.Answer("SaveOptionsForm", form => OneWindowHost.Tick(form, "saveInvFileBox", "embedPathBox", "showDialogBox"));
            FileDialog.Answers.Enqueue(mph);
            _host.Part.Dirty = true;
            _host.Part.Save();

            // After the save, the part lists the model as linked, and the model archive's info.xml
            // entry carries the part's full path.
            Assert.Equal(new[] { mph }, FileHandler.ReadLinkedModels(_host.Part).Select(f => f.FullName));
            using (ZipArchive model = System.IO.Compression.ZipFile.OpenRead(mph))
            using (var info = new StreamReader(model.GetEntry("owinvdata/info.xml").Open()))
                Assert.Contains("<FullPath>" + _host.PartFile + "</FullPath>", info.ReadToEnd());
            Assert.Contains("save Bracket.mph with info.xml", _host.Desktop.Calls);
            Assert.False(_host.Part.Dirty);

            // The open-linked form is accepted, and Pump waits until the desktop has been told to
            // open the model.
            _host.Answer("OpenLinkedForm", form => ((Button)form.AcceptButton).PerformClick());
            _host.Press("open");
            Assert.True(OneWindowHost.Pump(() => _host.Desktop.Calls.Contains("open Bracket.mph")));

            // With both sides dirty, Cancel in the message box keeps the part open; No then closes
            // it, leaving no documents.
            _host.Desktop.Dirty = true;
            _host.Part.Dirty = true;
            _host.Answer("MessageBox", form => OneWindowHost.Click(form, "Cancel"));
            _host.Part.Close();
            Assert.Equal(1, _host.Application.Documents.Count);
            _host.Answer("MessageBox", form => OneWindowHost.Click(form, "No"));
            _host.Part.Close();
            Assert.Equal(0, _host.Application.Documents.Count);
        }

        [Fact]
        public void TheDesktopsGeometrySelectionsAndResultsReachInventor()
        {
            // A model without an Inventor file: a new part waits for the desktop's geometry.
            string mph = Path.Combine(_workDir, "Beam.mph");
            // The model is written without an Inventor file, so opening it asks for a part path,
            // which the queued dialog answer supplies.
            StandInDesktop.WriteModel(mph, false, new string[0]);
            FileDialog.Answers.Enqueue(Path.Combine(_workDir, "Beam.ipt"));
            Assert.True(FileHandler.OpenMphFile(mph));
            _host.StartDesktop();
            Assert.Equal("Beam.ipt", _host.ModelingDocument.DisplayName);
            string sat = Path.Combine(_workDir, "beam.sat");
            File.WriteAllText(sat, "SAT\nbody Beam solid\nvertex 1 0 0 0\nvertex 2 12 3 1.5\n");
            // Geometry 7 cannot be shown before it is transferred; after the transfer it becomes a
            // body named "7_0" that stays hidden.
            Assert.False(_host.Communicator.ShowGeometryInCad(7));
            _host.Communicator.TransferGeometryToCad(sat, 7);
            Assert.True(_host.Communicator.ShowGeometryInCad(7));
            SurfaceBody body = ((PartDocument)_host.ModelingDocument).ComponentDefinition.SurfaceBodies[1];
            Assert.Equal("7_0", body.Name);
            Assert.False(body.Visible);

            // The renderer's geometry call with the box's faces and six entity numbers yields six
            // selectable nodes in the "Geom" graphics.
            new RenderCommands((Rennetor.ComAddIn.AddIn.DesktopHostHandling.ICadEmbeddedDesktop)_host.AddInPart("m_ixteTiaHandler")).NewRenderGeom("geom1",
                Box.Vertexes, null, null, Box.Faces, null, null, null, Enumerable.Range(1, 6).ToList(), null, null, null, null, null, null, null);
            Assert.Equal(6, _host.Graphics("Geom").Cast<GraphicsNode>().Count(n => n.Selectable));
            // Entities 2 and 5 are highlighted, and the highlight set holds exactly those node
            // ids.
            _host.Communicator.HighlightSelected(2, new[] { 2, 5 }, true, -1, true);
            Assert.Equal(new[] { 2, 5 }, _host.HighlightSet().Cast<GraphicsNode>().Select(n => n.Id));

            // Filter 2 starts an interaction in which selecting preview nodes 3 and 4 is reported
            // to the desktop as boundaries [3,4]; filter -1 ends the interaction.
            _host.Communicator.ChangeSelectionFilter(2);
            InteractionEvents interaction = _host.Application.CommandManager.ActiveInteraction;
            ClientGraphics preview = interaction.InteractionGraphics.PreviewClientGraphics;
            interaction.SelectEvents.Select(preview[3], preview[4]);
            Assert.Equal("select points [] edges [] boundaries [3,4] domains [] True", _host.Desktop.Calls.Last());
            _host.Communicator.ChangeSelectionFilter(-1);
            Assert.Null(_host.Application.CommandManager.ActiveInteraction);

            // The renderer's plot of a temperature, NaN at the box's last corner, over the values' own range.
            MgdRendererEventManager.GetInstance().raise_OnMgdRendererEvent(new MgdEventRenderPlotData
            {
                RendererEventType = MgdRendererEventType.RenderPlotData, PlotTag = "pg1/surf1", PlotType = MgdPlotType.TriangleData,
                Coordinates = Box.Vertexes, Elements = Box.Faces.SelectMany(f => f).ToArray(),
                Values = Enumerable.Range(0, 8).Select(i => i == 7 ? double.NaN : 300.0 + 10 * i).ToArray(), ColorTableName = "Rainbow", ShowLegend = true
            });
            // The plot gives one triangle set: 8 corners, and 18 indices from the flattened box
            // faces.
            TriangleGraphics triangles = _host.Graphics("Results").Cast<GraphicsNode>().SelectMany(n => n.OfType<TriangleGraphics>()).Single();
            Assert.Equal(8, triangles.CoordinateSet.Count);
            Assert.Equal(18, triangles.CoordinateIndexSet.Count);
            // Colours are three bytes per corner over the range 300 to 360 of the non-NaN values.
            // Corner 0 at 300, the minimum, is blue.
            Assert.Equal(new byte[] { 0, 0, 255 }, triangles.ColorSet.Colors.Take(3));
            // Skipping 18 bytes (6 corners × 3) leaves corner 6 at 360, the maximum, shown red,
            // and corner 7, the NaN, shown grey.
            Assert.Equal(new byte[] { 255, 0, 0, 128, 128, 128 }, triangles.ColorSet.Colors.Skip(18));
            // Showing results hides the geometry graphics, and the legend's first two labels run
            // from maximum down to minimum.
            Assert.True(_host.Graphics("Results").Visible);
            Assert.False(_host.Graphics("Geom").Visible);
            Assert.Equal(new[] { "360", "300" }, _host.Graphics("Results").Cast<GraphicsNode>().SelectMany(n => n.OfType<TextGraphics>()).Select(t => t.Text).Take(2));
        }

        [Fact]
        public void TheSaveOptionsFollowTheDesktopsPreferencesBothWays()
        {
            _host.NewSession();
            // The constructor's "off" values arrive as False, and savemphpath is sent twice. The
            // dialog preference is True, and saving the preferences follows them all.
            Assert.Equal(new[] { "save.invfile.savemphpath=False", "save.invfile.saveinvfile=False", "save.invfile.savemphpath=False",
                "save.mphfile.embedinvfile=False", "save.optionsdialog.showwhensave=True" },
                _host.Desktop.Calls.Where(c => c.StartsWith("preference ")).Select(c => c.Substring("preference ".Length)));
            Assert.Equal("save preferences", _host.Desktop.Calls.Last(c => c.Contains("preference")));

            // Only "off" or "false" turns an option off, whatever its case and spaces; keys not of saving are not options.
            CsCallbackCommands.PreferenceChanged("save.invfile.saveinvfile", "yes");
            CsCallbackCommands.PreferenceChanged("save.optionsdialog.showwhensave", " OFF ");
            CsCallbackCommands.PreferenceChanged("general.invfile.savemphpath", "on");
            // "yes" leaves saving on, " OFF " turns the dialog off, and a key outside the save
            // group leaves the embed setting false.
            Assert.True(Settings.Default.SaveInvFile);
            Assert.False(Settings.Default.ShowSaveOptionsDialog);
            Assert.False(Settings.Default.EmbedPathInInvFile);
            // A handler built with null returns an empty string when it is given a key array.
            Assert.Equal("", new PreferenceHandler(null).PreferenceChanged(new[] { "save.invfile.saveinvfile" }));
            // Settings.Default is static and outlives this test instance, so the dialog preference
            // is turned back on.
            CsCallbackCommands.PreferenceChanged("save.optionsdialog.showwhensave", "on");
        }

        [Fact]
        public void TheVersionGateLoadsTheCopyOfTheNewestLiveLinksVersion()
        {
            System.Reflection.Assembly oneWindow = typeof(OneWindowAutomation).Assembly;
            // With no other LiveLink present, this copy loads.
            Assert.True(VersionHandler.LoadThisOneWindowVersion(_host.Application, oneWindow));

            // A LiveLink of another version only: this copy does not load; with the LiveLink of its version too, it does.
            ApplicationAddIn other = _host.Application.ApplicationAddIns.Add("{6F1D2E5A-0000-4000-8000-00000000A001}", "RENNETOR LiveLink (other version)",
                typeof(OtherLiveLink).Assembly.Location, typeof(OtherLiveLink).FullName);
            // With a LiveLink of another version active beside this host's own add-in, this copy
            // still loads.
            other.Activate();
            Assert.True(VersionHandler.LoadThisOneWindowVersion(_host.Application, oneWindow));
            // Under Mono the LiveLink's deactivation ends with ReleaseComObject's refusal, after its work.
            Assert.Throws<ArgumentException>(() => _host.AddIn.Deactivate());
            // Once this host's own add-in is deactivated, only the other version remains, and this
            // copy does not load.
            Assert.False(VersionHandler.LoadThisOneWindowVersion(_host.Application, oneWindow));
        }

        [Fact]
        public void ADocumentLinksEachModelFileOnceAndListsTheOnesThatExist()
        {
            var document = (global::Inventor.Document)_host.Application.Documents.Add(DocumentTypeEnum.kPartDocumentObject);
            Assert.Empty(FileHandler.ReadLinkedModels(document));
            string first = Path.Combine(_workDir, "a.mph"), second = Path.Combine(_workDir, "b.mph");
            // Only the first model file exists on disk; links are added for both.
            File.WriteAllText(first, "");
            Assert.True(FileHandler.AddModelLink(document, new FileInfo(first)));
            Assert.True(FileHandler.AddModelLink(document, new FileInfo(second)));
            // Linking the first file again succeeds without adding an entry: splitting on the tag
            // gives one more piece than there are entries, so 3 pieces mean 2 links.
            Assert.True(FileHandler.AddModelLink(document, new FileInfo(first)));
            string links = document.PropertySets["owinvdata"]["info.xml"].Expression;
            Assert.Equal(2, links.Split(new[] { "<LinkedModel>" }, StringSplitOptions.None).Length - 1);
            // The second link's entry precedes the first's in the stored text.
            Assert.True(links.IndexOf("b.mph") < links.IndexOf("a.mph"));
            // Listing skips the linked file that does not exist.
            Assert.Equal(new[] { first }, FileHandler.ReadLinkedModels(document).Select(f => f.FullName));
            Assert.True(FileHandler.RemoveLinkedModels(document));
            Assert.Empty(FileHandler.ReadLinkedModels(document));
        }
    }

    /// <summary>A LiveLink add-in of another version, as the version gate sees one: an automation with the parameter-list handlers.</summary>
    public class OtherLiveLink : ApplicationAddInServer
    {
        /// <summary>
        /// All members are empty. Automation returns the instance itself, so the version gate finds
        /// the parameter-list handler methods on it.
        /// </summary>
        public void Activate(ApplicationAddInSite addInSiteObject, bool firstTime) { }
        public void Deactivate() { }
        public void ExecuteCommand(int commandID) { }
        public object Automation { get { return this; } }
        public object Addin { get { return this; } }
        public void SetActiveParameterListHandler(object handler) { }
        public object GetParameterListHandler() { return null; }
    }
}
