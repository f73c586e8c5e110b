using System.Collections.Generic;
using System.Threading;
using Rennetor.Command;
using Rennetor.Communication;
using Rennetor.Tests.CommunicationTests;
using Xunit;

namespace Rennetor.Tests.Desktop
{
    /// <summary>
    /// The desktop's start with a server of its own (MainWindow.StartJava): the server executable
    /// is started on a free port and connected to; at the end ExitJava shuts it down.
    /// </summary>
    public class LocalServerTests
    {
        [Fact]
        public void DesktopStartsItsOwnServerAndEndsIt()
        {
            var handlers = new TestClient();
            var manager = new JavaBridgeCommandManager(new ICommandAnswerHandler[] { handlers }, handlers, handlers, false, new List<string>());
            try
            {
                manager.RunAndWait(new ConnectCommand());
                Assert.Empty(handlers.AnswerErrors);
                Assert.False(string.IsNullOrEmpty(manager.SessionToken));

                JavaBridgeCommandManager.ExitJava();
                Assert.True(SpinWait.SpinUntil(() => !manager.IsConnected, 10000));
            }
            finally
            {
                manager.Dispose();
            }
        }
    }
}
