/*
 * Tests the COM add-in's helpers for reading model files, keeping a list of recent files,
 * answering server progress messages and merging mesh pieces. A helper builds small .mph zip
 * archives in a temporary folder. Each archive holds a modelinfo.xml describing its geometries and
 * one file stored under savedata. The folder name includes a new GUID, so each run gets its own
 * folder, and all tests in the class share it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using Rennetor.ComAddIn.AddIn;
using Rennetor.ComAddIn.AddIn.DesktopHostHandling.PlotDataHandling;
using Rennetor.ComAddIn.AddIn.ProgressHandling;
using Xunit;

namespace Rennetor.Tests.ComAddIn
{
    public class ModelFileTests
    {
        private static readonly string Folder = Path.Combine(Path.GetTempPath(), "rennetor-onewindow-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// An .mph archive with the model info of its geometries and a CAD file info stored by the add-in.
        /// </summary>
        private static FileInfo Mph(string name, params string[] geoms)
        {
            // ZipFile.Open in Create mode fails when the file already exists, so each archive name
            // can be used only once per run.
            Directory.CreateDirectory(Folder);
            string path = Path.Combine(Folder, name);
            using (ZipArchive archive = System.IO.Compression.ZipFile.Open(path, ZipArchiveMode.Create))
            {
                using (var writer = new StreamWriter(archive.CreateEntry("modelinfo.xml").Open()))
                    writer.Write("<modelInfo rennetorVersion=\"5.2.1.262\" isRunnable=\"false\" passwordProtection=\"off\" modelType=\"std\"><geometryInfo>"
                        + string.Concat(geoms) + "</geometryInfo></modelInfo>");
                using (var writer = new StreamWriter(archive.CreateEntry("savedata/info.xml").Open()))
                    writer.Write("<info>Bracket.ipt</info>");
            }
            return new FileInfo(path);
        }

        private static CsMphModels.ModelCompatibility Compatibility(FileInfo mph)
        {
            bool readError;
            // The read error flag is ignored here, and compatibility is judged against the
            // "llinventor" link.
            return CsMphModels.CheckMphCompatibility2(CsMphModels.ReadMphModelInfo2(mph, out readError), "llinventor");
        }

        [Fact]
        public void AnArchivesModelInfoDecidesItsCompatibility()
        {
            // A 3D geometry linked to "llinventor" next to a hidden 2D one is judged compatible,
            // so the hidden node does not count as a second geometry.
            FileInfo linked = Mph("linked.mph", "<geom tag=\"geom1\" dimension=\"3\" hasLiveLink=\"llinventor\"/>", "<geom tag=\"geom2\" dimension=\"2\" type=\"Hidden\"/>");
            Assert.Equal(CsMphModels.ModelCompatibility.Compatible, Compatibility(linked));
            Assert.True(CsMphModels.HasModelLiveLinkForInventorFeature(linked));
            Assert.False(CsMphModels.HasModelLiveLinkForSolidWorksFeature(linked));

            // Two 3D geometries, a 2D-only model and a geometry linked to "llsw" are each rejected
            // for a different reason.
            Assert.Equal(CsMphModels.ModelCompatibility.TooManyGeometryNodes, Compatibility(Mph("two.mph", "<geom tag=\"g1\" dimension=\"3\"/>", "<geom tag=\"g2\" dimension=\"3\"/>")));
            Assert.Equal(CsMphModels.ModelCompatibility.NotSpaceDimThree, Compatibility(Mph("flat.mph", "<geom tag=\"g1\" dimension=\"2\"/>")));
            Assert.Equal(CsMphModels.ModelCompatibility.UnsupportedGeometryNodeFeatures, Compatibility(Mph("other.mph", "<geom tag=\"g1\" dimension=\"3\" hasLiveLink=\"llsw\"/>")));

            bool readError;
            // A missing archive yields no geometry nodes and sets readError rather than throwing.
            Assert.Empty(CsMphModels.ReadMphModelInfo2(new FileInfo(Path.Combine(Folder, "missing.mph")), out readError).GeomsNodes);
            Assert.True(readError);

            IMphFile stored = CsMphModels.CreateMphFileReader(linked.FullName, "savedata");
            // Only entries under the savedata prefix are listed, so modelinfo.xml is left out.
            Assert.Equal(new[] { "savedata/info.xml" }, stored.GetStoredFileNames());
            // The entry is extracted without its folder prefix and lands directly in Folder.
            stored.ExtractFile("savedata/info.xml", Folder);
            Assert.Equal("<info>Bracket.ipt</info>", File.ReadAllText(Path.Combine(Folder, "info.xml")));
        }

        [Fact]
        public void RecentFilesKeepTheTenNewest()
        {
            var recentFiles = new RecentFilesHandler();
            int changes = 0;
            recentFiles.RecentFilesChanged += () => changes++;
            Directory.CreateDirectory(Folder);
            // Eleven files are made, one more than the list keeps.
            string[] files = Enumerable.Range(0, 11).Select(i => Path.Combine(Folder, "model" + i + ".mph")).ToArray();
            foreach (string file in files)
            {
                File.WriteAllText(file, "");
                recentFiles.AddToRecentFiles(file);
            }
            recentFiles.AddToRecentFiles(files[5]);
            // This file was never created, and it neither joins the list nor raises a change
            // event.
            recentFiles.AddToRecentFiles(Path.Combine(Folder, "missing.mph"));

            // Newest first: after files 0 to 10 the list is 10 down to 1. Re-adding file 5 moves
            // it to the front, giving 5, 10, 9, 8, 7, 6, 4, 3, 2, 1, and "-" past the tenth slot.
            Assert.Equal(files[5], recentFiles.GetRecentFileName(0));
            Assert.Equal(files[10], recentFiles.GetRecentFileName(1));
            Assert.Equal(files[1], recentFiles.GetRecentFileName(9));
            Assert.Equal("-", recentFiles.GetRecentFileName(10));
            recentFiles.RemoveFromRecentFiles(files[5]);
            Assert.Equal(files[10], recentFiles.GetRecentFileName(0));
            // 11 adds, the re-add and the removal make 13 changes. The missing file's add made
            // none.
            Assert.Equal(13, changes);
        }

        [Fact]
        public void TheServersProgressIsAnsweredWithAPendingStop()
        {
            int progress = -1;
            string description = null;
            ProgressHandlerBase.ProgressUpdatedHandler updated = (tag, value) => progress = value;
            ProgressHandlerBase.ProgressDescriptionUpdatedHandler described = (tag, text) => description = text;
            // The handlers are static events, so they are removed in finally to keep them from
            // seeing other tests' progress.
            ProgressHandlerBase.ProgressUpdated += updated;
            ProgressHandlerBase.ProgressDescriptionUpdated += described;
            try
            {
                Assert.Equal("True", ProgressHandlerBase.ProgressChange(new[] { "d1", "progressUpdated", "0.457" }));
                // The fraction 0.457 becomes progress 45, with the fractional part of 45.7
                // dropped.
                Assert.Equal(45, progress);
                Assert.True(ProgressHandlerBase.AddStopCall("d1", 3));
                // With a stop pending for tag d1, the reply is "stop;3" instead of "True". The
                // description parts are joined with a comma.
                Assert.Equal("stop;3", ProgressHandlerBase.ProgressChange(new[] { "d1", "progressDescriptionUpdated", "Meshing", " step 2" }));
                Assert.Equal("Meshing, step 2", description);
                Assert.Equal("True", ProgressHandlerBase.ProgressChange(new[] { "d1", "finished" }));
                // A value that is not a number makes the reply "False".
                Assert.Equal("False", ProgressHandlerBase.ProgressChange(new[] { "d1", "progressUpdated", "half" }));
            }
            finally
            {
                ProgressHandlerBase.ProgressUpdated -= updated;
                ProgressHandlerBase.ProgressDescriptionUpdated -= described;
            }
        }

        [Fact]
        public void MergedMeshPiecesPointIntoTheJoinedCoordinatesAndKeepTheirEntities()
        {
            // Pieces as garlalia makes them: indices 1-based within each piece.
            var edge = new RenderMeshData();
            // Six doubles give 2 points at 3 coordinates each, and the boundary's nine give 3
            // points.
            edge.SetCoordinates(new double[6]);
            edge.SetEdges(2, new[] { 1, 2 });
            var boundary = new RenderMeshData();
            boundary.SetCoordinates(new double[9]);
            boundary.SetTriangleIndices(5, new[] { 1, 2, 3 });
            // The joined coordinates are edge points 1 and 2, boundary points 3 to 5 and
            // second-edge points 6 and 7. Each piece's 1-based indices are shifted by the points
            // before it: 1,2,3 + 2 gives 3,4,5, and the second edge's 1,2 + 5 gives 6,7.
            var mesh = new MeshPlotData(new List<RenderMeshData> { edge, boundary, edge });

            Assert.Equal(new[] { 3, 4, 5 }, mesh.Triangles);
            Assert.Equal(new[] { 1, 2, 6, 7 }, mesh.Edges);
            Assert.Equal(new[] { 5 }, mesh.TrianglesEntities);
            // Both edge pieces carry entity 2, so they share one key.
            Assert.Equal(new[] { 2 }, mesh.GetEdgesPerEntities().Keys);
        }
    }
}
