extern alias desktop;
using System;
using System.Collections.Generic;
using System.Threading;
using desktop::IxteTia.Bridge;
using Rennetor.Command;
using Rennetor.Communication;
using Rennetor.NData;
using Rennetor.Tests.CommunicationTests;
using Xunit;

namespace Rennetor.Tests.Desktop
{
    /// <summary>
    /// The desktop's start with a server of its own (MainWindow.StartJava): the server executable
    /// is started on a free port and connected to, the desktop initialises on it, and at the end
    /// ExitJava shuts it down.
    /// </summary>
    public class LocalServerTests
    {
        /// <summary>A bridge command of the desktop's that is internal to CsAssembly.</summary>
        internal static BridgeCommand Internal(string name, params object[] args)
        {
            return (BridgeCommand)Activator.CreateInstance(typeof(ParseCommand).Assembly.GetType("IxteTia.Bridge." + name), args);
        }

        internal static BridgeCommand Graphics(int step, string[] fonts, string objectToSelect, string desktopTag, bool newModel)
        {
            return Internal("InitializeGraphicsCommand", step, fonts, objectToSelect, desktopTag, newModel);
        }

        [Fact]
        public void DesktopStartsItsOwnServerInitialisesAndEndsIt()
        {
            var handlers = new TestClient();
            var manager = new JavaBridgeCommandManager(new ICommandAnswerHandler[] { handlers }, handlers, handlers, false, new List<string>());
            try
            {
                manager.RunAndWait(new ConnectCommand());
                Assert.False(string.IsNullOrEmpty(manager.SessionToken));

                // StartJava's sequence; the rest runs when stage 1 reports the graphics done
                // (DesktopApplication.ApplyChanges). Under WPF alone: the font names (CsTextRenderer),
                // the windows that InitializeCommand adds to what its base sends, the perspective
                // (a MainWindowCommand).
                manager.RunAndWait(new InitializeSystemPropertiesCommand());
                manager.RunAndWait(new InitializePreferencesCommand());
                CommandAnswer stage1 = manager.RunAndWait(Graphics(1, null, null, null, false));
                Assert.Empty(handlers.AnswerErrors);
                Assert.Equal("True", stage1.GraphicsInitFinished);
                manager.RunAndWait(Graphics(2, new string[0], null, null, false));
                CommandAnswer init = manager.RunAndWait(new BasicInitializeCommand(BridgeCommand.CommandType.INITIALIZE, true, new string[0], new string[0]));
                manager.RunAndWait(Graphics(3, null, init.ObjectToSelectAfterGraphicsInit, "InitialWindow", false));
                manager.RunAndWait(Internal("PrefsErrorCheckCommand"));
                Assert.Empty(handlers.AnswerErrors);

                JavaBridgeCommandManager.ExitJava();
                Assert.True(SpinWait.SpinUntil(() => !manager.IsConnected, 10000));
            }
            finally
            {
                JavaBridgeCommandManager.ExitJava();
                manager.Dispose();
            }
        }
    }
}
