/*
 * Exercises the Inventor LiveLink add-in through its host. Each test gets a fresh temporary folder
 * and a started Host whose Bridge, an IBidirectionalService, writes its temporary files there;
 * Dispose stops the host and deletes the folder. Most tests call the bridge the way a solver
 * would: they export, set equations, query parameters, select, save and open documents, and then
 * read the result or the text left by getLastError and getLastWarnings. The selection tests go
 * through the add-in's ribbon button, save the part and read the selections back from the file,
 * once after restarting the host with the add-in's static dialog and dictionary cleared. The last
 * test checks TreeDataGridView rows without Inventor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Inventor;
using File = System.IO.File;
using InventorHost;
using Rennetor.Bidirectional.Base;
using Rennetor.CadInterface.CsTreeGridView;
using Rennetor.CadInterface.Selections;
using Xunit;

namespace Rennetor.Tests.Inventor
{
    /// <summary>
    /// The Inventor LiveLink add-in, activated by the host example on the Inventor stand-in with
    /// its part: a box d0 x d1 x d2 (100, 50, 20 mm) and the user parameter wall = d2 / 4.
    /// </summary>
    public class InventorLiveLinkTests : IDisposable
    {
        /// <summary>
        /// A GUID in the name gives each test instance its own folder.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "InventorLiveLinkTests" + Guid.NewGuid().ToString("N"));
        private readonly Host _host;
        private readonly IBidirectionalService _bridge;

        public InventorLiveLinkTests()
        {
            Directory.CreateDirectory(_dir);
            _host = new Host(_dir);
            // The host is started before its Bridge is read and pointed at the folder, an order
            // the restart test repeats.
            _host.Start();
            _bridge = _host.Bridge;
            _bridge.setTempDir(_dir);
        }

        public void Dispose()
        {
            // Stops the host first, then removes the folder and everything written to it.
            _host.Stop();
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// Returns a path in the test folder for an association file and creates the file empty if
        /// it is absent. Calling it again with the same name returns the same file.
        /// </summary>
        private string Assoc(string name)
        {
            string file = Path.Combine(_dir, name);
            if (!File.Exists(file)) File.WriteAllText(file, "");
            return file;
        }

        [Fact]
        public void Activate_StopsOlderOneWindowAndAddsTheRibbon()
        {
            // After activation, the first registered add-in is no longer set to load
            // automatically.
            Assert.False(_host.Application.ApplicationAddIns[1].LoadAutomatically);
            Assert.Equal("AddinWrapper", _host.AddIn.Automation.GetType().Name);
            // The Part ribbon gains the LiveLink tab and panel, with four buttons in this order.
            RibbonPanel panel = _host.Application.UserInterfaceManager.Ribbons["Part"].RibbonTabs["id_TabRennetorLiveLink"].RibbonPanels["id_PanelRennetorLiveLink"];
            Assert.Equal(new[] { "id_RennetorParametersPart", "id_RennetorSelectionsPart", "id_RennetorApplicationsLibrary", "id_RennetorRunApplication" },
                panel.CommandControls.Cast<CommandControl>().Select(c => c.InternalName));
        }

        [Fact]
        public void ParametersButton_SavesTheChosenListInTheFileAndLoadsItOnOpen()
        {
            // Chooses d0, d1 and wall through the parameters button.
            _host.RunParametersButton(new[] { "d0", "d1", "wall" });

            string warning = "";
            // wall is driven by an equation, so its row cannot be chosen.
            Assert.Equal(new[] { "d0", "mm", "100", "d1", "mm", "50" }, _bridge.getParameterInfo(null, ref warning));
        }

        [Fact]
        public void Export_WritesASatAndTxtPerBody_AndOnlyTheLabelOfAnUnchangedBody()
        {
            // For the single body, exportModel3 returns two files: a geometry file with vertex
            // records and a text file of labels such as instance, face and selection names.
            List<string> first = _bridge.exportModel3(Assoc("a.assoc"), 0);
            Assert.Equal(2, first.Count);
            Assert.Contains("vertex", File.ReadAllText(first[0]));
            string txt = File.ReadAllText(first[1]);
            Assert.Contains("InstanceID: AAA1", txt);
            Assert.Contains("FaceId: ", txt);
            Assert.Contains("SelectionName: Steel", txt);

            // Exporting again to the same association file with nothing changed reports the body
            // by id as unchanged.
            Assert.Contains("UnchangedBodyId: 1", File.ReadAllText(_bridge.exportModel3(Assoc("a.assoc"), 0)[1]));

            // After d0 is set to 120 mm, the body is written in full again and keeps its instance
            // id.
            Assert.Equal(1, _bridge.setEquations(1, new[] { "d0" }, new[] { "120 mm" }));
            string changed = File.ReadAllText(_bridge.exportModel3(Assoc("a.assoc"), 0)[1]);
            Assert.DoesNotContain("UnchangedBodyId", changed);
            Assert.Contains("InstanceID: AAA1", changed);
        }

        [Fact]
        public void ObjectTypeFilter_WithoutSolids_ExportsNothing()
        {
            // Under object type filter 4 the export finds no geometry, returns an empty list and
            // names that reason as the error.
            _bridge.setObjectTypeFilter(4);
            Assert.Empty(_bridge.exportModel2(Assoc("b.assoc")));
            Assert.Equal("The_Inventor_document_contains_no_geometry", _bridge.getLastError());
        }

        [Fact]
        public void SetEquations_UpdatesThroughExpressions_AndWarnsOfUnknownNames()
        {
            // d1 = d0 / 4 gives 25 mm, held in Inventor's internal centimetres as 2.5. The unknown
            // name still lets the call return 1 and is listed in the warnings after an X# prefix.
            Assert.Equal(1, _bridge.setEquations(2, new[] { "d1", "nosuch" }, new[] { "d0 / 4", "3" }));
            Assert.Equal("The_following_parameters_were_not_found_in_Inventor_X#nosuch\0\0", _bridge.getLastWarnings());
            Assert.Equal(2.5, _host.Part.ComponentDefinition.Parameters.ModelParameters["d1"]._Value, 6);
        }

        [Fact]
        public void SetEquations_OnAnAssembly_KeepTheUpdatesWhenTheLastNameIsUnknown()
        {
            // An assembly with one occurrence of the part is added, and in it the part's d1 is
            // addressed as d1.Bracket.ipt.
            var assembly = (AssemblyDocument)_host.Application.Documents.Add(DocumentTypeEnum.kAssemblyDocumentObject);
            assembly.ComponentDefinition.AddOccurrence((Document)_host.Part, 0, 0, 0);
            Assert.Equal(1, _bridge.setEquations(2, new[] { "d1.Bracket.ipt", "nosuch" }, new[] { "30 mm", "3" }));
            Assert.Equal("The_following_parameters_were_not_found_in_Inventor_X#nosuch\0\0", _bridge.getLastWarnings());
            // 30 mm is applied as 3.0 cm even though the last name in the call is unknown.
            Assert.Equal(3.0, _host.Part.ComponentDefinition.Parameters.ModelParameters["d1"]._Value, 6);
        }

        [Fact]
        public void ParameterNames_NameDotFile_AddressTheActiveFileOnly()
        {
            string warning = "";
            // Only the name carrying the part's own file name is returned with its unit and value;
            // d0.Other.ipt is dropped.
            Assert.Equal(new[] { "d0.Bracket.ipt", "mm", "100" }, _bridge.getParameterInfo(new[] { "d0.Bracket.ipt", "d0.Other.ipt" }, ref warning));

            // Setting a part's parameter takes the whole name, file included.
            _bridge.setEquations(1, new[] { "d0.Bracket.ipt" }, new[] { "1 mm" });
            // The file-qualified name ends up in the warnings after the X# prefix.
            Assert.Contains("X#d0.Bracket.ipt", _bridge.getLastWarnings());
        }

        [Fact]
        public void GeomUnit_AndQueries()
        {
            // Code 1 gives the length unit and 2 gives the angle unit; 3 gives an empty string and
            // sets Internal_error.
            Assert.Equal("mm", _bridge.getGeomUnit(1));
            Assert.Equal("deg", _bridge.getGeomUnit(2));
            Assert.Equal("", _bridge.getGeomUnit(3));
            Assert.Equal("Internal_error", _bridge.getLastError());
            // objectType is answered with a code as text, and fileName with the part's full path.
            Assert.Equal("12", _bridge.queryFeatureType("objectType"));
            Assert.Equal(_host.PartFile, _bridge.queryFeatureType("fileName"));
        }

        [Fact]
        public void SelectDocument_SetsMemberAndRepresentations_OrTellsWhatIsMissing()
        {
            // Five values: the file, a member name, then three representation names. On success
            // getActiveDocument echoes them with the full path, null separated.
            Assert.Equal(1, _bridge.selectDocument(5, new[] { "Bracket.ipt", "Bracket-02", "Section", "Master", "Master" }));
            Assert.Equal(_host.PartFile + "\0Bracket-02\0Section\0Master\0Master\0\0", _bridge.getActiveDocument(0));

            // Each failure returns 0 and names what was missing: an unknown member, then an
            // unknown representation with a blank member, then a file that is not open.
            Assert.Equal(0, _bridge.selectDocument(5, new[] { "Bracket.ipt", "Bracket-09", "Default", "Master", "Master" }));
            Assert.Equal("The_specified_table_record_can_not_be_found_in_the_Inventor_document", _bridge.getLastError());
            Assert.Equal(0, _bridge.selectDocument(5, new[] { "Bracket.ipt", " ", "NoView", "Master", "Master" }));
            Assert.Equal("One_or_more_of_the_specified_representations_could_not_be_found_in_the_Inventor_document", _bridge.getLastError());
            Assert.Equal(0, _bridge.selectDocument(5, new[] { "Other.ipt", " ", " ", " ", " " }));
            Assert.Equal("The_specified_document_is_not_open_in_Inventor", _bridge.getLastError());
        }

        [Fact]
        public void SaveCloseOpenQuit()
        {
            string copy = Path.Combine(_dir, "Copy.ipt");
            // Saves a copy and closes the part, fails to open a missing file, opens the copy, and
            // quits.
            Assert.Equal(1, _bridge.saveModel(copy));
            Assert.Equal(1, _bridge.close());
            // With no document open, getActiveDocument returns null and sets an error.
            Assert.Null(_bridge.getActiveDocument(0));
            Assert.Equal("No_document_open_in_Inventor", _bridge.getLastError());
            Assert.Equal(0, _bridge.openModel(Path.Combine(_dir, "missing.ipt")));
            // The failed open leaves null-separated error details.
            Assert.Equal("Open_model_failed\0\0", _bridge.getLastErrorDetails());
            Assert.Equal(1, _bridge.openModel(copy));
            Assert.Equal(copy, _host.Application.ActiveDocument.FullFileName);
            _bridge.quit();
            Assert.Equal(0, _host.Application.Documents.Count);
        }

        [Fact]
        public void Selections_AreExported_SavedInTheDocumentAndReadBack()
        {
            SurfaceBody body = _host.Part.ComponentDefinition.SurfaceBodies[1];
            // Selecting the second face and running the selections button stores it as a named
            // face selection.
            _host.Part.SelectSet.Select(body.Faces[2]);
            ((ButtonDefinition)_host.Application.CommandManager.ControlDefinitions["id_RennetorSelectionsPart"]).Execute();
            // The export labels the selection with the face's TransientKey.
            Assert.Contains("FaceSel: " + body.Faces[2].TransientKey, File.ReadAllText(_bridge.exportModel3(Assoc("s.assoc"), 0)[1]));

            // Saving writes the selections into the part file, where StoredSelections reads them
            // back.
            _host.Part.Save();
            DocumentDictionary selections = StoredSelections(_host.Part);
            // Stored selections are keyed by file, then by selection name, and each entry keeps
            // the face's reference key.
            SelectionEntityObject face = selections[_host.PartFile]["FaceSelection1.Bracket.ipt"].Single();
            Assert.Equal(SelectionEntityObject.FACE, face.SelectionEntityType);
            byte[] key = face.EntityId;
            object matchType;
            // Binding that key again gives back the same face object.
            Assert.Same(body.Faces[2], _host.Part.ReferenceKeyManager.BindKeyToObject(ref key, 0, out matchType));
        }

        /// <summary>
        /// Loads the part's stored selection stream through SelectionHandler and deserializes it,
        /// failing the test if nothing was stored.
        /// </summary>
        private DocumentDictionary StoredSelections(Document part)
        {
            System.IO.Stream stream;
            Assert.True(new SelectionHandler(_host.Application).LoadSelectionsFromInventorFile(part, out stream));
            return SelectionUI.DeserializeSelections(stream);
        }

        [Fact]
        public void Selections_OfAPartReopenedInANewSession_AreExported()
        {
            _host.Part.SelectSet.Select(_host.Part.ComponentDefinition.SurfaceBodies[1].Faces[2]);
            ((ButtonDefinition)_host.Application.CommandManager.ControlDefinitions["id_RennetorSelectionsPart"]).Execute();
            _host.Part.Save();
            string saved = Path.Combine(_dir, "Saved.ipt");
            File.Copy(_host.PartFile, saved);

            // Inventor is started again (a new process): the add-in's statics start with no dialog and no selections.
            _host.Stop();
            // Disposing the dialog and clearing the dictionary leaves the statics as a new process
            // would have them.
            SelectionUI.m_SelectionDialog.Dispose();
            SelectionUI.m_SelectionDialog = null;
            SelectionUI.documentDictionary.Clear();
            _host.Start();
            IBidirectionalService bridge = _host.Bridge;
            bridge.setTempDir(_dir);
            // The copy is opened from disk, so its selections can come only from the file.
            Document part = _host.Application.Documents.Open(saved);

            // The reopened face's TransientKey appears, along with the Steel selection seen in the
            // first export.
            string txt = File.ReadAllText(bridge.exportModel3(Assoc("r.assoc"), 0)[1]);
            Assert.Contains("SelectionName: FaceSelection1.Bracket.ipt", txt);
            Assert.Contains("FaceSel: " + ((PartDocument)part).ComponentDefinition.SurfaceBodies[1].Faces[2].TransientKey, txt);
            Assert.Contains("SelectionName: Steel", txt);
        }

        [Fact]
        public void Selections_FromDataThatIsNoSelectionList_AreEmpty()
        {
            // Bytes that are no selection list deserialize to an empty dictionary, and a part
            // never given selections loads none.
            Assert.Empty(SelectionUI.DeserializeSelections(new MemoryStream(new byte[] { 1, 2, 3 })));
            Assert.False(new SelectionHandler(_host.Application).LoadSelectionsFromInventorFile(_host.Part, out System.IO.Stream stream));
        }

        [Fact]
        public void Selections_ANameAddedWithoutAnEntity_TakesAndDropsAFace()
        {
            object face = _host.Part.ComponentDefinition.SurfaceBodies[1].Faces[2];
            // Created with a file and a selection name but no entity; adding and then removing the
            // face updates that name's list.
            var selections = new DocumentDictionary(_host.PartFile, "FaceSelection1.Bracket.ipt");
            selections.Add(_host.PartFile, "FaceSelection1.Bracket.ipt", face);
            Assert.Contains(selections[_host.PartFile]["FaceSelection1.Bracket.ipt"], e => e.entity == face);
            selections.Remove(_host.PartFile, "FaceSelection1.Bracket.ipt", face);
            Assert.DoesNotContain(selections[_host.PartFile]["FaceSelection1.Bracket.ipt"], e => e.entity == face);
        }

        [Fact]
        public void TreeGrid_NodesKeepTheirRows_AndCollapsingHidesTheChildren()
        {
            // With AllowUserToAddRows off, only node rows are counted.
            var grid = new TreeDataGridView { AllowUserToAddRows = false };
            grid.Columns.Add("name", "name");
            grid.Columns.Add(new System.Windows.Forms.DataGridViewCheckBoxColumn { Name = "transfer" });
            TreeDataGridViewNode first = grid.Nodes.Add("first", null);
            TreeDataGridViewNode second = grid.Nodes.Add("second", null);
            // A child added after second still sits directly under first, at row index 1.
            TreeDataGridViewNode child = first.ChildNodes.Add("child", true);
            // Hiding first's check box leaves its transfer cell null, while child keeps the true
            // value it was added with.
            first.HideCheckBox = true;

            Assert.Equal(new[] { "first", "child", "second" }, grid.Rows.Cast<System.Windows.Forms.DataGridViewRow>().Select(r => (string)r.Cells[0].Value));
            Assert.Equal(1, child.Index);
            Assert.Null(first.Cells["transfer"].Value);
            Assert.Equal(true, child.Cells["transfer"].Value);
            // Collapsing hides the child row but leaves the top-level node visible.
            grid.CollapseAllNodes();
            Assert.False(child.Visible);
            Assert.True(second.Visible);
        }
    }
}
