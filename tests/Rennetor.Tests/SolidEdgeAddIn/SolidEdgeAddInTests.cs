using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Rennetor.Bidirectional.Base;
using Rennetor.SolidEdgeAddIn.Common;
using SolidEdgeFramework;
using SolidEdgeHost;
using Xunit;

namespace Rennetor.Tests.SolidEdge
{
    /// <summary>
    /// The Solid Edge add-in, connected by the host example on the Solid Edge stand-in with its
    /// part Bracket.par (mm and degrees): Width 40, Height 25, Depth = Width/2, Angle 30, Count 4
    /// (no unit), the dimension Thickness 5, a steel box body with faces 101-106, edges 107-118
    /// and vertices 119-126.
    /// </summary>
    public class SolidEdgeAddInTests : IDisposable
    {
        /// <summary>
        /// A fresh folder per test instance keeps each test's part and exported files apart.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "SolidEdgeAddInTests" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own started Host and
        /// an unchanged Bracket.par; tests drive the add-in through its Parameters button and
        /// dialog or through the bridge, then check the part, registry, files or INI.
        /// </summary>
        private readonly Host _host;
        private readonly IBidirectionalService _bridge;

        public SolidEdgeAddInTests()
        {
            _host = new Host(_dir);
            _host.Start();
            _bridge = _host.Bridge;
        }

        public void Dispose()
        {
            _host.Stop();
            // The recursive delete also removes anything the test exported into the folder.
            Directory.Delete(_dir, true);
        }

        /// <summary>
        /// Reads a named value as stored in the part, in metres for lengths: Width 40 mm reads
        /// 0.04.
        /// </summary>
        private double Value(string name)
        {
            object item = ((VariableList)((Variables)_host.Part.Variables).Query(name, null, null, null)).Item(1);
            var dimension = item as SolidEdgeFrameworkSupport.Dimension;
            // A dimension and a variable are different types, so the item is tried as a dimension
            // first.
            return dimension != null ? dimension.Value : ((variable)item).Value;
        }

        [Fact]
        public void Connect_AddsTheParametersButtonToEachEnvironmentAndRegistersTheAddIn()
        {
            Assert.Same(_host.AddIn, _host.AddInInstance.Object);
            // Single fails unless each environment has exactly one command bar; its first control
            // must be the Parameters button.
            foreach (string environment in new[] { "Part", "DMPart", "Assembly", "SheetMetal", "DMSheetMetal" })
                Assert.Equal("Parameters", _host.AddInInstance.GetCommandBars(environment).Single().Controls.Item(1).Caption);

            // Registering writes the AutoConnect value and the environment category key;
            // unregistering must leave no keys at all.
            _host.Register(true);
            List<string> keys = _host.ReadRegistration();
            Assert.Contains(": AutoConnect=1", keys);
            Assert.Contains("\\environment categories\\{26618396-09d6-11d1-ba07-080036230602}", keys, StringComparer.OrdinalIgnoreCase);
            _host.Register(false);
            Assert.Empty(_host.ReadRegistration());
        }

        [Fact]
        public void ParametersButton_ListsTheVariablesAndSavesTheChosenListInThePart()
        {
            var rows = new List<string>();
            // Runs when the dialog opens: records each row that has a name as its first four cells
            // joined by "|", marks a read-only transfer cell as locked, then ticks Width and
            // Thickness.
            _host.OnDialog(grid =>
            {
                rows.AddRange(grid.Rows.Cast<DataGridViewRow>().Where(row => row.Cells[1].Value != null)
                    .Select(row => string.Join("|", row.Cells.Cast<DataGridViewCell>().Take(4).Select(cell => cell.Value)) + (row.Cells[4].ReadOnly ? "|locked" : "")));
                Host.ClickTransferBox(grid, "Width");
                Host.ClickTransferBox(grid, "Thickness");
            });
            _host.PressButton("Part");

            // Depth, defined as Width/2, is locked; Count has no unit; Thickness appears as a
            // dimension.
            Assert.Equal(new[] { "Var|Width|40 mm|", "Var|Height|25 mm|", "Var|Depth|20 mm|Width/2|locked", "Var|Angle|30 deg|", "Var|Count|4|", "Dim|Thickness|5 mm|" }, rows);
            Assert.Equal(new[] { "Width", "Thickness" }, _host.ParameterList(_host.PartFile));
            _host.Part.Save();
            // Reading the list again after reopening shows it was stored in the saved part file.
            _host.Reopen();
            Assert.Equal(new[] { "Width", "Thickness" }, _host.ParameterList(_host.PartFile));
        }

