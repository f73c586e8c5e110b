using System.IO;
using System.Linq;
using System.Xml.Linq;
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
            using (var parts = new RevitAddInParts())
            {
                var handler = parts.StartBridge();
                try
                {
                    var host = parts.Host;
                    var mass = parts.Project.Mass;
                    Assert.Equal("Project1\0Office\0\0", host.CallService(s => s.getActiveDocument(0), handler));
                    Assert.Equal(1, host.CallService(s => s.selectDocument(2, new[] { "Project1", "Office" })));
                    Assert.Equal("m", host.CallService(s => s.getGeomUnit(1)));

                    string height = string.Format("Height>Mass 1[{0}]", mass.Id.IntegerValue);
                    Assert.Equal(1, host.CallService(s => s.setEquations(2, new[] { height, "Depth>Mass 1" }, new[] { "3.048", "1" })));
                    Assert.Equal(10.0, mass.LookupParameter("Height").AsDouble(), 6);
                    Assert.StartsWith("The following parameters were not found in Revit", host.CallService(s => s.getLastWarnings()));
                    var info = host.CallService(s => { string warning = string.Empty; return s.getParameterInfo(new string[0], ref warning); });
                    Assert.Equal(new[] { "deg", "59.33" }, info.SkipWhile(i => i != "Latitude").Skip(1).Take(2));

                    string assocFile = Path.Combine(host.WorkFolder, "assoc.xml");
                    var files = host.CallService(s => s.exportModel2(assocFile));
                    Assert.Equal(string.Empty, host.CallService(s => s.getLastError()));
                    Assert.NotEmpty(files);
                    System.IO.File.WriteAllLines("/tmp/files.txt", files); System.IO.File.Copy(assocFile, "/tmp/assoc.xml", true); foreach (var f in files) System.IO.File.Copy(f, "/tmp/exp_" + System.IO.Path.GetFileName(f), true);
                    Assert.All(files, f => Assert.True(File.Exists(f)));
                    var elements = XDocument.Load(assocFile).Root.Element("Elements").Elements("ElementAssocInfo").Select(e => (string)e.Element("UniqueId"));
                    Assert.Contains(mass.UniqueId, elements);
                    Assert.Contains(parts.Project.Window.UniqueId, elements);
                }
                finally
                {
                    RevitAddInParts.StopBridge(handler);
                }
            }
        }
    }
}
