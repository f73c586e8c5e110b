/*
 * Tests how SystemUtil.ParseCommandLineArguments turns options into process-wide properties. A
 * dash option with a value becomes cs.<name>, a bare flag becomes cs.<name>=on, -D sets a property
 * directly, and -syspropfile reads more settings from a file. The tokens left over come back as
 * the file list.
 */
using System.IO;
using RallaVik;
using Xunit;

namespace Rennetor.Tests.RallaVikTests
{
    public class SystemUtilTests
    {
        [Fact]
        public void CommandLineOptionsBecomeProperties()
        {
            string[] files = SystemUtil.ParseCommandLineArguments(new[] { "-open", "a.mph", "-Dcs.port=2036", "model.mph", "-batch" });
            Assert.Equal(new[] { "model.mph" }, files);
            Assert.Equal("a.mph", SystemUtil.GetProperty("cs.open"));
            Assert.Equal("2036", SystemUtil.GetProperty("cs.port"));
            Assert.Equal("on", SystemUtil.GetProperty("cs.batch"));
        }

        [Fact]
        public void RepeatedArgOptionsAccumulateEscapedAndDefinesSplitAtFirstEquals()
        {
            // Cleared first because properties live for the whole process, and a value from an
            // earlier call would be joined onto.
            SystemUtil.ClearProperty("cs.testargs");
            // Two -testarg values join with ';' into cs.testargs, with the ';' inside a value
            // escaped as \;. -Dk1=x=y splits at the first '=', -Dk2 with no '=' gives an empty
            // value, and --mac is not stored as cs.-mac.
            SystemUtil.ParseCommandLineArguments(new[] { "-testarg", "a;b", "-testarg", "c", "-Dk1=x=y", "-Dk2", "--mac" });
            Assert.Equal("a\\;b;c", SystemUtil.GetProperty("cs.testargs"));
            Assert.Equal("x=y", SystemUtil.GetProperty("k1"));
            Assert.Equal("", SystemUtil.GetProperty("k2"));
            Assert.Null(SystemUtil.GetProperty("cs.-mac"));
        }

        [Fact]
        public void PropertyFileKeepsOnlySingleEqualsLines()
        {
            // A value token may not start with '/', so the file is named relative to the working folder.
            string file = "sysprops-" + System.Guid.NewGuid().ToString("N") + ".txt";
            // The leading -D and the spaces round '=' are dropped, and a line with two '=' is
            // skipped whole.
            File.WriteAllLines(file, new[] { "-Dcs.fromfile = 7", "cs.skipped=a=b" });
            SystemUtil.ParseCommandLineArguments(new[] { "-syspropfile", file });
            File.Delete(file);
            Assert.Equal("7", SystemUtil.GetProperty("cs.fromfile"));
            Assert.Null(SystemUtil.GetProperty("cs.skipped"));
            Assert.Null(SystemUtil.GetProperty("cs.syspropfile"));
        }

        [Fact]
        public void OddPropertyListIsRefused()
        {
            Assert.Throws<System.Exception>(() => SystemUtil.SetProperties(new System.Collections.Generic.List<string> { "a" }));
        }
    }
}