        [Fact]
        public void Save_ClearsTheStoredListWhenSavingInTheFileIsOff()
        {
            _host.OnDialog(grid => Host.ClickTransferBox(grid, "Height"));
            _host.PressButton("Part");
            _host.Part.Save();

            ((global::Rennetor.SolidEdgeAddIn.SolidEdgeAddIn)_host.AddIn)._RibbonUI.SetSaveInCadFileFlag(false);
            _host.Part.Save();
            _host.Reopen();
            Assert.Empty(_host.ParameterList(_host.PartFile));
        }

        [Fact]
        public void SetEquations_SetsValuesGivenInDocumentUnitsAndNothingWhenANameIsMissing()
        {
            // The first argument is the count of names; a name may be quoted and qualified with
            // the file name. 50 in mm becomes 0.05 m and 2.5 becomes 0.0025 m.
            Assert.Equal(1, _bridge.setEquations(2, new[] { "\"Width.Bracket.par\"", "Thickness" }, new[] { "50", "2.5" }));
            Assert.Equal(0.05, Value("Width"), 12);
            Assert.Equal(0.0025, Value("Thickness"), 12);

            // A missing name still returns 1 but sets nothing: Width stays 0.05, not 0.06, and the
            // warning names Nope.
            Assert.Equal(1, _bridge.setEquations(2, new[] { "Width", "Nope" }, new[] { "60", "1" }));
            Assert.StartsWith("The_following_parameters_were_not_found_in_Solid_Edge_X#Nope", _bridge.getLastWarnings());
            Assert.Equal(0.05, Value("Width"), 12);

            // After the distance unit changes, input follows it: 2 is now stored as 0.0508 m.
            _host.Part.UnitsOfMeasure.Item(UnitTypeConstants.igUnitDistance).Units = 5;
            _bridge.setEquations(1, new[] { "Height" }, new[] { "2" });
            Assert.Equal(0.0508, Value("Height"), 12);
        }

        [Fact]
        public void GetParameterInfo_GivesNameUnitValueAndKeepsTheNamesForTheNextTransfer()
        {
            string warning = "";
            // The result is flat triples of name, unit and value; Missing gives no triple, and
            // Count has an empty unit.
            Assert.Equal(new[] { "Width", "mm", "40", "Angle", "deg", "30", "Count", "", "4" }, _bridge.getParameterInfo(new[] { "Width", "Angle", "Count", "Missing" }, ref warning));
            _host.Part.UnitsOfMeasure.Item(UnitTypeConstants.igUnitDistance).Units = 16;
            // With null the names from the previous call are used again, and Width 40 mm now reads
            // 4 cm.
            Assert.Equal(new[] { "Width", "cm", "4", "Angle", "deg", "30", "Count", "", "4" }, _bridge.getParameterInfo(null, ref warning));
            Assert.Equal("cm", _bridge.getGeomUnit(1));
            Assert.Equal("deg", _bridge.getGeomUnit(2));
        }

        [Fact]
        public void ExportModel_WritesTheBodyWithItsEntitiesAndMaterialAndKeepsItsLabel()
        {
            string assoc = Path.Combine(_dir, "model.assoc");
            // Two files: the body listing first, then the association text.
            List<string> files = _bridge.exportModel2(assoc);
            Assert.Equal(2, files.Count);
            Assert.Contains("face 101", File.ReadAllLines(files[0]));
            string[] text = File.ReadAllLines(files[1]);
            Assert.Equal(new[] { "Version: 2", "LengthUnit: m", "CheckMissingPSIDs: true", "Transform: None", "InstanceID: Obj1", "FaceId:  101, -1, 101" }, text.Take(6));
            // 26 Id lines: 6 faces, 12 edges and 8 vertices.
            Assert.Equal(26, text.Count(line => line.Contains("Id:  ")));
            Assert.Equal(new[] { "SelectionId: Solid Edge Materials Steel", "SelectionName: Steel", "SelectionLevel: 3", "InstanceIDSel: Obj1", "BodySel: BodyMinVertex$119" }, text.Skip(31));

            files = _bridge.exportModel2(assoc);
            // Exporting again to the same path keeps the label Obj1.
            Assert.Contains("VertexId:  126, 126, 126", File.ReadAllLines(files[1]));
            Assert.Contains("InstanceID: Obj1", File.ReadAllLines(files[1]));
        }

