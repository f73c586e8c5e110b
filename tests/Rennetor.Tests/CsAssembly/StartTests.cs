using Util;
using Xunit;

namespace Rennetor.Tests.Desktop
{
    /// <summary>
    /// The desktop's start splits cs.host (from -Dcs.host or a solvovex:// URI) into the host and
    /// the server's base path. The URI and JVM-argument parsing itself sits in App (WPF).
    /// </summary>
    public class StartTests
    {
        [Fact]
        public void HostAndBasePathSplitAtTheFirstSlash()
        {
            string host = "srv:2036/apps/x";
            Assert.Equal("/apps/x", ConnectUtil.extractBasePath(ref host));
            Assert.Equal("srv:2036", host);

            host = "srv";
            Assert.Equal("", ConnectUtil.extractBasePath(ref host));
            host = null;
            Assert.Null(ConnectUtil.extractBasePath(ref host));
        }
    }
}
