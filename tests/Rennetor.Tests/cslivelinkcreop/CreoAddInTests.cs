/*
 * Tests the CAD add-in's entry points inside a CreoSession, whose UserInput queue answers the
 * dialogs ahead of time. The version notes file in the temp folder is deleted after each test,
 * because initialisation reads it to decide which running add-in owns the ribbon. Also covers
 * material selection strings, wide-string marshalling and the matching of simplified
 * representations.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using CsMaterialSelection;
using CsUtils;
using RallaVik;
using Xunit;
using Version = System.Version;

namespace Rennetor.Tests.CreoAddIn
{
    // The add-in is started as Creo starts it (Module1.user_initialize) in a session of the Creo
    // stand-in; the dialogs' user input is given to the session in advance.
    public class CreoAddInTests : IDisposable
    {
        /// <summary>
        /// Each line holds a number and then a version, and the latest version listed as running
        /// owns the ribbon.
        /// </summary>
        private static readonly string VersionNotes = Path.GetTempPath() + "cslivelinkptccreopversion.txt";

        public void Dispose()
        {
            File.Delete(VersionNotes);
        }

        [Fact]
        public void RibbonCommandsAreGreyedOutUntilTheSolverIsInstalled()
        {
            // A copy of the add-in installed in a suite with no solver; it stays loaded, so its file
            // stays with the other test files.
            string root = Path.Combine(TestEnvironment.SettingsDir, "creo-suite");
            string bin = Path.Combine(root, "bin", "win64");
            Directory.CreateDirectory(bin);
            // The assembly is copied under bin/win64 of a fresh suite root and loaded from there,
            // so the solver check looks beside the copy.
            File.Copy(typeof(ManagedCallbackClass).Assembly.Location, Path.Combine(bin, "cslivelinkcreop.dll"));
            Assembly addIn = Assembly.LoadFile(Path.Combine(bin, "cslivelinkcreop.dll"));
            Type callbacks = addIn.GetType("ManagedCallbackClass", true);
            CreoSession session = new CreoSession(new CreoModel("part.prt"));
            // CallInitializeRibbon is reached by reflection on the copy's ManagedCallbackClass,
            // created with non-public constructors allowed.
            callbacks.GetMethod("CallInitializeRibbon").Invoke(Activator.CreateInstance(callbacks, true), null);

            Assert.Equal(new[] { "RennetorRunApplication", "RennetorServerBrowser", "RennetorHelpDesk" }, session.CommandNames);
            // With no rennetor.exe in bin, the commands are registered but unavailable, and
            // running one returns false.
            Assert.False(session.IsCommandAvailable("RennetorRunApplication"));
            Assert.False(session.RunCommand("RennetorHelpDesk"));

            // An empty rennetor.exe is enough, because availability depends only on the file being
            // there.
            File.WriteAllText(Path.Combine(bin, "rennetor.exe"), "");
            Assert.True(session.IsCommandAvailable("RennetorServerBrowser"));
            // The help desk is asked of the documentation server, which is not installed here.
            Assert.Throws<CsException>(() => session.RunCommand("RennetorHelpDesk"));
        }

        [Fact]
        public void ParameterSelectionKeepsTheListedChoiceOnOkOnly()
        {
            CreoSession session = new CreoSession(new CreoModel("part.prt", "d1", "width", "height"));
            // Answers in order: pick three names then ok, pick d1 then cancel, then press help.
            foreach (string input in new[] { "parameters=width,height,nope", "ok", "parameters=d1", "cancel", "help" })
            {
                session.UserInput.Enqueue(input);
            }
            // Cleared because selectedParameters is static and other tests may have set it.
            Module1.selectedParameters = new string[0];
            ManagedCallbackClass callbacks = new ManagedCallbackClass();

            callbacks.CallParameterSelection();
            // nope is not a parameter of the model, so only width and height are kept.
            Assert.Equal(new[] { "width", "height" }, Module1.selectedParameters);
            callbacks.CallParameterSelection();
            // Cancel leaves the earlier choice in place.
            Assert.Equal(new[] { "width", "height" }, Module1.selectedParameters);
            // The help button asks for the parameters' help topic of the documentation server.
            Assert.Throws<CsException>(() => callbacks.CallParameterSelection());
        }

        [Fact]
        public void MaterialSelectionStringNamesSurfacesAndBodies()
        {
            MaterialSelectionUtil util = new MaterialSelectionUtil();
            string nl = Environment.NewLine;
            // At level 2 with the flag true, the name gets .surface and BodySel is BodyMinEdge$0.
            // At level 3 with the flag false, the name stays plain and BodySel names the body by
            // its id, c7.
            Assert.Equal("SelectionId: PTCCreoParametricMaterials Steel" + nl + "SelectionName: Steel.surface" + nl + "InstanceIDSel: P1" + nl + "SelectionLevel: 2" + nl + "BodySel: BodyMinEdge$0",
                util.CreateMaterialSelectionString("Steel", "P1", 2, true, "c7"));
            Assert.EndsWith("SelectionName: Steel" + nl + "InstanceIDSel: P1" + nl + "SelectionLevel: 3" + nl + "BodySel: BodyName$c7",
                util.CreateMaterialSelectionString("Steel", "P1", 3, false, "c7"));
        }

        [Fact]
        public unsafe void UtilsMarshalsWideStrings()
        {
            Utils utils = new Utils();
            // The returned buffer is unmanaged memory that the caller frees with FreeHGlobal, and
            // a null pointer converts back to null.
            ushort* native = utils.ManagedStringToWcharT("Предст 5");
            Assert.Equal("Предст 5", utils.WstringToManagedStringConversion(native));
            Marshal.FreeHGlobal((IntPtr)native);
            Assert.Null(utils.WstringToManagedStringConversion(null));
        }

        [Fact]
        public void VersionNotesLetTheLatestRunningAddInSetUpTheRibbon()
        {
            Utils utils = new Utils();
            Version thisVersion = new Version(5, 2, 1, 0);
            File.WriteAllLines(VersionNotes, new[] { "7 5.2.0.0" });
            Assert.False(utils.IsTheAddInRunning(thisVersion));
            Assert.Equal(new Version(), utils.GetLatestRunningProductVersion());

            CreoSession session = new CreoSession(new CreoModel("part.prt"));
            // user_initialize returns 0 and notes this version as running, so it becomes the
            // latest and sets up the ribbon.
            Assert.Equal(0, Module1.user_initialize());
            Assert.True(utils.IsTheAddInRunning(thisVersion));
            Assert.Equal(thisVersion, utils.GetLatestRunningProductVersion());
            Assert.Contains("RennetorRunApplication", session.CommandNames);
            // At level 1 the name stays Al even with the flag true, unlike Steel.surface at level
            // 2.
            Assert.StartsWith("SelectionId: PTCCreoParametricMaterials Al" + Environment.NewLine + "SelectionName: Al" + Environment.NewLine,
                (string)utils.InvokeMethod("cslivelinkcreop", "MaterialSelectionUtil", "CreateMaterialSelectionString", thisVersion, new object[] { "Al", "P", 1, true, "" }));

            Module1.user_terminate();
            // user_terminate leaves the notes file as it was before this run.
            Assert.Equal(new[] { "7 5.2.0.0" }, File.ReadAllLines(VersionNotes));

            // A newer add-in is running: this one leaves the ribbon to it.
            File.WriteAllLines(VersionNotes, new[] { "8 6.0.0.0" });
            session = new CreoSession(new CreoModel("part.prt"));
            Module1.user_initialize();
            Assert.Empty(session.CommandNames);
            Assert.False(Module1.IsThisAddinLatestVersion());
        }

        [Fact]
        public void SimplifiedRepresentationsCompareByTypeThenName()
        {
            Utils utils = new Utils();
            // In these cases, different types give unequal, and at type 1 the names must match. At
            // type 2, A and B match, while DEFAULT REP matches the non-Latin name but not B.
            Assert.False(utils.IsSimpRepsEqual("A", 1, "A", 2));
            Assert.True(utils.IsSimpRepsEqual("A", 1, "A", 1));
            Assert.False(utils.IsSimpRepsEqual("A", 1, "B", 1));
            Assert.True(utils.IsSimpRepsEqual("A", 2, "B", 2));
            Assert.True(utils.IsSimpRepsEqual("DEFAULT REP", 2, "デフォルト表示", 2));
            Assert.False(utils.IsSimpRepsEqual("DEFAULT REP", 2, "B", 2));
        }
    }
}