        [Fact]
        public void ExportModel_OfAnAssemblyWritesEachOccurrencesBodiesAtItsPlace()
        {
            var assembly = (SolidEdgeAssembly.AssemblyDocument)_host.Application.Documents.Add("SolidEdge.AssemblyDocument");
            assembly.Occurrences.AddByFilename(_host.PartFile);
            // Metres in the move (0.1 and 0.025) appear as 100 and 25 in the second body's
            // transform.
            assembly.Occurrences.AddByFilename(_host.PartFile).Move(0.1, 0, 0.025);
            assembly.SaveAs(Path.Combine(_dir, "Frame.asm"));

            List<string> files = _bridge.exportModel2(Path.Combine(_dir, "frame.assoc"));
            // Two files for each of the two occurrences.
            Assert.Equal(4, files.Count);
            Assert.Contains("Transform: 1,0,0,0,0,1,0,0,0,0,1,0,0,0,0,1", File.ReadAllLines(files[1]));
            Assert.Contains("Transform: 1,0,0,100.000000,0,1,0,0,0,0,1,25.000000,0,0,0,1", File.ReadAllLines(files[3]));
            Assert.Contains("InstanceID: Obj2", File.ReadAllLines(files[3]));
        }

        [Fact]
        public void ExportModel_RestoresTheUsersParasolidOptions()
        {
            string ini = Path.Combine(new SEInstallDataLib.SEInstallDataClass().GetInstalledPath(), "PSXMT.INI");
            // User values set before the export; it must write them back afterwards.
            Win32.WritePrivateProfileString("Options", "Parasolid Version", "31.0", ini);
            Win32.WritePrivateProfileString("Options", "ExportDisplayedParts", "0", ini);
            _bridge.exportModel2(Path.Combine(_dir, "model.assoc"));
            var value = new StringBuilder(100);
            // The call returns the character count, 4 for "31.0".
            Assert.Equal(4u, Win32.GetPrivateProfileString("Options", "Parasolid Version", "", value, 100, ini));
            Assert.Equal("31.0", value.ToString());
            Win32.GetPrivateProfileString("Options", "ExportDisplayedParts", "", value, 100, ini);
            Assert.Equal("0", value.ToString());
        }

        [Fact]
        public void DocumentOperations_SaveSelectCloseOpenAndReportTheActiveDocument()
        {
            string copy = Path.Combine(_dir, "Copy.par");
            // The partial name "Brack" finds the open part; an unknown name returns 0 and leaves
            // an error.
            Assert.Equal(1, _bridge.selectDocument(1, new[] { "Brack" }));
            Assert.Equal(0, _bridge.selectDocument(1, new[] { "Other.par" }));
            Assert.Equal("The_specified_document_is_not_open_in_Solid_Edge", _bridge.getLastError());
            Assert.Equal(1, _bridge.saveModel(copy));
            // The active document comes back as its full path followed by two NUL characters.
            Assert.Equal(copy + "\0\0", _bridge.getActiveDocument(0));
            Assert.Equal(1, _bridge.close());
            // Closing leaves no open document, and the active document becomes an empty string.
            Assert.Equal(0, _host.Application.Documents.Count);
            Assert.Equal("", _bridge.getActiveDocument(0));

            // A '?' opens in test mode, where only the file name is reported. openModel ends by
            // releasing the revision manager, which Mono refuses for the stand-in's objects.
            Assert.Throws<ArgumentException>(() => _bridge.openModel(copy + "?"));
            Assert.Equal("Copy.par\0\0", _bridge.getActiveDocument(0));
            // Opening a missing file throws and leaves the error details.
            Assert.Throws<ArgumentException>(() => _bridge.openModel(Path.Combine(_dir, "None.par")));
            Assert.Equal("Failed to open document in Solid Edge.\0\0", _bridge.getLastErrorDetails());
            _bridge.quit();
            Assert.False(_host.Application.Visible);
        }
    }
}
