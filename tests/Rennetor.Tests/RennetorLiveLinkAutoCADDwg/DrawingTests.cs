/*
 * Exercises the AutoCAD side of the live link against real drawings, each made fresh by
 * AutoCADSession.NewDrawing and read through a new ServiceBuilder. The tests check several things:
 * the parameters and units read from a drawing, the synchronization tags that survive a save and
 * reopen, and the solver values written back in the drawing's own units. They also check the
 * geometry files exported per body, the state manager starting with nothing open, and the bridge's
 * save, close, open and quit calls. All tests share the running application and its document
 * manager, so the test that quits AutoCAD opens a new drawing before it ends.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using AutoCADHost;
using Rennetor.Bidirectional.Base;
using Rennetor.LiveLink.AutoCAD;
using Rennetor.LiveLink.AutoCAD.Core.Resources;
using Rennetor.LiveLink.AutoCAD.Dwg;
using Rennetor.LiveLink.AutoCAD.Interfaces;
using Xunit;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Core.Application;

namespace Rennetor.Tests.AutoCAD
{
    /// <summary>
    /// (The add-in's types stay out of this class's fields and signatures: the add-in is resolved
    /// from its plug-in folder only once the module has started.)
    /// The drawing side of the bridge, driven as DwgOperations drives it (under Mono no object can
    /// implement IDwgOperations), on the example's drawing: d1 = 25.4, ang1 = 30d15'0", width = 40,
    /// height = width/2, in millimetres; a box in steel and a block instance moved 50 mm along x.
    /// </summary>
    public class DrawingTests
    {
        [Fact]
        public void Parameters_AreReadInTheSolversUnits()
        {
            Database database = AutoCADSession.NewDrawing("units").Database;
            ServiceBuilder builder = AutoCADSession.NewBuilder();
            IMeasurementUnitConverter units = builder.CreateMeasurementUnitConverter();
            // The example drawing's linear unit resolves to the solver's "mm", and its Aunits
            // value resolves to "deg".
            Assert.Equal("mm", units.ConvertToRennetorLengthUnit(builder.CreateDwgUnitResolver().GetAutoCadLinearUnit()));
            Assert.Equal("deg", units.ConvertToRennetorAngularUnit(units.GetAutocadAngularUnit(database.Aunits)));

            List<IParameterEntity> parameters = AutoCADSession.Parameters(database, builder);
            // Parameters come back ordered by name, with angles in decimal degrees: 30d15'0" is 30
            // + 15/60 = 30.25. The height parameter, defined from width, does not appear in the
            // list.
            Assert.Equal(new[] { "ang1 deg 30.25", "d1 mm 25.4", "width mm 40" }, parameters.Select(x => x.Name + " " + x.RennetorUnit + " " + x.RennetorExpression));
            Assert.All(parameters, x => Assert.True(x.IsSelectableForTransfer));

            // The length unit is read from the drawing on each call, so switching Insunits alone
            // turns d1's unit into "in".
            database.Insunits = UnitsValue.Inches;
            Assert.Equal("in", AutoCADSession.Parameters(database, builder).Single(x => x.Name == "d1").RennetorUnit);
        }

        [Fact]
        public void SelectionTags_AreKeptInTheDrawing()
        {
            Document drawing = AutoCADSession.NewDrawing("tags");
            ServiceBuilder builder = AutoCADSession.NewBuilder();
            ISynchronizationTagger tagger = builder.CreateSynchronizationTagger();
            // d1 and ang1 are tagged and then ang1 is untagged again, so after the reopen only d1,
            // the middle name in sorted order, should be both tagged and selected.
            foreach (IParameterEntity parameter in AutoCADSession.Parameters(drawing.Database, builder).Where(x => x.Name != "width"))
                tagger.TagEntityForSynchronization(drawing.Database, parameter);
            tagger.UnTagEntityForSynchronization(drawing.Database, AutoCADSession.Parameters(drawing.Database, builder).Single(x => x.Name == "ang1"));
            // Saving under the document's own name lets the reopen below read the tags back from
            // disk.
            drawing.Database.SaveAs(drawing.Name, DwgVersion.Current);

            Document reopened = AcadApp.DocumentManager.Open(drawing.Name, false);
            Assert.Equal(new[] { false, true, false }, AutoCADSession.Parameters(reopened.Database, AutoCADSession.NewBuilder()).Select(x => x.HasSynchronizationTag && x.IsSelectedForTransfer));
        }

        [Fact]
        public void SolverValues_AreSetInTheDrawingsUnits()
        {
            Database database = AutoCADSession.NewDrawing("set").Database;
            ServiceBuilder builder = AutoCADSession.NewBuilder();
            var converter = new ParameterConverter();
            List<IParameterEntity> values = converter.ToAutocadExpression(AutoCADSession.Parameters(database, builder),
                converter.ToParameterEntityList(new[] { "d1", "ang1", "nosuch" }, new[] { "30", "45.5", "1" }));
            var resolver = new DwgParameterResolver(database, builder);
            Assert.True(resolver.SetParameterExpressions(values));
            Assert.Contains("nosuch", resolver.ParamNotFound);
            // 45.5 degrees is written back as 45d30'0" (0.5 × 60 = 30 minutes). d1 keeps its plain
            // millimetre value, and width, which was not sent, stays at 40.
            Assert.Equal(new[] { "ang1 45d30'0\" 45.5", "d1 30 30", "width 40 40" },
                AutoCADSession.Parameters(database, builder).Select(x => x.Name + " " + x.AutocadExpression + " " + x.RennetorExpression));
        }

        [Fact]
        public void Geometry_IsExportedAsSatAndIdFilesPerBody()
        {
            Database database = AutoCADSession.NewDrawing("export").Database;
            ServiceBuilder builder = AutoCADSession.NewBuilder();
            string solver = Directory.CreateDirectory(Path.Combine(AutoCADSession.Work, "solver")).FullName;
            List<string> files = builder.CreateGeometryExtractor(database, "mm").GetGeometry(Program.Windows(Path.Combine(solver, "model.mph"))).ToList();
            // Each of the two bodies, the box and the block instance, yields an id .txt file
            // followed by its .sat file.
            Assert.Equal(new[] { ".txt", ".sat", ".txt", ".sat" }, files.Select(Path.GetExtension));
            Assert.All(files, x => Assert.True(File.Exists(x)));
            string box = File.ReadAllText(files[0]), instance = File.ReadAllText(files[2]);
            Assert.Contains("LengthUnit: mm", box);
            Assert.Contains("SelectionName: Steel", box);
            // The instance's 4×4 transform is written row by row, so the 50 mm move along x sits
            // in the fourth entry.
            Assert.Contains("Transform: 1,0,0,50,0,1,0,0,0,0,1,0,0,0,0,1", instance);
        }

        [Fact]
        public void Geometry_GivesEachFaceOfALargeSurfaceAColourOfItsOwn()
        {
            Database database = AutoCADSession.NewDrawing("surface").Database;
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                var surface = new Surface();
                ((BlockTableRecord)transaction.GetObject(database.CurrentSpaceId, OpenMode.ForWrite)).AppendEntity(surface);
                surface.CreatePlane(100, 100, 20, 15);
                transaction.Commit();
            }
            string solver = Directory.CreateDirectory(Path.Combine(AutoCADSession.Work, "solver")).FullName;
            List<string> files = AutoCADSession.NewBuilder().CreateGeometryExtractor(database, "mm").GetGeometry(Program.Windows(Path.Combine(solver, "model.mph"))).ToList();
            // Single requires exactly one id file to hold the line for face 300. Its third field
            // is the face number added to the fixed base the test computes.
            string[] lines = files.Where(x => x.EndsWith(".txt")).Select(File.ReadAllLines).Single(x => x.Contains("FaceId: 300, 300, " + (-1040187392 + 300)));
            // 300 distinct third fields among the FaceId lines means no two faces of the surface
            // share a colour.
            Assert.Equal(300, lines.Where(x => x.StartsWith("FaceId:")).Select(x => x.Split(',')[2]).Distinct().Count());
        }

        [Fact]
        public void StateManager_StartsWithNoDrawingOpen()
        {
            Assert.NotNull(AutoCADSession.MenusAfterLoad);
            // The synchronization context is kept so it can be put back after Quit.
            System.Threading.SynchronizationContext context = Active.SyncContext;
            // Quitting leaves no drawing open when the state manager starts.
            AcadApp.Quit();
            var state = new AutocadStateManager();
            try
            {
                state.OnImportsSatisfied();
            }
            finally
            {
                // Runs even if startup throws, so later tests again have a context and an open
                // drawing.
                Active.SyncContext = context;
                AutoCADSession.NewDrawing("start");
            }
            Assert.True(state.IsReadyForExecution);
            // Deregistering keeps this state manager from receiving document events raised in
            // later tests.
            state.DeregisterEvents();
        }

        [Fact]
        public void Bridge_SavesClosesOpensAndQuitsThroughTheTestAutomation()
        {
            Document drawing = AutoCADSession.NewDrawing("bridge");
            string file = drawing.Name;
            // With the file deleted, the existence check below proves that saveModel wrote it.
            File.Delete(file);
            IBidirectionalService bridge = Program.Bridge;

            // An empty name saves the drawing to its current path. Each bridge call here returns 1
            // on success.
            Assert.Equal(1, bridge.saveModel(string.Empty));
            Assert.True(File.Exists(file));
            Assert.Equal(1, bridge.close());
            Assert.DoesNotContain(AcadApp.DocumentManager.Cast<Document>(), x => x.Name == file);
            Assert.Equal(1, bridge.openModel("?" + file));
            Assert.Equal(file, AcadApp.DocumentManager.MdiActiveDocument.Name);
            bridge.quit();
            // quit closes every document, leaving the manager empty.
            Assert.Equal(0, AcadApp.DocumentManager.Count);
        }
    }
}
