/*
 * Drives the Revit add-in's bridge service inside a started Revit session whose project holds a
 * mass and a south wall. Calls go through host.CallService, and the outcome of a failing call is
 * read by a following getLastError or getLastWarnings call. Some tests clear every configuration's
 * Selected flag to see how export and parameter info behave with no active configuration. One test
 * runs BidirectionalExternalEventHandler directly on a request to show when a request is carried
 * out. The last test compiles the selected configuration's settings before reading parameter info.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Autodesk.Revit.DB;
using LiveLinkForRevitUtils.AssocHandling;
using RENNETOR.LiveLink.Revit;
using RENNETOR.LiveLink.Revit.BidirectionalRequests;
using RENNETOR.LiveLink.Revit.GeometryHandling;
using RENNETOR.LiveLink.Revit.Interfaces;
using Xunit;

namespace Rennetor.Tests.RevitAddIn
{
    public class BridgeTests
    {
        /// <summary>
        /// The solver's calls on the bridge service, each run as a request on the host's idle loop:
        /// the active document and unit, parameters set and read, the model exported.
        /// </summary>
        [Fact]
        public void BridgeCallsReadAndChangeTheActiveDocument()
        {
            using (var revit = new StartedRevit())
            {
                var host = revit.Host;
                var mass = revit.Project.Mass;
                string path = revit.Project.Document.PathName;
                // The active document comes back as null-separated fields: the path, then the
                // configuration name, closed by an empty field.
                Assert.Equal(path + "\0Office\0\0", host.CallService(s => s.getActiveDocument(0)));
                // Selecting by path and configuration name returns 1 on success.
                Assert.Equal(1, host.CallService(s => s.selectDocument(2, new[] { path, "Office" })));
                Assert.Equal("m", host.CallService(s => s.getGeomUnit(1)));

                // A parameter is addressed as name>element name[element id]; the other name in the
                // call, Depth>Mass 1, carries no id.
                string height = string.Format("Height>Mass 1[{0}]", mass.Id.IntegerValue);
                // 3.048 in metres, the unit getGeomUnit reports, reads back as 10.0 in Revit's
                // internal feet. The unknown Depth still lets the call return 1 and leaves a
                // warning.
                Assert.Equal(1, host.CallService(s => s.setEquations(2, new[] { height, "Depth>Mass 1" }, new[] { "3.048", "1" })));
                Assert.Equal(10.0, mass.LookupParameter("Height").AsDouble(), 6);
                Assert.StartsWith("The following parameters were not found in Revit", host.CallService(s => s.getLastWarnings()));
                var info = host.CallService(s => { string warning = string.Empty; return s.getParameterInfo(new string[0], ref warning); });
                // Parameter info is a flat list of name, unit and value triples, so the two items
                // after Latitude are its unit and its value.
                Assert.Equal(new[] { "deg", "59.33" }, info.SkipWhile(i => i != "Latitude").Skip(1).Take(2));

                string assocFile = Path.Combine(host.WorkFolder, "assoc.xml");
                host.CallService(s => s.setTempDir(host.WorkFolder));
                // exportModel2 writes the association XML to assocFile and returns the files it
                // wrote, four here, all on disk.
                var files = host.CallService(s => s.exportModel2(assocFile));
                Assert.Equal(string.Empty, host.CallService(s => s.getLastError()));
                Assert.Equal(4, files.Count);
                Assert.All(files, f => Assert.True(File.Exists(f)));
                // The association file lists exported elements by UniqueId under
                // Elements/ElementAssocInfo.
                var elements = XDocument.Load(assocFile).Root.Element("Elements").Elements("ElementAssocInfo").Select(e => (string)e.Element("UniqueId")).ToList();
                Assert.Contains(mass.UniqueId, elements);
                Assert.Contains(revit.Project.SouthWall.UniqueId, elements);
            }
        }

        [Fact]
        public void SelectDocumentRejectsDocumentsNotOpenAndUnknownConfigurations()
        {
            using (var revit = new StartedRevit())
            {
                var host = revit.Host;
                // A path that is not open fails with 0 and a document error. A known path with an
                // unknown configuration name also fails, with a configuration error.
                Assert.Equal(0, host.CallService(s => s.selectDocument(2, new[] { "Other.rvt", "Office" })));
                Assert.Equal("The_specified_document_is_not_open_in_Revit", host.CallService(s => s.getLastError()));
                Assert.Equal(0, host.CallService(s => s.selectDocument(2, new[] { revit.Project.Document.PathName, "Unknown" })));
                Assert.Equal("The_specified_configuration_can_not_be_found_in_the_Revit_document", host.CallService(s => s.getLastError()));
                // After both failed calls, Office is still the selected configuration.
                Assert.True(AssocHandler.Configurations.Values.Single(c => c.Name == "Office").Selected);
            }
        }

        /// <summary>An export without a selected configuration reports it and leaves the document's volume computation off.</summary>
        [Fact]
        public void ExportWithoutAConfigurationKeepsTheVolumeComputation()
        {
            using (var revit = new StartedRevit())
            {
                // Clearing every Selected flag leaves no active configuration.
                foreach (var configuration in AssocHandler.Configurations.Values) configuration.Selected = false;
                revit.Host.CallService(s => s.exportModel2(Path.Combine(revit.Host.WorkFolder, "assoc.xml")));
                Assert.Equal("No_active_configuration_found", revit.Host.CallService(s => s.getLastError()));
                // After the failed export, the document's volume computation is still off.
                Assert.False(AreaVolumeSettings.GetAreaVolumeSettings(revit.Project.Document).ComputeVolumes);
            }
        }

        /// <summary>The event handler runs only the request that waits for it, and a request without a selected configuration reports it.</summary>
        [Fact]
        public void RequestsRunOnlyWhenWaitingAndReportAMissingConfiguration()
        {
            using (var revit = new StartedRevit())
            {
                // CallService returns the service object itself, whose Logger the handler and the
                // requests need.
                var service = (BackgroundBidirectionalHandler)revit.Host.CallService(s => s);
                var handler = new BidirectionalExternalEventHandler(service.Logger);
                var height = revit.Project.Mass.LookupParameter("Height");
                string name = string.Format("Height>Mass 1[{0}]", revit.Project.Mass.Id.IntegerValue);

                // A Running request is not executed: Result stays null and Height keeps its 12.0.
                var request = new SetEquationsRequest(1, new[] { name }, new[] { "6.096" }, service) { Status = OperationStatus.Running };
                BidirectionalHandler.Request = request;
                handler.Execute(revit.Host.UIApplication);
                Assert.Null(request.Result);
                Assert.Equal(12.0, height.AsDouble(), 6);

                // Once it is Waiting, the handler runs the request and marks it Finished; 6.096 m
                // becomes 20.0 in feet.
                request.Status = OperationStatus.Waiting;
                handler.Execute(revit.Host.UIApplication);
                Assert.Equal(OperationStatus.Finished, request.Status);
                Assert.Equal(1, request.Result);
                Assert.Equal(20.0, height.AsDouble(), 6);

                foreach (var configuration in AssocHandler.Configurations.Values) configuration.Selected = false;
                string warning = string.Empty;
                // warning is passed by ref to the request's constructor.
                var info = new GetParameterInfoRequest(new string[0], ref warning, service) { Status = OperationStatus.Waiting };
                BidirectionalHandler.Request = info;
                handler.Execute(revit.Host.UIApplication);
                // Without a selected configuration, the request records the error and yields an
                // empty list.
                Assert.Equal("No_active_configuration_found", info.LastError);
                Assert.Empty((List<string>)info.Result);
            }
        }

        /// <summary>A wall type's parameter that has no value is reported with an empty value, not dropped.</summary>
        [Fact]
        public void ParameterInfoKeepsAParameterWithoutAValue()
        {
            using (var revit = new StartedRevit())
            {
                // Adds an integer parameter with a null value to the wall's type.
                revit.Project.SouthWall.WallType.AddParameter("Roughness", StorageType.Integer, null);
                var settings = AssocHandler.Configurations.Values.Single(c => c.Selected).Settings;
                IConfigurationSettingsElementsCompiler compiler = new ConfigurationSettingsElementsCompiler(revit.Project.Document);
                // The settings are compiled against the document before GetParameterInfo is called
                // with them.
                settings.CompileElementsForSynchronization(ref compiler);
                var info = ParameterInfoHandler.GetParameterInfo(revit.Host.UIApplication, settings);
                // The row keeps its name, prefixed by the type name, followed by an empty unit and
                // an empty value.
                Assert.Equal(new[] { "Generic - 200mm Roughness", "", "" }, info.SkipWhile(i => i != "Generic - 200mm Roughness").Take(3));
            }
        }
    }
}
