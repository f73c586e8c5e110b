/*
 * Runs the ModelUtil API against the local server of the shared Server fixture. Each test connects
 * as StandInServer.User and clears all models in the constructor. Dispose drops the static
 * handlers and disconnects, because ModelUtil and APIEngine keep their connection in static state
 * shared by every test.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using RallaVik;
using Rennetor.Command;
using Rennetor.Tests.CommunicationTests;
using VelteLix;
using VelteLix.Engine;
using VelteLix.Util;
using Xunit;

namespace Rennetor.Tests.VelteLixTests
{
    /// <summary>
    /// The API's jobs through ModelUtil against the stand-in server, which the fixture starts as
    /// the code does, with the user "tester" stored in the settings folder.
    /// </summary>
    [Collection("Server")]
    public class ModelUtilTests : IDisposable
    {
        private readonly StandInServer server;

        public ModelUtilTests(StandInServer server)
        {
            this.server = server;
            // Connecting and then clearing gives every test a live session with no models left
            // over from the test before.
            ModelUtil.connect("localhost", server.Port, StandInServer.User, "secret");
            ModelUtil.clear();
        }

        public void Dispose()
        {
            // The handlers are static, so if they were left set, one test's recording handler
            // would see the next test's calls.
            APIEngine.ServerBusyHandler = null;
            APIEngine.ModelChangedHandler = null;
            ModelUtil.disconnect();
        }

        [Fact]
        public void ConnectsWithUserOrStoredUserRefusesWrongPasswordAndDisconnects()
        {
            ModelUtil.create("m1");
            ModelUtil.disconnect();
            // After disconnect a call throws CsException until a new connect.
            Assert.Throws<CsException>(() => ModelUtil.tags());

            // With no user or password the stored user is used, and the model m1 made before the
            // disconnect is still on the server.
            ModelUtil.connect("localhost", server.Port);
            Assert.Equal(new[] { "m1" }, ModelUtil.tags());

            // A LiveLink client (the Excel add-in) connects to the server itself, with no server of its own.
            APIEngine.ClientType = Rennetor.Communication.ClientType.LLEXCEL;
            try
            {
                ModelUtil.connect("localhost", server.Port, StandInServer.User, "secret");
                Assert.Equal(new[] { "m1" }, ModelUtil.tags());
            }
            finally
            {
                // Restored in finally because ClientType is static and the other tests connect as
                // a service client.
                APIEngine.ClientType = Rennetor.Communication.ClientType.SERVICECLIENT;
            }

            // The server's refusal arrives as CsServerException, after which APIEngine holds no
            // command manager.
            var refused = Assert.Throws<CsServerException>(() => ModelUtil.connect("localhost", server.Port, StandInServer.User, "wrong"));
            Assert.StartsWith("Login failed", refused.Message);
            Assert.Null(APIEngine.CommandManager);
        }

        [Fact]
        public void ModelLifecycleAndSaveLoadGiveBackWhatWasSet()
        {
            Model model = ModelUtil.create("m1");
            ModelUtil.create("m2");
            // m1 and m2 exist, so the first free tag with prefix m is m3.
            Assert.Equal("m3", ModelUtil.uniquetag("m"));
            Assert.Equal(model, ModelUtil.model("m1"));
            model.param().set("L", "2[m]", "Length");

            // A fresh GUID name keeps this file apart from any other run's file.
            string file = Path.Combine(Path.GetTempPath(), "veltelix-test-" + Guid.NewGuid().ToString("N") + ".mph");
            model.save(file);
            ModelUtil.remove("m1");
            Assert.Equal(new[] { "m2" }, ModelUtil.tags());
            // Loading under a new tag gives back the saved parameter's value and description, and
            // the model takes the tag given here.
            Model loaded = ModelUtil.load("back", file);
            Assert.Equal("2[m]", loaded.param().get("L"));
            Assert.Equal("Length", loaded.param().descr("L"));
            Assert.Equal("back", loaded.tag());

            ModelUtil.clear();
            Assert.Empty(ModelUtil.tags());
            File.Delete(file);
        }

        [Fact]
        public void ParametersGeometryAndStudyRun()
        {
            Model model = ModelUtil.create("m1");
            model.param().set("L", "2[m]");
            // An int value is accepted too, and varnames lists the names in the order they were
            // set.
            model.param().set("n", 3);
            Assert.Equal("2[m]", model.param().get("L"));
            Assert.Equal(new[] { "L", "n" }, model.param().varnames());

            // A 3D geometry sequence whose features are listed in creation order, both by tags()
            // and by enumerating feature().
            GeomSequence geom = model.geom().create("geom1", 3);
            geom.create("blk1", "Block").set("size", new[] { "L", "1", "1" });
            geom.create("cyl1", "Cylinder");
            Assert.Equal(new[] { "blk1", "cyl1" }, geom.feature().tags());
            Assert.Equal(new[] { "blk1", "cyl1" }, geom.feature().Select(f => f.tag()).ToArray());
            Assert.Equal("Block", geom.feature("blk1").getType());
            Assert.Equal(new[] { "L", "1", "1" }, geom.feature("blk1").getStringArray("size"));

            Study study = model.study().create("std1");
            study.create("stat", "Stationary");
            // The run is only required to return without throwing, and afterwards the study's tag
            // is listed.
            study.run();
            Assert.Equal(new[] { "std1" }, model.study().tags());
        }

        [Fact]
        public void AnExceptionAnswerIsThrownAsTheServersError()
        {
            Model model = ModelUtil.create("m1");
            model.param().set("L", "2[m]");
            // The server's exception answer is rethrown as CsServerException carrying the server's
            // message text.
            var e = Assert.Throws<CsServerException>(() => model.geom("nogeom"));
            Assert.Equal("Unknown tag: nogeom", e.Message);
            Assert.Throws<CsServerException>(() => ModelUtil.model("missing"));
            // The call that failed leaves the connection usable.
            Assert.Equal(new[] { "m1" }, ModelUtil.tags());
        }

        [Fact]
        public void PreferencesAreSetAndRead()
        {
            ModelUtil.setPreference("general.language", "de");
            Assert.Equal("de", ModelUtil.getPreference("general.language"));
            Assert.Contains("general.language=de", ModelUtil.listPreferences());
            // An unknown preference name is refused by the server rather than read as empty.
            Assert.Throws<CsServerException>(() => ModelUtil.getPreference("no.such.preference"));
        }

        /// <summary>
        /// Records the hooks that ServerBusyHandler calls around a wait for a busy server, with the
        /// timeout passed to the base class.
        /// </summary>
        private class RecordingBusyHandler : ServerBusyHandler
        {
            public readonly List<string> Calls = new List<string>();
            public RecordingBusyHandler(long timeOut) : base(timeOut) { }
            public override void PreWaitForServer(string hostName, string userName) { Calls.Add("pre " + userName); }
            public override void PostWaitForServer(bool serverStillBusy) { Calls.Add("post " + serverStillBusy); }
        }

        /// <summary>
        /// Collects each change's model tags joined by commas, in a blocking collection so the test
        /// can wait for a change that arrives after the call returns.
        /// </summary>
        private class RecordingChangedHandler : ModelChangedHandler
        {
            public readonly BlockingCollection<string> Changes = new BlockingCollection<string>();
            public void HandleModelChangeOnServer(ModelChangeInfo info) { Changes.Add(string.Join(",", info.ModelTags)); }
        }

        [Fact]
        public void BusyHandlerIsCalledWhileAnotherUserHoldsTheServer()
        {
            // A second user, other, is stored so that a second client can log in under it and hold
            // the server.
            var users = new FileUserManager();
            users.UserToPassword["other"] = new string(SecurityUtil.Encrypt("pw".ToCharArray()));
            users.Save();
            var other = new TestClient(server.Port);
            // Connect comes first because the authentication needs the session token it gives,
            // together with the stored hash.
            other.Manager.RunAndWait(new ConnectCommand());
            other.Manager.RunAndWait(new AuthenticateCommand("other", users.UserToPassword["other"], other.Manager.SessionToken));

            try
            {
                // With no busy handler set, a call made while another user holds the server
                // throws, and the last parameter pair of the error names that user.
                var locked = Assert.Throws<CsException>(() => ModelUtil.tags());
                Assert.Equal("other", locked.ParameterPairs.SelectMany(p => p).Last().Item2);

                var busy = new RecordingBusyHandler(1500);
                ModelUtil.setServerBusyHandler(busy);
                Assert.Throws<CsException>(() => ModelUtil.tags());
                // pre names the holder, and post True reports that the server was still busy when
                // the wait ended, so the call threw.
                Assert.Equal(new[] { "pre other", "post True" }, busy.Calls);

                busy.Calls.Clear();
                // The holder leaves 500 ms later, so the waiting call ends with post False and
                // returns the empty model list.
                new Thread(() => { Thread.Sleep(500); other.Manager.CloseConnection(); }).Start();
                Assert.Empty(ModelUtil.tags());
                Assert.Equal(new[] { "pre other", "post False" }, busy.Calls);
            }
            finally
            {
                // Disposed in finally so the second client never keeps the server held for later
                // tests.
                other.Manager.Dispose();
            }
        }

        [Fact]
        public void ModelChangedHandlerHearsOfAnotherClientsModels()
        {
            var changed = new RecordingChangedHandler();
            ModelUtil.setModelChangedHandler(changed);
            ModelUtil.connect("localhost", server.Port, StandInServer.User, "secret");

            // The example client, run as a user runs it, creates and removes its model.
            string example = Path.Combine(SystemUtil.GetCsRoot(), "bin", SystemUtil.GetArch(), "ApiClient.exe");
            var process = Process.Start(new ProcessStartInfo(example, "localhost " + server.Port + " " + StandInServer.User + " secret")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // Standard output is read to the end before WaitForExit, so a full output pipe cannot
            // stall the child process.
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            Assert.Equal(0, process.ExitCode);
            Assert.Contains("L = 2[m]", output);

            string first;
            // Waits up to ten seconds for the first notice, which names Model1 alone. A model
            // tagged Loaded is still on the server afterwards.
            Assert.True(changed.Changes.TryTake(out first, TimeSpan.FromSeconds(10)));
            Assert.Equal("Model1", first);
            Assert.Contains("Loaded", ModelUtil.tags());
        }

        [Fact]
        public void ACallAfterTheServerIsGoneFails()
        {
            // A server of this test's own, so stopping it leaves the fixture's shared server
            // running.
            using (var ownServer = new StandInServer())
            {
                ModelUtil.connect("localhost", ownServer.Port, StandInServer.User, "secret");
                ModelUtil.create("m1");
                ownServer.Dispose();
                // Any CsException subtype is accepted for the call made after the server has gone.
                Assert.ThrowsAny<CsException>(() => ModelUtil.tags());
            }
        }
    }
}
