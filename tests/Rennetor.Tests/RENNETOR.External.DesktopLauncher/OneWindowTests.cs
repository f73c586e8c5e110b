/*
 * Checks the one-window launcher with the recording doubles. One test calls the static CsCommands
 * and expects the calls at the initializer. Another drives a HostDesktopCommunicator and expects
 * its calls at TestCadHost and at the static CsCallbackCommands hooks. The Launcher tests read its
 * private fields and methods by reflection to check three things: the "CadIxteTia" domain with its
 * proxy loader, a server started on a free port and stopped again, and the mapping from desktop
 * views to host views.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using MineLia;
using Rennetor.ComAddIn.AddIn;
using Rennetor.ComAddIn.AddIn.DesktopHostHandling;
using RENNETOR.External.DesktopLauncher;
using Xunit;

namespace Rennetor.Tests.OneWindow
{
    public class OneWindowTests
    {
        /// <summary>
        /// The host's window as the launcher makes it, with the host's commands set up; the desktop's
        /// application domain is this one.
        /// </summary>
        internal static CadDesktopHostWindow NewHostWindow(TestCadHost host, RecordingInitializer initializer)
        {
            // Passing the current domain means the initializer is called directly, with no
            // cross-domain proxy.
            return new CadDesktopHostWindow(host, initializer, AppDomain.CurrentDomain);
        }

        [Fact]
        public void TheHostsCommandsReachTheDesktop()
        {
            var initializer = new RecordingInitializer();
            // The window itself is not kept, yet the CsCommands calls below still reach the
            // initializer, so building it is enough to hook them up.
            NewHostWindow(new TestCadHost(), initializer);

            // StartNewAnalysis(true) is expected as "dirty True" followed by "action new".
            CsCommands.StartNewAnalysis(true);
            CsCommands.SetSelection("1", "", "2,3", "", true, false);
            // With no render mode given, TransferGeom arrives as "transfer True 0".
            CsCommands.TransferGeom(true);
            CsCommands.LoadModel("/m/a.mph", "pw");
            CsCommands.SetPreference("cad.sync", "on");

            Assert.Equal(new[] { "dirty True", "action new", "select 1||2,3| True False", "transfer True 0", "open /m/a.mph pw", "preference cad.sync=on" },
                initializer.Calls);
            Assert.Equal("mm", CsCommands.GetLengthUnitValue());
            // GetFileStatus gives "readonly" where the initializer's IsReadOnly is true, and an
            // empty string otherwise.
            Assert.Equal("readonly", CsCommands.GetFileStatus("/m/locked.mph"));
            Assert.Equal("", CsCommands.GetFileStatus("/m/a.mph"));

            // The render commands go to the render API made in the desktop's domain.
            Assert.False(CsCommands.RenderScene("desk"));
            // Once "desk" has an 800 by 600 render area, RenderScene for it succeeds.
            CsCommands.SetRenderArea("desk", 800, 600, 0, 0, 800, 600);
            Assert.True(CsCommands.RenderScene("desk"));
        }

        [Fact]
        public void TheDesktopsCallsReachTheHost()
        {
            var host = new TestCadHost();
            var initializer = new RecordingInitializer();
            // The communicator reaches the host only through a wrapper around the host window.
            var communicator = new HostDesktopCommunicator { HostDesktopWrapper = new HostDesktopWrapper(NewHostWindow(host, initializer)) };
            string highlighted = null, transferred = null;
            CsCallbackCommands.HighlightSelectedAction = (type, ids, flag, domain, clearAll) => highlighted = type + " " + string.Join(",", ids) + " " + clearAll;
            CsCallbackCommands.TransferGeometryToCad = (file, geomId) => transferred = file + " " + geomId;
            // The communicator is given an int id; 7 is expected to give true and 8 false, so the
            // hook sees them as "7" and "8".
            CsCallbackCommands.ShowGeometryInCad = geomId => geomId == "7";
            bool started = false;
            host.PostApplicationStartupAction = () => started = true;

            communicator.SetTitle("Model 1");
            communicator.SetTitle("log", "Log");
            communicator.ShowProgress(40);
            // Pulls the status text and the memory tooltip from the initializer and hands both to
            // the host, giving "status Client 90MB | Server 1GB".
            communicator.StatusBarDataUpdated();
            communicator.HighlightSelected(2, new[] { 4, 5 }, true, 1, true);
            communicator.TransferGeometryToCad("/tmp/g.x_b", 42);
            // Expected to run the host's PostApplicationStartupAction, which sets started.
            communicator.PostApplicationStartup();

            Assert.Equal(new[] { "title Model 1", "title log Log", "progress 40", "status Client 90MB | Server 1GB" }, host.Calls);
            Assert.Equal("2 4,5 True", highlighted);
            Assert.Equal("/tmp/g.x_b 42", transferred);
            Assert.True(communicator.ShowGeometryInCad(7));
            Assert.False(communicator.ShowGeometryInCad(8));
            Assert.Equal(new[] { 1200, 800 }, new[] { communicator.GetWidth(), communicator.GetHeight() });
            Assert.True(started);

            // Closing: the server hook, then the desktop.
            bool serverClosed = false;
            // A static hook, so it is set back to null at the end for the other tests.
            CadDesktopHostWindow.CloseRennetorServer = () => serverClosed = true;
            // ClosingAction was set on the host when the window was built; it runs the server hook
            // and then closes the initializer, whose last call is "close".
            host.ClosingAction();
            Assert.True(serverClosed);
            Assert.Equal("close", initializer.Calls.Last());
            CadDesktopHostWindow.CloseRennetorServer = null;
        }

        [Fact]
        public void TheLauncherMakesTheDesktopsDomainWithItsLoader()
        {
            var launcher = new Launcher();
            launcher.SetCadEmbeddedDesktop(new TestCadHost());
            // The initializer's window is WPF: under Mono the start stops after the loads and
            // reports the failure.
            Assert.ThrowsAny<TypeLoadException>(() => launcher.IntitializeMainWindow(new[] { "-Dcs.gui=comemulator" }));

            // appDomain and proxyLoader are private static fields of Launcher, read here after the
            // start has failed.
            var flags = BindingFlags.NonPublic | BindingFlags.Static;
            var domain = (AppDomain)typeof(Launcher).GetField("appDomain", flags).GetValue(null);
            Assert.Equal("CadIxteTia", domain.FriendlyName);
            // A transparent proxy shows that the loader lives in the new domain and is reached
            // through remoting.
            Assert.True(System.Runtime.Remoting.RemotingServices.IsTransparentProxy(typeof(Launcher).GetField("proxyLoader", flags).GetValue(null)));
        }

        [Fact]
        public void TheLauncherStartsTheServerOnAFreePortAndStopsIt()
        {
            var launcher = new Launcher { CommandLineArgs = new[] { "client", "-Dcs.gui=comemulator" } };
            var flags = BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;
            // Asks the launcher for a free port, then holds that port with a listener so the
            // server start must pick another.
            int taken = (int)typeof(Launcher).GetMethod("FindAvailablePort", flags).Invoke(null, null);
            var listener = new TcpListener(System.Net.IPAddress.Loopback, taken);
            listener.Server.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReuseAddress, true);
            listener.Start();
            try
            {
                typeof(Launcher).GetMethod("StartRennetorServer", flags).Invoke(launcher, null);
            }
            finally
            {
                // The listener is released once the start returns or throws, so the port is held
                // only while the server picks its own.
                listener.Stop();
            }
            var server = (Process)typeof(Launcher).GetField("m_process", flags).GetValue(null);
            // Substring(10) drops "-Dcs.port=", which is 10 characters long.
            string port = launcher.CommandLineArgs.Single(a => a.StartsWith("-Dcs.port=")).Substring(10);
            Assert.NotEqual(taken.ToString(), port);
            // Starting adds the host and port arguments to the launcher's own CommandLineArgs and
            // passes the existing arguments on to the process.
            Assert.Contains("-Dcs.host=localhost", launcher.CommandLineArgs);
            Assert.Contains("-Dcs.gui=comemulator", server.StartInfo.Arguments);
            try
            {
                // The server must accept a connection on its port, and the server is closed
                // afterwards even if it never does.
                Assert.True(WaitForPort(int.Parse(port)));
            }
            finally
            {
                typeof(Launcher).GetMethod("CloseRennetorServer", flags).Invoke(null, null);
            }
            // Closing must end the process within 5 seconds and clear the stored process.
            Assert.True(server.WaitForExit(5000));
            Assert.Null(typeof(Launcher).GetField("m_process", flags).GetValue(null));
        }

        private static bool WaitForPort(int port)
        {
            // Makes up to 100 tries 100 ms apart, about 10 seconds; the first connection that
            // opens returns true, and only a SocketException means try again.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (new TcpClient("127.0.0.1", port))
                        return true;
                }
                catch (SocketException)
                {
                    System.Threading.Thread.Sleep(100);
                }
            }
            return false;
        }

        [Fact]
        public void EveryDesktopViewHasItsHostView()
        {
            var utils = new Launcher().GetUtils();
            // Log maps to the console view, the plot window prefix itself to a window, and an id
            // such as "window3" to Default.
            Assert.Equal(RennetorView.ConsoleView, utils.GetRennetorView(Views.Log));
            Assert.Equal(RennetorView.Window, utils.GetRennetorView(Views.PlotWindowPrefix));
            Assert.Equal(RennetorView.Default, utils.GetRennetorView("window3"));
            Assert.Contains(Views.ModelBuilder, utils.GetViewIds());
            // Exactly these four view ids map to Default; the ids are sorted before comparing, so
            // the expected array must be in that sorted order.
            Assert.Equal(new[] { Views.FormEditor, Views.MethodEditor, Views.MainCoreToolbar, Views.Properties },
                utils.GetViewIds().Where(id => utils.GetRennetorView(id) == RennetorView.Default).OrderBy(id => id));
        }
    }
}
