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
    }
}
