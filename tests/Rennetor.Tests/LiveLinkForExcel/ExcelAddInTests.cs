/*
 * Starts one add-in for the whole test run and hands the same Ribbon to every caller. Under a
 * lock, and only on the first call, Start builds an ApplicationClass with a workbook, creates
 * ThisAddIn over it, takes its Ribbon and ribbon XML, loads the ribbon with a host UI and calls
 * Startup. The tests call ribbon callbacks with Control objects that carry just an ID. They check
 * enable and visibility states, label texts, the command factory, range naming and the server
 * process check. The other Excel test classes here reuse Start, _App and Control.
 */
using System.Diagnostics;
using System.Linq;
using System.Threading;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using Rennetor.LiveLink.Excel.Core;
using Rennetor.LiveLink.Excel.Ribbon;
using Xunit;

namespace Rennetor.Tests.ExcelAddIn
{
    /// <summary>The add-in started as Excel starts it (ThisAddIn over the Excel stand-in), one instance for the tests.</summary>
    public class ExcelAddInTests
    {
        /// <summary>
        /// The callbacks receive only this control; the tests set just its Id.
        /// </summary>
        internal class Control : IRibbonControl
        {
            public string Id { get; set; }

            public string Tag { get; set; }
        }

        private class HostRibbonUI : IRibbonUI
        {
            /// <summary>
            /// Counts the ribbon's Invalidate calls.
            /// </summary>
            public int Invalidated;

            public void Invalidate()
            {
                Invalidated++;
            }

            public void InvalidateControl(string ControlID)
            {
            }
        }

        private static readonly object Lock = new object();
        internal static ApplicationClass _App;
        private static Ribbon _Ribbon;
        private static string _Xml;

        internal static Ribbon Start()
        {
            // The lock keeps test classes running in parallel from starting a second add-in. The
            // null check makes every later call return the first Ribbon.
            lock (Lock)
            {
                if (_Ribbon == null)
                {
                    _App = new ApplicationClass();
                    // The add-in is created with a workbook already open.
                    _App.Workbooks.Add();
                    var addIn = new ThisAddIn(_App);
                    _Ribbon = (Ribbon)addIn.CreateRibbonExtensibilityObject();
                    // The ribbon XML is read once here and kept in _Xml for the assertions.
                    _Xml = _Ribbon.GetCustomUI("Microsoft.Excel.Workbook");
                    // Ribbon_Load is called before Startup, in the order the add-in gets them from
                    // Excel.
                    _Ribbon.Ribbon_Load(new HostRibbonUI());
                    addIn.Startup();
                }

                return _Ribbon;
            }
        }

        [Fact]
        public void StartGivesTheRibbonWithItsCallbacksAndStates()
        {
            var ribbon = Start();
            Assert.Contains("<customUI", _Xml);
            Assert.Contains("id=\"model_connect\"", _Xml);
            // With no connection, Connect is enabled and Save is not.
            Assert.True(ribbon.GetEnableState(new Control { Id = "model_connect" }));
            Assert.False(ribbon.GetEnableState(new Control { Id = "model_save" }));
            Assert.True(ribbon.GetVisibilityState(new Control { Id = "plot_geom" }));
            Assert.False(ribbon.GetVisibilityState(new Control { Id = "dynamicmenu_geom" }));
            // The study dynamic menu gives an empty string rather than null.
            Assert.Equal(string.Empty, ribbon.GetContent(new Control { Id = "dynamicmenu_study" }));
        }

        [Fact]
        public void RibbonTextsAreLookedUpThroughTheControlIdMap()
        {
            var ribbon = Start();
            // The label id from the map, its English text from the installation's language archive.
            Assert.Equal("Connect", ribbon.GetLabel(new Control { Id = "model_connect" }));
            // An ID missing from the map gives this fixed text rather than an exception.
            Assert.Equal("controlID not found", ribbon.GetKeytip(new Control { Id = "no_such_control" }));
            // Points model_open at the label id Open_model, whose English text is Open Model.
            ribbon.ChangeButtonLabel("model_open", "Open_model");
            Assert.Equal("Open Model", ribbon.GetLabel(new Control { Id = "model_open" }));
            // An archive that cannot be read fails its listing instead of giving no entries.
            Assert.ThrowsAny<System.IO.IOException>(() => new Rennetor.LiveLink.Excel.Core.Util.ZipFileReader().ReadZipCompressedFile(new System.IO.FileInfo("/no/such/archive.jar")));
        }

        [Fact]
        public void ACommandThatNeedsAServerDoesNotRunWithoutOne()
        {
            var ribbon = Start();
            // A fresh workbook, so A1 starts empty.
            _App.Workbooks.Add();
            // Not connected: the ribbon's server check refuses the command and nothing is written.
            ribbon.RibbonClickCallback(new Control { Id = "parameters_all" });
            var sheet = (Worksheet)_App.ActiveSheet;
            Assert.Null(sheet.Range["A1"].Value2);
            // Connect stays enabled, so the click did not connect either.
            Assert.True(ribbon.GetEnableState(new Control { Id = "model_connect" }));
        }

        [Fact]
        public void TheCommandFactoryKnowsTheRibbonIds()
        {
            var ribbon = Start();
            // The factory is built from the ribbon's own builder, globals and settings.
            var factory = new CommandFactory(ribbon.Builder, ribbon.Builder.Globals, ribbon, ribbon.Builder.Settings);
            Assert.IsType<ModelStatus>(factory.Create("model_status"));
            Assert.IsType<ModelConnect>(factory.Create("model_connect"));
            // IDs the factory does not know give null, for static and dynamic controls alike.
            Assert.Null(factory.Create("no_such_control"));
            Assert.Null(factory.CreateDynamic("other_menu_1", "x"));
        }

        [Fact]
        public void AServerProcessThatExitedIsReportedOnEachCheck()
        {
            var connection = new RennetorConnectionServiceCore();
            // The program true exits at once. It is waited for, so it has exited before either
            // check.
            using (var process = Process.Start(new ProcessStartInfo("true") { UseShellExecute = false }))
            {
                process.WaitForExit();
                Assert.False(connection.IsServerRunning(new SynchronizationContext(), process, null));
                // The second check must give false too, so the result does not depend on a check
                // having already reported the exit.
                Assert.False(connection.IsServerRunning(new SynchronizationContext(), process, null));
            }
        }

        [Fact]
        public void LinkNamesAreNumberedAndRangesCompareByCells()
        {
            var ribbon = Start();
            var book = _App.ActiveWorkbook;
            var sheet = (Worksheet)book.ActiveSheet;
            var util = new ExcelRangeUtilCore(ribbon.Builder);
            // Names are the prefix plus a four-digit count. The first here is LLfEx_0001, and with
            // that name in use the next is LLfEx_0002.
            var name = util.CreateNameForRange(book, "LLfEx_");
            util.SetNamedRange(name, sheet.Range["B2", "C4"]);
            Assert.Equal("LLfEx_0001", name);
            Assert.Equal("LLfEx_0002", util.CreateNameForRange(book, "LLfEx_"));
            Assert.True(util.IsEqualRange(util.GetNamedRange(name), sheet.Range["B2:C4"]));
            // Two null ranges compare as not equal.
            Assert.False(util.IsEqualRange(null, null));
            Assert.Equal(new[] { name }, util.GetIntersectingNamedRanges(sheet.Range["C4"]).ToArray());
            // A1:B2 shares only B2 with the named B2:C4, which is enough for the name to be
            // removed.
            util.RemoveIntersectingNamedRanges(book, sheet.Range["A1:B2"]);
            Assert.Null(util.GetNamedRange(name));
        }
    }
}
