/*
 * Loads the desktop utility by type name from MainWindowInitializer.dll next to the test assembly.
 * It then checks that a fresh path starts writable, becomes read-only once passed to
 * AddReadOnlyFile, and still reports the lock type "NONE".
 */
using System;
using System.IO;
using Rennetor.ComAddIn.AddIn.DesktopHostHandling;
using Xunit;

namespace Rennetor.Tests.MainWindowInitializerTests
{
    public class DesktopUtilTests
    {
        [Fact]
        public void TheDesktopAnswersFileLockQueries()
        {
            // Made as the launcher makes it, by type name from MainWindowInitializer.dll.
            string initializerFile = Path.Combine(Path.GetDirectoryName(typeof(DesktopUtilTests).Assembly.Location), "MainWindowInitializer.dll");
            var util = (IIxteTiaUtil)AppDomain.CurrentDomain.CreateInstanceFromAndUnwrap(initializerFile, "MainWindowInitializer.ComsoDesktopUtil");
            // A new GUID in the name keeps this path apart from any path another run has added,
            // and the file itself is never created on disk.
            string model = Path.Combine(Path.GetTempPath(), "locked-" + Guid.NewGuid().ToString("N") + ".mph");
            Assert.False(util.IsReadOnly(model));
            util.AddReadOnlyFile(model);
            Assert.True(util.IsReadOnly(model));
            Assert.Equal("NONE", util.GetLockType(model));
        }
    }
}
