/*
 * Tests of the Revit add-in's energy-analysis side. One test drives settings compilation, the
 * energy analysis handler and its file export, then reads the static association tables on
 * AssocHandler. One checks the comparison that decides whether a detail model must be rebuilt. One
 * checks how the settings compiler collects rooms, their bounding elements and elements sorted by
 * detail. The Revit-backed tests run inside a StartedRevit session, and their counts rely on its
 * sample project and its single selected configuration.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB.Analysis;
using LiveLinkForRevitUtils;
using LiveLinkForRevitUtils.AssocHandling;
using RENNETOR.LiveLink.Revit.GeometryHandling;
using RENNETOR.LiveLink.Revit.Interfaces;
using Xunit;

namespace Rennetor.Tests.RevitAddIn
{
    public class EnergyTests
    {
        /// <summary>
        /// The energy geometry export as ExportEnergyGeometryForModelling.Export makes it (that
        /// method does not compile under Mono, since it names a WPF progress presenter): the detail
        /// model of the document, exported for the configuration's rooms.
        /// </summary>
        [Fact]
        public void EnergyGeometryIsExportedForTheConfiguredRooms()
        {
            using (var revit = new StartedRevit())
            {
                var document = revit.Project.Document;
                // Single throws unless exactly one configuration is selected; StartedRevit's
                // constructor makes that choice when it builds the project.
                var settings = AssocHandler.Configurations.Values.Single(c => c.Selected).Settings;
                IConfigurationSettingsElementsCompiler compiler = new ConfigurationSettingsElementsCompiler(document);
                // The compile step fills settings.CompiledElements, which the handler filter below
                // reads, so it must run first; passing by ref lets the callee replace the compiler
                // the variable holds.
                settings.CompileElementsForSynchronization(ref compiler);
                var model = EnergyAnalysisDetailModel.Create(document, new EnergyAnalysisDetailModelOptions { Tier = EnergyAnalysisDetailModelTier.SecondLevelBoundaries });

                // The handler records what it exports into the AssocHandler tables checked below
                // and logs through the shared AssocHandler logger.
                var handler = new EnergyAnalysHandler(model, settings, AssocHandler.Logger);
                handler.SetSpatialElementsFilter(settings.CompiledElements.SpatialElementsIds);
                handler.CreateSimplifiedGeometry(document, false);

                // The export lands in the folder given by SynchronizationOptions.ExportFolder
                // under a fixed file name; a companion .txt with the same base name is read next.
                string sat = Path.Combine(SynchronizationOptions.ExportFolder, "RENNETOR_EnergyAnalysisSpace_SpaceAndSurfaces.sat");
                Assert.True(File.Exists(sat));
                Assert.Contains("BodyId:", File.ReadAllText(sat.Replace(".sat", ".txt")));
                Assert.True(AssocHandler.SpatialElementAssocInfos.ContainsKey(revit.Project.Room.UniqueId));
                var types = AssocHandler.EnergySurfaceAssocInfos.Values.Select(s => s.SurfaceType).ToList();
                // Four exterior-wall surfaces match the four wall adjacents that the compiler test
                // below finds for the same room.
                Assert.Equal(4, types.Count(t => t == EnergyAnalysisSurfaceType.ExteriorWall));
                Assert.Contains(EnergyAnalysisSurfaceType.Roof, types);
                Assert.Contains(EnergyAnalysisSurfaceType.SlabOnGrade, types);
                // Assert.Single fails unless exactly one opening was recorded; its selection name
                // is then compared.
                Assert.Equal("Opening:Fixedwindow", Assert.Single(AssocHandler.EnergyOpeningAssocInfos.Values).SelectionName);
            }
        }

        /// <summary>The tier chosen in the options maps to the detail model's tier; any difference asks for a new model.</summary>
        [Fact]
        public void EnergyModelIsRebuiltWhenTierOrFlagsChange()
        {
            var options = new SynchronizationOptions(true);
            // The detail-model options copy every flag from the synchronization options and use
            // the tier that maps from the default options, so the first comparison finds no
            // difference.
            var model = new EnergyAnalysisDetailModelOptions
            {
                Tier = EnergyAnalysisDetailModelTier.SecondLevelBoundaries,
                SimplifyCurtainSystems = options.SimplyCurtainSystems,
                IncludeShadingSurfaces = options.IncludeShadingSurfaces,
                ExportMullions = options.ExportMullions
            };
            Assert.False(ExportEnergyGeometryForModelling.IsEnergyModelSettingsChanged(model, options));
            // Tier.Final does not map to SecondLevelBoundaries, so the tier alone makes the
            // settings count as changed.
            options.Tier = Tier.Final;
            Assert.True(ExportEnergyGeometryForModelling.IsEnergyModelSettingsChanged(model, options));
            // SecondLevel restores the matching tier, so the change reported next comes from the
            // mullion flag alone.
            options.Tier = Tier.SecondLevel;
            model.ExportMullions = !options.ExportMullions;
            Assert.True(ExportEnergyGeometryForModelling.IsEnergyModelSettingsChanged(model, options));
        }

        /// <summary>
        /// Compiling for synchronization: rooms on selected levels with their bounding elements;
        /// elements of selected categories, kept whole or boxed by their detail level.
        /// </summary>
        [Fact]
        public void CompilingFindsBoundingElementsAndSortsElementsByDetail()
        {
            using (var revit = new StartedRevit())
            {
                var project = revit.Project;
                // The host is pumped with a condition that is already false, as StartedRevit does
                // after saving.
                revit.Host.PumpWhile(() => false);
                var compiler = new ConfigurationSettingsElementsCompiler(project.Document);
                // The level list holds an id one past the room's level, so the room is filtered
                // out and no spatial element is added.
                compiler.AddRooms(new List<string> { project.Room.UniqueId }, new List<int> { project.Level.Id.IntegerValue + 1 });
                Assert.Empty(compiler.SpatialElementsIds);
                compiler.AddRooms(new List<string> { project.Room.UniqueId }, new List<int> { project.Level.Id.IntegerValue });
                // The cast to the concrete adjacency type is needed to reach GetAllAdjacents.
                var adjacency = (SpatialElementsBoundaryAdjacency)compiler.SpatialElementsBoundaryAdjacency;
                Assert.Equal(4, adjacency.GetAllAdjacents(SpatialBoundaryType.Walls).Count());
                Assert.Single(adjacency.GetAllAdjacents(SpatialBoundaryType.Floors));
                Assert.Single(adjacency.GetAllAdjacents(SpatialBoundaryType.Roofs));
                Assert.Equal(new[] { project.Window.Id }, adjacency.GetAllAdjacents(SpatialBoundaryType.Windows));

                int windows = project.Window.Category.Id.IntegerValue;
                var elements = new List<string> { project.Window.UniqueId, project.Mass.UniqueId };
                // The window's category is listed, the window has an Original detail level, and
                // the window is among the elements to select. The window therefore stays
                // non-simplified and gets a selection; the mass, whose category is not listed,
                // appears in neither list.
                compiler.AddElements(elements, new List<int> { windows }, new List<Tuple<string, DetailLevel>> { Tuple.Create(project.Window.UniqueId, DetailLevel.Original) }, elements, new List<int> { windows });
                Assert.Equal(new[] { project.Window.Id }, compiler.NonSimplifiedElements);
                Assert.Empty(compiler.BoundingBoxSimplifiedElements);
                Assert.Equal(new[] { project.Window.UniqueId }, compiler.CreateElementSelections);

                // Without a detail level and with empty selection lists, the same window falls
                // back to bounding-box simplification.
                compiler.AddElements(elements, new List<int> { windows }, new List<Tuple<string, DetailLevel>>(), new List<string>(), new List<int>());
                Assert.Equal(new[] { project.Window.Id }, compiler.BoundingBoxSimplifiedElements);
            }
        }
    }
}
