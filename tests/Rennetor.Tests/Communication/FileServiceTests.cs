using System.Collections.Generic;
using System.IO;
using RallaVik;
using Rennetor.Command;
using Rennetor.Communication.Util;
using Rennetor.NData;
using Xunit;

namespace Rennetor.Tests.CommunicationTests
{
    /// <summary>
    /// The server asks the client for a file service; the client's FileManager does it and
    /// answers with FILETRANSFER commands.
    /// </summary>
    [Collection("Server")]
    public class FileServiceTests
    {
        private readonly StandInServer server;
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own random folder and
        /// no test's files show up in another's library listing.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "rennetor-tests", Path.GetRandomFileName());

        public FileServiceTests(StandInServer server)
        {
            this.server = server;
            Directory.CreateDirectory(dir);
        }

        /// <summary>
        /// Parameters come as name, value pairs; each value is split on '|' and sent as a string
        /// array, so "a|b" becomes two lines. Checking AnswerErrors after each request makes a
        /// client-side failure show at the request that caused it.
        /// </summary>
        private static Dictionary<string, object> Ask(TestClient client, string request, params string[] parameters)
        {
            var command = new BridgeCommand(BridgeCommand.CommandType.TESTUTIL);
            command.AddParameter("Operation", "FileService").AddParameter("Request", request);
            for (int i = 0; i < parameters.Length; i += 2)
                command.AddParameter(parameters[i], parameters[i + 1].Split('|'));
            CommandAnswer answer = client.Manager.RunAndWait(command);
            Assert.Empty(client.AnswerErrors);
            return JSONConverter.fromJSON(answer.Jsonmap);
        }

        [Fact]
        public void ClientFilesAndDirectoriesAreServed()
        {
            var client = TestClient.LoggedIn(server);
            string clientFile = Path.Combine(dir, "model.txt");
            File.WriteAllText(clientFile, "model data");

            Assert.Equal("true", Ask(client, "NCheckExistingFile", "ClientPath", clientFile)["FileExists"]);
            Assert.Equal("false", Ask(client, "NCheckExistingFile", "ClientPath", clientFile + ".missing")["FileExists"]);

            string serverCopy = Path.Combine(dir, "server-copy.txt");
            Ask(client, "NGetExistingFile", "ClientPath", clientFile, "ServerPath", serverCopy, "Local", "false");
            Assert.Equal("model data", File.ReadAllText(serverCopy));

            string saved = Path.Combine(dir, "saved.txt");
            Assert.Equal(saved, Ask(client, "NSaveFile", "ClientPath", saved, "ServerPath", serverCopy)["ClientPath"]);
            Assert.Equal("model data", File.ReadAllText(saved));

            string log = Path.Combine(dir, "logs", "run.log");
            // The logs folder does not exist yet: the first call, with Append false, must create
            // it and write a and b, and the second appends c, giving three lines.
            Ask(client, "NAppendFile", "ClientPath", log, "NewLines", "a|b", "Append", "false");
            Ask(client, "NAppendFile", "ClientPath", log, "NewLines", "c", "Append", "true");
            Assert.Equal(new[] { "a", "b", "c" }, File.ReadAllLines(log));

            string sub = Path.Combine(dir, "sub");
            Assert.Equal("true", Ask(client, "NCreateDirectory", "ClientPath", sub)["Exists"]);
            Assert.True(Directory.Exists(sub));
            Ask(client, "NRemoveDirectory", "ClientPath", sub);
            Assert.False(Directory.Exists(sub));

            var temp = (string)Ask(client, "NGetTempDir", "Random", "false")["ClientPath"];
            Assert.True(Directory.Exists(temp));
            client.Manager.CloseConnection();
        }

        [Fact]
        public void ModelLibraryFolderIsIndexed()
        {
            var client = TestClient.LoggedIn(server);
            Directory.CreateDirectory(Path.Combine(dir, "Heat"));
            File.WriteAllText(Path.Combine(dir, "Heat", "fin.mphapp"), "");
            File.WriteAllText(Path.Combine(dir, "busbar.mphapp"), "");
            File.WriteAllText(Path.Combine(dir, "notes.txt"), "");

            // Only the Heat folder and busbar.mphapp make rows; notes.txt does not. Indexes 0 to 2
            // hold the row count and the two field counts, the Heat row fills 3 to 7, and busbar's
            // row starts at 8 with its flag, path and name.
            var info = (List<object>)Ask(client, "NGetModelLibraryInfo", "ClientPath", dir, "LibraryName", "applications")["CatalogContentsInfo"];
            // Two rows: the Heat catalog (5 fields) and the runnable busbar model (10 fields).
            Assert.Equal(new object[] { "2", "5", "10", "True", Path.Combine(dir, "Heat"), "Heat", "0", "1",
                "false", Path.Combine(dir, "busbar.mphapp"), "busbar" }, info.GetRange(0, 11));
            // Index 14 is the seventh field of busbar's row, the runnable flag in the row layout
            // shown in MphModelInfoIsReadFromTheArchive.
            Assert.Equal("true", info[14]);
            client.Manager.CloseConnection();
        }
    
