/*
 * Tests that a configuration and its settings survive a trip to XML and back, and how settings
 * load, copy and compile. CreateConfiguration fills one configuration with a value in each list
 * that later tests compare. The round trip writes it with GetConfigurationXml, reparses the text
 * and rebuilds it through the XElement constructor. The compile test gives the settings a
 * RecordingCompiler that only keeps the lists it is handed, so its fields show which Add calls the
 * settings made. The stored-data test feeds an AddStoredDataCommand a Configurations and
 * Parameters root and checks what it merges into a CurrentAssoc.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using LiveLinkForRevitUtils.AssocHandling;
using RENNETOR.LiveLink.Revit.Interfaces;
using RENNETOR.LiveLink.Revit.Utils.AssocHandling;
using RENNETOR.LiveLink.Revit.Utils.ExtensibleStorageHandling;
using Xunit;

namespace Rennetor.Tests.RevitInterfaces
{
    public class ConfigurationXmlTests
    {
        private static Configuration CreateConfiguration()
        {
            // The boolean argument becomes the Selected flag, which the round trip expects back as
            // true.
            var configuration = Configuration.CreateConfiguration("Ground floor", true);
            var settings = configuration.Settings;
            settings.SelectedRooms.AddRange(new[] { "room-a", "room-b" });
            settings.SelectedLevels.Add(311);
            settings.SelectedCategories.Add(-2000011);
            settings.SelectedElements.Add("wall-1");
            settings.SelectedElementDetails.Add(Tuple.Create("wall-1", DetailLevel.BoundingBox));
            settings.MassSynchronization.Synchronize = true;
            // Of the three strings, only the second is checked later, where it reads back as
            // UniqueId.
            settings.MassSynchronization.MassElements.Add(new ConfigurationSettings.MassElementForExportImplementer("42", "mass-42", "true"));
            configuration.SynchronizationOptions.ParameterGroupsToInclude.Add("PG_GEOMETRY");
            return configuration;
        }

        [Fact]
        public void ConfigurationRoundTripsThroughItsXml()
        {
            var original = CreateConfiguration();

            // Going through ToString and XElement.Parse means the loaded configuration gets its
            // values only from the XML text, not from shared nodes.
            var loaded = new Configuration(XElement.Parse(original.GetConfigurationXml().ToString()));

            Assert.Equal(original.Id, loaded.Id);
            Assert.Equal("Ground floor", loaded.Name);
            Assert.True(loaded.Selected);
            Assert.Equal(new[] { "room-a", "room-b" }, loaded.Settings.SelectedRooms);
            Assert.Equal(new[] { 311 }, loaded.Settings.SelectedLevels);
            Assert.Equal(new[] { -2000011 }, loaded.Settings.SelectedCategories);
            // Only the detail level of the single stored tuple is compared.
            Assert.Equal(DetailLevel.BoundingBox, loaded.Settings.SelectedElementDetails.Single().Item2);
            Assert.True(loaded.Settings.MassSynchronization.Synchronize);
            Assert.Equal("mass-42", loaded.Settings.MassSynchronization.MassElements.Single().UniqueId);
            Assert.Equal(new[] { "PG_GEOMETRY" }, loaded.SynchronizationOptions.ParameterGroupsToInclude);
        }

        [Fact]
        public void SettingsWithoutMassesLoadDefaultsAndMissingNodesThrow()
        {
            // Starting from the defaults' XML means every node exists, so the test can strip nodes
            // one at a time.
            var xml = ConfigurationSettings.CreateDefaultSettings().ToXml();
            xml.Element("Masses").Remove();
            var settings = ConfigurationSettings.CreateDefaultSettings();
            settings.FromXml(xml);
            // Without a Masses node, FromXml does not fail: mass synchronization stays off and the
            // mass list stays empty.
            Assert.False(settings.MassSynchronization.Synchronize);
            Assert.Empty(settings.MassSynchronization.MassElements);

            // The same XML now lacks both Masses and SelectedRooms, and a missing SelectedRooms
            // node makes FromXml throw NullReferenceException.
            xml.Element("SelectedRooms").Remove();
            Assert.Throws<NullReferenceException>(() => ConfigurationSettings.CreateDefaultSettings().FromXml(xml));
        }

        [Fact]
        public void CopiedSettingsKeepTheirOwnMasses()
        {
            var original = CreateConfiguration().Settings;
            var copy = ConfigurationSettings.CopySettings(original);
            // Changing the copy must leave the original untouched, which shows CopySettings gives
            // the copy its own mass synchronization and mass list.
            copy.MassSynchronization.Synchronize = false;
            copy.MassSynchronization.MassElements.Clear();
            Assert.True(original.MassSynchronization.Synchronize);
            Assert.Equal("mass-42", original.MassSynchronization.MassElements.Single().UniqueId);
        }

        [Fact]
        public void CompilingAddsRoomsOnlyWithLevelsAndElementsOnlyWhenSynchronized()
        {
            var settings = ConfigurationSettings.CreateDefaultSettings();
            settings.SelectedRooms.Add("room-a");
            settings.SelectedCategories.Add(1);
            settings.SelectedElements.Add("wall-1");
            // Categories are set but no level, and SynchronizeElements is off, so neither rooms
            // nor elements should reach the compiler.
            settings.SynchronizeElements = false;
            IConfigurationSettingsElementsCompiler compiler = new RecordingCompiler();

            // After the call, the settings hold this same compiler in CompiledElements, as the
            // Assert.Same below checks.
            settings.CompileElementsForSynchronization(ref compiler);

            var recorded = (RecordingCompiler)compiler;
            // A selected room alone is not enough: rooms are only passed on once a level is
            // selected.
            Assert.Null(recorded.Rooms);
            Assert.Null(recorded.Elements);
            // The mass synchronization is handed over as the settings' own object.
            Assert.Same(settings.MassSynchronization, recorded.MassSynchronization);
            Assert.Same(compiler, settings.CompiledElements);

            settings.SelectedLevels.Add(311);
            settings.SynchronizeElements = true;
            // With level 311 added and SynchronizeElements on, the same compiler now receives both
            // the room and the element list.
            settings.CompileElementsForSynchronization(ref compiler);
            Assert.Equal(new[] { "room-a" }, recorded.Rooms);
            Assert.Equal(new[] { "wall-1" }, recorded.Elements);
        }

        [Fact]
        public void StoredDataAddsNewConfigurationsAndAllParameters()
        {
            var existing = CreateConfiguration();
            // The stored data holds the already known configuration, a default configuration, and
            // one parameter entry.
            var stored = new XElement("Root",
                new XElement("Configurations", existing.GetConfigurationXml(), Configuration.CreateDefaultConfiguration().GetConfigurationXml()),
                new XElement("Parameters", new XElement("ParameterAssocInfo",
                    new XElement("Id", "7"), new XElement("Name", "Height"), new XElement("TransferName", "Height_1"),
                    new XElement("Unit", "m"), new XElement("Value", "3"))));
            var currentAssoc = new CurrentAssoc
            {
                Configurations = new Dictionary<string, Configuration> { { existing.Id, existing } },
                Parameters = new List<ParameterAssocInfo>()
            };
            var added = new List<string>();
            // Records the Id of each configuration the command passes to this hook.
            currentAssoc.AddSpatialElementsBoundaryAdjacencyForSelectedRooms = c => added.Add(c.Id);

            var command = new AddStoredDataCommand(stored.ToString(), currentAssoc);
            Assert.True(command.CanExecute(null));
            command.Execute(null);
            // Read again, as when the same links are also held under an older schema.
            command.Execute(null);

            // The known Id keeps its existing instance, so only the default configuration reaches
            // the hook, and only once across the two executions.
            Assert.Same(existing, currentAssoc.Configurations[existing.Id]);
            Assert.Equal(new[] { Configuration.DefaultConfigurationId }, added);
            // The parameter is stored once, even though the command ran twice.
            Assert.Equal("Height_1", currentAssoc.Parameters.Single().TransferName);
            // Input that is only whitespace cannot be executed.
            Assert.False(new AddStoredDataCommand(" ", currentAssoc).CanExecute(null));
        }

        /// <summary>
        /// Keeps the lists passed to AddRooms and AddElements; ContainsElementsForSynchronization
        /// becomes true once AddElements has run.
        /// </summary>
        private class RecordingCompiler : IConfigurationSettingsElementsCompiler
        {
            public List<string> Rooms;
            public List<string> Elements;
            public bool ContainsElementsForSynchronization => Elements != null;
            public ISpatialElementsBoundaryAdjacency SpatialElementsBoundaryAdjacency => null;
            public List<string> SpatialElementsIds { get; set; }
            public IMassSynchronization MassSynchronization { get; set; }
            public void AddRooms(List<string> selectedRooms, List<int> selectedLevels) { Rooms = selectedRooms; }
            public void AddElements(List<string> selectedElements, List<int> selectedCategories, List<Tuple<string, DetailLevel>> details, List<string> createElementSelections, List<int> createCategorySelections) { Elements = selectedElements; }
        }
    }
}
