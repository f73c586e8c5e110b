/*
 * Checks what loading the plug-in into the shared AutoCAD session left behind, and how
 * PartNumberComparer orders version strings. The first test reads MenusAfterLoad, which starts the
 * session once, then checks the loaded menu, the stale temp folder and the boot log.
 */
using System;
using System.IO;
using System.Linq;
using AutoCADHost;
using Rennetor.LiveLink.AutoCAD.Loader;
using Xunit;

namespace Rennetor.Tests.AutoCAD
{
    public class LoaderTests
    {
        [Fact]
        public void PlugInLoad_CleansTempLogsTheInstallAndCompositionAndLoadsTheMenu()
        {
            Assert.Contains(AutoCADSession.MenusAfterLoad, x => Path.GetFileName(x) == "LiveLinkForRennetor.cuix");
            // AutoCADSession creates this folder just before the start, so its absence shows the
            // load removed it.
            Assert.False(Directory.Exists(AutoCADSession.StaleTempFolder));

            string log = File.ReadAllText(Program.BootLogFile);
            // The expected exe lies three folders above the plug-in folder.
            string exe = Path.Combine(Path.GetFullPath(Path.Combine(Program.PlugInFolder, "..", "..", "..")), @"bin\win64\rennetor.exe");
            Assert.Contains("installed rennetor versions paths: " + exe, log);
            Assert.Contains("attempting to compose parts", log);
            // Success is logged only when the composition filled the root.
            Assert.Equal(Program.Composed.TransactionManager != null, log.Contains("parts composed"));
        }

        [Fact]
        public void PartNumbers_OrderByMajorMinorLetterUpdateAndBuild()
        {
            var comparer = new PartNumberComparer();
            string[] expected = { "5.1", "5.2", "5.2a", "5.2a Update 2", "5.2a Update 3 Build 280", "6.0" };
            // Sorting the reversed list must restore it: a letter ranks after the bare minor, an
            // Update after no update, a Build after the Update.
            Assert.Equal(expected, expected.Reverse().OrderBy(x => x, comparer));
            Assert.Equal("5.2a Update 2", comparer.Max("5.2a", "5.2a Update 2"));
            Assert.Equal("5.2 Update 3", comparer.Max("5.1a", "5.2 Update 3"));
            // A blank part number makes Compare throw.
            Assert.Throws<ArgumentNullException>(() => comparer.Compare(" ", "5.2"));
        }
    }
}