        /// <summary>A zip archive in the test folder, written by Util's ResourceUnpacker: entry names and texts.</summary>
        private string Archive(string name, params string[] entries)
        {
            // Entries come as pairs of entry path and text, and integer division drops an odd
            // trailing value. Archive("resources.jar", "doc/docformat.xml", "<formats/>",
            // "icons/run_32.png", "png") writes resources.jar0 and resources.jar1 and packs them
            // under those two entry paths.
            var files = new string[entries.Length / 2];
            var paths = new string[files.Length];
            for (int i = 0; i < files.Length; i++)
            {
                paths[i] = entries[2 * i];
                files[i] = Path.Combine(dir, name + i);
                File.WriteAllText(files[i], entries[2 * i + 1]);
            }
            string archive = Path.Combine(dir, name);
            Assert.Equal(0, ResourceUnpacker.CreateArchive(archive, files.Length, files, paths));
            return archive;
        }

        [Fact]
        public void ArchiveEntriesAreServed()
        {
            var client = TestClient.LoggedIn(server);
            string jar = Archive("resources.jar", "doc/docformat.xml", "<formats/>", "icons/run_32.png", "png");

            string serverCopy = Path.Combine(dir, "docformat.xml");
            Assert.Equal("true", Ask(client, "NGetArchiveEntry", "ClientPath", jar, "EntryPath", "doc/docformat.xml", "ServerPath", serverCopy)["Success"]);
            Assert.Equal("<formats/>", File.ReadAllText(serverCopy));
            // A missing entry in an existing archive answers Success false but ArchiveExists true,
            // which keeps the two failures apart.
            var missing = Ask(client, "NGetArchiveEntry", "ClientPath", jar, "EntryPath", "doc/none.xml", "ServerPath", serverCopy);
            Assert.Equal(new object[] { "false", "true" }, new[] { missing["Success"], missing["ArchiveExists"] });

            var extracted = Ask(client, "NExtractArchiveEntry", "ClientPath", jar, "EntryPath", "icons/run_32.png", "ClientOutDir", dir, "ForceReplace", "true");
            Assert.Equal("png", File.ReadAllText((string)extracted["ExtractedResourcePath"]));
            // An archive that does not exist answers ArchiveExists false and an empty path rather
            // than an error.
            extracted = Ask(client, "NExtractArchiveEntry", "ClientPath", jar + ".missing", "EntryPath", "icons/run_32.png", "ClientOutDir", dir, "ForceReplace", "true");
            Assert.Equal(new object[] { "false", "" }, new[] { extracted["ArchiveExists"], extracted["ExtractedResourcePath"] });
            client.Manager.CloseConnection();
        }

        [Fact]
        public void MphModelInfoIsReadFromTheArchive()
        {
            var client = TestClient.LoggedIn(server);
            // busbar.mph holds a model.xml at the top level and under savepoint1, plus a
            // modelinfo.xml; plain.mph holds only a top-level model.xml.
            string busbar = Archive("busbar.mph", "savepoint1/model.xml", "<model/>", "model.xml", "<model entityName=\"Busbar Heating\"/>",
                "modelinfo.xml", "<modelInfo isRunnable=\"true\" pdfResources=\"busbar.pdf\" expectedComputationTime=\"10 s\" lastComputationTime=\"8 s\"/>");
            string plain = Archive("plain.mph", "model.xml", "<model/>");

            var info = (List<object>)Ask(client, "NGetModelLibraryInfo", "ClientPath", dir, "LibraryName", "models")["CatalogContentsInfo"];
            // A row: flag, path, name, no header, size, last modified, runnable, pdf, expected and last time.
            int row = info.IndexOf(busbar);
            Assert.Equal(new object[] { "busbar", "false" }, info.GetRange(row + 1, 2));
            Assert.Equal(new object[] { "true", "busbar.pdf", "10 s", "8 s" }, info.GetRange(row + 5, 4));
            row = info.IndexOf(plain);
            Assert.Equal(new object[] { "plain", "true" }, info.GetRange(row + 1, 2));
            Assert.Equal(new object[] { "false", "", "", "" }, info.GetRange(row + 5, 4));

            // The expected index is the top-level model.xml's entityName in lower case.
            Assert.Equal("busbar heating", Ask(client, "NGetModelIndex", "ClientPath", busbar)["ModelIndex"]);
            client.Manager.CloseConnection();
        }
    }
}
