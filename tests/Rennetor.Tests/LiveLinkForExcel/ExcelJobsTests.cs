/*
 * Runs the ribbon's jobs end to end against a StandInServer. Each test connects the shared add-in
 * through the connect dialog, clicks controls, and checks the sheet, the saved model files and the
 * dialog texts. Click runs a callback on its own STA thread with a DialogUser that answers each
 * dialog from the given entries and records what it shows. Any failure on that thread is rethrown
 * on the test thread. The constructor gives each test a fresh workbook and temporary directory,
 * and Dispose closes a connection left open so the next test starts disconnected.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using ExcelHost;
using Microsoft.Office.Interop.Excel;
using Rennetor.LiveLink.Excel.Core;
using Rennetor.LiveLink.Excel.Core.Services;
using Rennetor.LiveLink.Excel.Ribbon;
using Rennetor.Tests.CommunicationTests;
using VelteLix;
using VelteLix.Engine;
using VelteLix.Util;
using Xunit;
using Control = Rennetor.Tests.ExcelAddIn.ExcelAddInTests.Control;

namespace Rennetor.Tests.ExcelAddIn
{
    /// <summary>
    /// The ribbon's jobs against the stand-in server, clicked as Excel clicks them, with the host example's user
    /// answering the dialogs they open.
    /// </summary>
    [Collection("Server")]
    public class ExcelJobsTests : IDisposable
    {
        private readonly StandInServer server;
        /// <summary>
        /// The one add-in from ExcelAddInTests.Start, shared with the other Excel test classes.
        /// </summary>
        private readonly Ribbon ribbon = ExcelAddInTests.Start();
        /// <summary>
        /// A new directory per test, since xUnit builds a new instance for each test.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "excel-test-" + Guid.NewGuid().ToString("N"));

        public ExcelJobsTests(StandInServer server)
        {
            this.server = server;
            Directory.CreateDirectory(dir);
            // Each test on a new workbook, the model cell at A1.
            ExcelAddInTests._App.Workbooks.Add();
        }

        public void Dispose()
        {
            // Only when connected; the close job leaves Globals.IsConnected false for the next
            // test.
            if (ribbon.Builder.Globals.IsConnected)
            {
                Click("close_rennetor");
            }

            // Puts the engine's client type at SERVICECLIENT for whatever runs next.
            APIEngine.ClientType = Rennetor.Communication.ClientType.SERVICECLIENT;
        }

        private Worksheet Sheet
        {
            get { return (Worksheet)ExcelAddInTests._App.ActiveSheet; }
        }

        /// <summary>
        /// Clicks the control; entries are what the user enters ("name=value", "file=path", "button name="), "cancel"
        /// cancels. The click runs on a thread of its own, whose message loop no timer of an earlier test shares.
        /// </summary>
        private List<string> Click(string id, params string[] entries)
        {
            // Texts of the dialogs shown, in the order they appeared.
            var dialogs = new List<string>();
            Exception failure = null;
            var thread = new Thread(() =>
            {
                try
                {
                    using (var user = new DialogUser())
                    {
                        user.Shown += dialogs.Add;
                        // Split at the first '=' only: "portTextBox=1234" gives portTextBox and
                        // 1234, and "btnCancel=" gives btnCancel and an empty value. Any entry
                        // other than cancel that has no '=' has no second element and fails with
                        // IndexOutOfRangeException.
                        foreach (var entry in entries.Select(e => e.Split(new[] { '=' }, 2)))
                        {
                            if (entry[0] == "cancel")
                                user.Cancel = true;
                            else
                                user.Enter(entry[0] == "file" ? null : entry[0], entry[1]);
                        }

                        // The callback runs inside the using, so the DialogUser is still answering
                        // every dialog the job opens.
                        ribbon.RibbonClickCallback(new Control { Id = id });
                    }
                }
                catch (Exception e)
                {
                    // Caught here, since an exception left unhandled on this thread would end the
                    // process instead of failing the test.
                    failure = e;
                }
            });
            // The dialogs need a single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (failure != null)
                throw new TargetInvocationException(failure);
            return dialogs;
        }

        private List<string> Connect(int port)
        {
            // Selects manual port entry, then types the port, user name and password into the
            // login fields.
            return Click("model_connect", "portComboBox=Manual", "portTextBox=" + port, "usernameTextBox=" + StandInServer.User, "passwordTextBox=secret");
        }

        private string SavedModel(string name)
        {
            string file = Path.Combine(dir, name + ".mph");
            var model = ModelUtil.create(name);
            model.param().set("L", "2[m]");
            model.save(file);
            // Removing the tag leaves the saved file as the only copy of the model when a job
            // opens it.
            ModelUtil.remove(name);
            return file;
        }

        [Fact]
        public void ConnectStoresTheLoginStatusShowsTheServerAndCloseDisconnects()
        {
            Connect(server.Port);
            Assert.True(ribbon.Builder.Globals.IsConnected);
            Assert.True(ribbon.GetEnableState(new Control { Id = "close_rennetor" }));
            Assert.Equal(StandInServer.User, ribbon.Builder.Settings.Username);
            var status = Click("model_status");
            // Exactly one dialog, naming the port; on failure all dialog texts are joined into the
            // message.
            Assert.True(status.Count == 1 && status[0].Contains("Port: " + server.Port), string.Join("\n", status));

            // Closing shows only this confirmation.
            Assert.Equal(new[] { "RENNETOR: This will disconnect Excel from RENNETOR server" }, Click("close_rennetor"));
            Assert.False(ribbon.Builder.Globals.IsConnected);

            // The dialog offers the stored login, whose password is kept encrypted.
            string shown = Click("model_connect").Single();
            // With no entries the dialog is accepted as offered. Its one text carries the stored
            // user followed by " |", and the password hash.
            Assert.Contains(StandInServer.User + " |", shown);
            Assert.Contains(StandInServer.PasswordHash, shown);
            Assert.True(ribbon.Builder.Globals.IsConnected);
        }

        [Fact]
        public void OpenWritesTheModelCellAndPictureSaveAndSaveAsWriteTheFile()
        {
            Connect(server.Port);
            string file = SavedModel("Opened");
            Click("model_open", "file=" + file);
            // Opening writes the label to A1, the file path to B2, a link comment with the
            // filename to A1, and a picture named ModelImage.
            Assert.Equal("RENNETOR Model", Sheet.Range["A1"].Value2);
            Assert.Equal(file, Sheet.Range["B2"].Value2);
            Assert.Contains("filename=\"" + file + "\"", Sheet.Range["A1"].Comment.Text());
            Assert.Equal("ModelImage", Sheet.Shapes.Item(1).Name);

            // The file lock is Windows's (LockFileEx): under Mono the open keeps none, and leaves its lock file behind.
            File.Delete(file + ".lock");
            // The open model is changed in the session and saved through the ribbon; loading the
            // file again under the tag Check shows 5[m].
            var model = ribbon.Builder.Globals.RennetorModels.GetCurrentModel().Model;
            model.param().set("L", "5[m]");
            Click("model_save");
            Assert.Equal("5[m]", ModelUtil.load("Check", file).param().get("L"));

            string copy = Path.Combine(dir, "Copy.mph");
            // Save as points B2 at the copy, which holds the changed value too.
            Click("model_saveas", "file=" + copy);
            Assert.Equal(copy, Sheet.Range["B2"].Value2);
            Assert.Equal("5[m]", ModelUtil.load("CheckCopy", copy).param().get("L"));
        }

        [Fact]
        public void ALockedModelOpensOnlyWhenTheUserSaysSo()
        {
            Connect(server.Port);
            string file = SavedModel("Locked");
            // A lock file whose content is the user name the warning shows.
            File.WriteAllText(file + ".lock", "colleague");

            // btnCancel with an empty value presses cancel in the lock warning, which is the last
            // dialog shown.
            var dialogs = Click("model_open", "file=" + file, "btnCancel=");
            Assert.Contains("The file was locked by user colleague at", dialogs.Last());
            // The open was refused, so A1 stays empty.
            Assert.Null(Sheet.Range["A1"].Value2);

            // With no entries this time, the model opens despite the lock file.
            Click("model_open", "file=" + file);
            Assert.Equal("RENNETOR Model", Sheet.Range["A1"].Value2);
        }

        [Fact]
        public void ADerivedValueThatFailsToEvaluateKeepsItsOwnTable()
        {
            Connect(server.Port);
            var model = ModelUtil.create("Derived");
            // A stationary study solved into sol1, a dataset on that solution, a table, and a
            // global evaluation writing into tbl1 whose expression nosuch cannot be evaluated.
            model.study().create("std1").feature().create("stat", "Stationary");
            model.sol().create("sol1", "std1");
            model.study("std1").run();
            model.result().dataset().create("dset1", "Solution").set("solution", "sol1");
            model.result().table().create("tbl1", "Table");
            NumericalFeature global = model.result().numerical().create("gev1", "EvalGlobal");
            global.set("data", "dset1");
            global.set("expr", "nosuch");
            global.set("table", "tbl1");

            // The evaluation must fail; any exception type passes.
            Assert.ThrowsAny<Exception>(() => new ResultsActionCore().GetDerivedData(new RennetorModelService(model), "gev1"));
            // The failed evaluation leaves the feature's table setting at tbl1.
            Assert.Equal("tbl1", model.result().numerical("gev1").getString("table"));
        }

        [Fact]
        public void AServerThatStoppedIsReportedAndTheRibbonDisconnected()
        {
            // A server of its own, stopped when the using ends while the ribbon still counts as
            // connected.
            using (var own = new StandInServer())
            {
                Connect(own.Port);
                Assert.True(ribbon.Builder.Globals.IsConnected);
            }

            // The ribbon's server check before a command that needs the server.
            var dialogs = Click("parameters_all");
            // Exactly one dialog, the lost-connection message; on failure all texts are shown.
            Assert.True(dialogs.Count == 1, string.Join("\n", dialogs));
            Assert.Equal("RENNETOR: The connection to RENNETOR Multiphysics Server or RENNETOR Server has been lost", dialogs[0]);
            Assert.False(ribbon.Builder.Globals.IsConnected);
            // The ribbon also moves to its disconnected state, with Close disabled.
            Assert.False(ribbon.GetEnableState(new Control { Id = "close_rennetor" }));
        }

        [Fact]
        public void BreakLinkClearsTheModelCellAndTablesAndPreferencesSwitchTheLanguage()
        {
            Connect(server.Port);
            Click("model_open", "file=" + SavedModel("Linked"));
            // Two linked tables beside the model cell, all three in one selection.
            Sheet.Range["D1"].Select();
            Click("parameters_all");
            Sheet.Range["D5"].Select();
            Click("parameters_all");
            Sheet.Range["A1", "G6"].Select();
            Click("break_link");
            // The link comments on all three cells are gone, and so are the workbook's names, but
            // A1 keeps its text.
            Assert.Equal(new object[] { null, null, null }, new[] { "A1", "D1", "D5" }.Select(c => Sheet.Range[c].Comment));
            Assert.Empty(((Workbook)Sheet.Parent).Names.Cast<Name>());
            Assert.Equal("RENNETOR Model", Sheet.Range["A1"].Value2);
            Click("close_rennetor");

            // The finally puts the language back to automatic, so later tests see English labels
            // even if an assert here fails.
            try
            {
                // rbtnLanguage2 selects a manual language, and German gives de-DE.
                Click("open_preferences", "rbtnLanguage2=true", "comboBoxLanguage=German");
                Assert.True(ribbon.Builder.Settings.ManualLanguage);
                Assert.Equal("de-DE", ribbon.Builder.Settings.Language);
                // The installation holds no German texts: each shows its id, marked.
                Assert.Equal("# Connect", ribbon.GetLabel(new Control { Id = "model_connect" }));
            }
            finally
            {
                Click("open_preferences", "rbtnLanguage1=true");
            }

            // With the first radio button selected again, the English text returns.
            Assert.Equal("Connect", ribbon.GetLabel(new Control { Id = "model_connect" }));
            // No documentation is installed here: help and documentation open nothing.
            Assert.Empty(Click("help"));
            Assert.Empty(Click("documentation"));
        }

        [Fact]
        public void ApplicationsOnTheServerAreImportedAndRemoved()
        {
            Connect(server.Port);
            // An application on the server, listed in the dialog as "App1 {App1}".
            ModelUtil.create("App1");
            // The import dialog's single text starts with its title. The import writes the model
            // cell and makes App1 the current model.
            Assert.StartsWith("Import Application from Server:", Click("model_import_application", "applicationsListBox=App1 {App1}").Single());
            Assert.Equal("RENNETOR Model", Sheet.Range["A1"].Value2);
            Assert.Equal("App1", ribbon.Builder.Globals.RennetorModels.GetCurrentModel().Model.tag());

            // Removing it drops App1 from the tags.
            Click("model_remove_applications", "applicationsListBox=App1 {App1}");
            Assert.DoesNotContain("App1", ModelUtil.tags());
        }

        [Fact]
        public void TheComClassesGiveTheVersionModelServiceAndBreakLink()
        {
            // A macro creates them as COM does, by their public constructors.
            Assert.Equal("5.2.1.0", new RennetorHandler().getversion());
            // Built before connecting, as a macro may do.
            var services = new ComServiceBuilder();

            Connect(server.Port);
            var model = services.CreateRennetorModelService(ModelUtil.create("Com"));
            // A new model has no solution data.
            Assert.False(model.AnySolutionData(false));

            // A1 holds a link comment and B1 a note of the user's own.
            Sheet.Range["A1"].AddComment("RENNETOR Parameters\ntype=all");
            Sheet.Range["B1"].AddComment("A note of the user");
            var book = (Workbook)Sheet.Parent;
            book.Names.Add("LLfEx_0001", Sheet.Range["A1", "B3"]);
            var breakLink = services.CreateBreakLinkService();
            // ClearComment removes only the link comment and leaves B1's note. ClearNamedRange
            // removes the name whose range A1:B3 meets A1:B1.
            breakLink.ClearComment(Sheet.Range["A1", "B1"]);
            breakLink.ClearNamedRange(Sheet.Range["A1", "B1"]);
            Assert.Null(Sheet.Range["A1"].Comment);
            Assert.NotNull(Sheet.Range["B1"].Comment);
            Assert.Empty(book.Names.Cast<Name>());
        }
    }
}
