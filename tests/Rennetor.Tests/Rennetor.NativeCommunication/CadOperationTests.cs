/*
 * Tests of the client's CadOperation end to end, through a logged-in test client and the shared
 * server fixture. Each test writes plug-in descriptions into the installation's test plug-ins
 * folder and sends one CAD request wrapped in a TESTUTIL command with Run. It then reads the JSON
 * that the server returns for the client's CadOpReplyCommand. Rows unpacks the flat String[][]
 * encoding used in results and error pairs. The import tests put a bash script where the native
 * importer is looked up and check its arguments and messages. Dispose closes the connection and
 * deletes the plug-in folder and work folder, so plug-ins from one test do not reach the next.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using RallaVik;
using Rennetor.Command;
using Rennetor.Communication.Util;
using Rennetor.NData;
using Rennetor.NativeCommunication;
using Rennetor.Tests.CommunicationTests;
using Xunit;

namespace Rennetor.Tests.NativeCommunication
{
    /// <summary>
    /// The server sends each CAD operation (TESTUTIL Operation=CadOperation); the client's
    /// CadOperation runs it against the plug-ins it finds and replies with CadOpReplyCommand,
    /// which the server answers with the reply it read.
    /// </summary>
    [Collection("Server")]
    public class CadOperationTests : IDisposable
    {
        /// <summary>
        /// Dynamic operations append a number to this link name, as in "LiveLinkStandinCAD2".
        /// </summary>
        private const string Link = "LiveLinkStandinCAD";
        /// <summary>
        /// This folder lies under the installation root, shared by all tests, and is removed in
        /// Dispose.
        /// </summary>
        private static readonly string TestPlugIns = Path.Combine(SystemUtil.GetCsRoot(), "test", "ext", "plug-ins");
        private readonly string work = Path.Combine(Path.GetTempPath(), "rennetor-cad-" + Guid.NewGuid().ToString("N"));
        private readonly TestClient client;

        public CadOperationTests(StandInServer server)
        {
            Directory.CreateDirectory(work);
            client = TestClient.LoggedIn(server);
            // The operation sends its replies through the client's command manager.
            client.CadOperation = new CadOperation(null) { CommandManager = client.Manager };
        }

        public void Dispose()
        {
            client.Manager.CloseConnection();
            if (Directory.Exists(TestPlugIns))
                Directory.Delete(TestPlugIns, true);
            Directory.Delete(work, true);
        }

        /// <summary>A plug-in library for the stand-in connector, in the installation's test plug-ins.</summary>
        private static void AddPlugIn(string folder, string library, string description)
        {
            // Libraries sit in folder/arch/library; the file's text is the plug-in's XML
            // description.
            string dir = Path.Combine(TestPlugIns, folder, SystemUtil.GetArch());
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, library), description);
        }

        /// <summary>
        /// Every description fixes mm and rad; only the getGeomUnit version varies, and it decides
        /// the angle unit returned later.
        /// </summary>
        private static string PlugIn(string name, int geomUnitVersion)
        {
            return "<CadPlugIn name='" + name + "' lengthUnit='mm' angleUnit='rad' usesCadIds='true'>"
                + "<Feature name='getGeomUnit' version='" + geomUnitVersion + "'/></CadPlugIn>";
        }

        private string Model()
        {
            // The model has parameter L = 10, a visible body Plate and a hidden body Rib, which
            // the export checks rely on.
            string path = Path.Combine(work, "bracket.xml");
            File.WriteAllText(path, "<Model><Parameter name='L' description='Length' value='10'/>"
                + "<Body name='Plate'/><Body name='Rib' hidden='true'/></Model>");
            return path;
        }

        /// <summary>The reply the server read; parameters are name and value pairs, a value a string or string[].</summary>
        private Dictionary<string, object> Run(string request, params object[] parameters)
        {
            BridgeCommand command = new BridgeCommand(BridgeCommand.CommandType.TESTUTIL)
                .AddParameter("Operation", "CadOperation").AddParameter("Request", request);
            // Parameters come in name and value pairs; a string[] value goes through the array
            // overload.
            for (int i = 0; i < parameters.Length; i += 2)
            {
                if (parameters[i + 1] is string[])
                    command.AddParameter((string)parameters[i], (string[])parameters[i + 1]);
                else
                    command.AddParameter((string)parameters[i], (string)parameters[i + 1]);
            }
            client.Manager.RunAndWait(command);
            Assert.Empty(client.AnswerErrors);
            KeyValuePair<BridgeCommand, CommandAnswer> answer;
            // Answers are taken until a CadOpReplyCommand arrives, and other answers are dropped.
            // A 60-second wait with nothing arriving raises TimeoutException.
            while (client.Answers.TryTake(out answer, TimeSpan.FromSeconds(60)))
            {
                if (answer.Key is CadOpReplyCommand)
                    return JSONConverter.fromJSON(answer.Value.Jsonmap);
            }
            throw new TimeoutException("No reply to " + request);
        }

        /// <summary>A String[][] parameter: row count, row lengths, then the items.</summary>
        private static string[][] Rows(object value)
        {
            List<string> items = ((List<object>)value).Cast<string>().ToList();
            // Example: items "2","1","3","a","b","c","d" give 2 rows of lengths 1 and 3. Items
            // start at index 3, so the rows are ["a"] and ["b","c","d"].
            int rows = int.Parse(items[0]), next = 1 + rows;
            var result = new string[rows][];
            for (int r = 0; r < rows; r++)
            {
                result[r] = items.Skip(next).Take(int.Parse(items[1 + r])).ToArray();
                next += result[r].Length;
            }
            return result;
        }

        [Fact]
        public void ServerExportsFromCadThroughThePlugInAndTerminateDeletesTheExport()
        {
            AddPlugIn("standin", "standin.DLL", PlugIn("Stand-in CAD", 2));
            string model = Model();
            // The test function with a Path loads the model into the linked CAD before exporting.
            Assert.Equal("true", Run("NCadTestFunction", "LinkName", Link, "TestFunc", "1", "Path", model)["Result"]);

            // Only visible bodies are requested, and L is set to 25 for the export.
            Dictionary<string, object> reply = Run("NExportFromCad", "LinkName", Link, "CadIdsFilePath", "",
                "NeedAllBodies", "false", "ObjectTypeFilter", "-1", "AssocFlags", "-1",
                "ParamNames", new[] { "L" }, "ParamValues", new[] { "25" });

            Assert.Equal("EXPORT_FROM_CAD", reply["Operation"]);
            Assert.Equal("true", reply["HasResult"]);
            string[][] result = Rows(reply["Result"]);
            // Row 0 holds the unit, a file listing the exported bodies, the export path and its
            // name; row 1 names the hidden body left out.
            Assert.Equal("mm", result[0][0]);
            Assert.Equal(new[] { "Plate" }, File.ReadAllLines(result[0][1]));
            string export = result[0][2];
            Assert.Equal("bracket_export", result[0][3]);
            Assert.Equal("25", XDocument.Load(export).Root.Element("Parameter").Attribute("value").Value);
            Assert.Equal(new[] { "Hidden bodies not exported: Rib" }, result[1]);

            // Terminating returns no result and deletes the export file.
            reply = Run("NCadTerminate", "LinkName", Link);
            Assert.Equal("false", reply["HasResult"]);
            Assert.False(File.Exists(export));
        }

        [Fact]
        public void PlugInErrorComesBackWithItsDetails()
        {
            AddPlugIn("standin", "standin.DLL", PlugIn("Stand-in CAD", 2));
            Run("NCadTestFunction", "LinkName", Link, "TestFunc", "1", "Path", Model());

            // Width is not a parameter of the model, so the reply carries an error, no HasResult
            // key, and a Detail pair naming Width.
            Dictionary<string, object> reply = Run("NExportFromCad", "LinkName", Link, "CadIdsFilePath", "",
                "NeedAllBodies", "true", "ObjectTypeFilter", "-1", "AssocFlags", "-1",
                "ParamNames", new[] { "Width", "L" }, "ParamValues", new[] { "1", "2" });

            Assert.False(reply.ContainsKey("HasResult"));
            Assert.Contains("Unknown", (string)reply["Error"]);
            Assert.Equal(new[] { new[] { "Detail" }, new[] { "Width" } }, Rows(reply["ErrorParamPairs"]));
        }

        [Fact]
        public void NoPlugInFolderGivesNoResultAndNoError()
        {
            // Without a plug-in folder, the query reports no result and no error, and listing
            // dynamic operations gives an empty list.
            Dictionary<string, object> reply = Run("NQueryCadFeatureVersion", "LinkName", Link, "CadFeature", "getGeomUnit");
            Assert.Equal("false", reply["HasResult"]);
            Assert.False(reply.ContainsKey("Error"));
            Assert.Empty((List<object>)Run("NCadGetDynamicOps", "UsedOperationIDs", new string[0])["Result"]);
        }

        [Fact]
        public void DynamicOpsAreNumberedPastUsedIdsAndBadLibrariesAreSkipped()
        {
            AddPlugIn("a", "one.DLL", PlugIn("Stand-in CAD", 2));
            // The bad library's text is not a plug-in description, and the expected list has no
            // entry for it.
            AddPlugIn("a", "bad.DLL", "MZ not a plug-in");
            AddPlugIn("b", "two.DLL", PlugIn("Stand-in CAD", 1));

            // The link name and "Other" are already used, so new operations are numbered from 2.
            // Folder a's plug-in gets 2 and folder b's gets 3.
            object result = Run("NCadGetDynamicOps", "UsedOperationIDs", new[] { Link, "Other" })["Result"];

            Assert.Equal(new object[] { "LiveLinkStandinCAD2", "Stand-in CAD2", "LiveLinkStandinCAD3", "Stand-in CAD3" }, (List<object>)result);
            // Only a getGeomUnit version above 1 gives the plug-in's angle unit.
            Assert.Equal(new object[] { "mm", "rad" }, (List<object>)Run("NGetCadGeomUnits", "LinkName", Link + "2")["Result"]);
            Assert.Equal(new object[] { "mm", "deg" }, (List<object>)Run("NGetCadGeomUnits", "LinkName", Link + "3")["Result"]);
        }

        /// <summary>A stand-in for the native importer where the installation keeps it; its body is bash.</summary>
        private static string Importer(string body)
        {
            // The script is written where the client looks for the importer and made executable
            // with /bin/chmod.
            string path = Path.Combine(SystemUtil.GetCsRoot(), "bin", SystemUtil.GetArch(), "readstep");
            File.WriteAllText(path, "#!/bin/bash\n" + body + "\n");
            Process.Start("/bin/chmod", "+x \"" + path + "\"").WaitForExit();
            return path;
        }

        private Dictionary<string, object> Import(string file, params string[] cadProp)
        {
            // The extra CadProp strings are sent as an array and reach the importer after the
            // generated arguments.
            return Run("NCadRunExternalImport", "ClientPath", file, "CadType", "Step", "ModelPath", work, "ModelSearchDir", work, "CadProp", cadProp);
        }

        [Fact]
        public void ExternalImportRunsTheImporterWithHexEncodedPaths()
        {
            // The script writes its arguments, one per line, to a file beside itself, prints
            // tagged lines and a plain line to stderr, and prints 0.5 to stdout.
            string importer = Importer("printf '%s\\n' \"$@\" > \"$0.args\"\n"
                + "echo '[RENNETOR] LENGTH UNIT: 3' >&2; echo '[RENNETOR] SCALE FACTOR: 0.001' >&2\n"
                + "echo '[RENNETOR] MISSING-PART: sub.stp' >&2; echo 'Face 7 is tiny' >&2; echo 0.5");
            string step = Path.Combine(work, "part é.stp");
            File.WriteAllText(step, "ISO-10303-21;");
            try
            {
                Dictionary<string, object> reply = Import(step, "--heal=yes");

                string[][] result = Rows(reply["Result"]);
                // Rows 0 and 1 hold the tagged length unit and scale factor. Row 3 holds messages:
                // untagged stderr lines get a '#' prefix, and missing parts go under a header.
                // Rows 2 and 4 hold the output and log paths.
                Assert.Equal("3", result[0][0]);
                Assert.Equal("0.001", result[1][0]);
                Assert.Equal(new[] { "#Face 7 is tiny", "Linked_part_files_not_found_X#\nsub.stp" }, result[3]);
                // Each UTF-16 character becomes four lowercase hex digits, so 'é' is 00e9 and a
                // space is 0020.
                string hex = string.Concat(step.Select(c => ((int)c).ToString("x4")));
                Assert.Equal(new[] { "--input-file-hex=" + hex,
                    "--output-file-hex=" + string.Concat(result[2][0].Select(c => ((int)c).ToString("x4"))),
                    "--log-file-hex=" + string.Concat(result[4][0].Select(c => ((int)c).ToString("x4"))),
                    "--heal=yes" }, File.ReadAllLines(importer + ".args"));
            }
            finally
            {
                // The script sits in the installation's bin folder, so it and its argument file
                // are removed even when an assertion fails.
                File.Delete(importer);
                File.Delete(importer + ".args");
            }
        }

        [Fact]
        public void FailedImportReportsTheTranslationResultAndAMissingFileIsNamed()
        {
            // The log file's path comes hex-encoded; the importer decodes it and fails.
            string importer = Importer("for a in \"$@\"; do case \"$a\" in --log-file-hex=*) h=${a#*=}; s=''\n"
                + "while [ -n \"$h\" ]; do s+=\"\\\\u${h:0:4}\"; h=${h:4}; done; log=$(printf \"$s\");; esac; done\n"
                + "echo 'Translation Result: Unsupported entity' > \"$log\"; exit 1");
            string step = Path.Combine(work, "part.stp");
            File.WriteAllText(step, "ISO-10303-21;");
            try
            {
                // When the importer fails, the reply's error pairs carry Detail and the log's text
                // after "Translation Result:".
                Dictionary<string, object> reply = Import(step);
                string[][] pairs = Rows(reply["ErrorParamPairs"]);
                Assert.Equal(new[] { "Detail", "TranslationLogFile" }, pairs[0]);
                Assert.Equal("Unsupported entity", pairs[1][0]);

                // A file that does not exist gives a Filename pair naming it instead.
                reply = Import("gone.stp");
                pairs = Rows(reply["ErrorParamPairs"]);
                Assert.Equal(new[] { "Filename", "TranslationLogFile" }, pairs[0]);
                Assert.Equal("gone.stp", pairs[1][0]);
            }
            finally
            {
                File.Delete(importer);
            }
        }
    }
}
