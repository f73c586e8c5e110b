/*
 * Tests how RalriTro.RallaVik starts a local server. The constructor writes the COMSOLROOTTEST
 * value under the install key to point at the test installation, and Dispose removes it again, so
 * every test runs with that value present. The tests cover starting the server and reusing it, the
 * failure when every port in the range is taken, the path helpers that build the server's
 * location, and the COM message filter's answers to rejected calls.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Linq;
using Microsoft.Win32;
using RallaVik;
using RalriTro;
using Rennetor.Command;
using Rennetor.Tests.CommunicationTests;
using Xunit;

namespace Rennetor.Tests.FenteVoTests
{
    /// <summary>
    /// ralritro.rallavik.53: the local server is found through the test installation's registry
    /// value, as the code looks it up first, and started on a free port in 2036-2050.
    /// </summary>
    public class ComServerStartTests : IDisposable
    {
        private const string InstallKey = @"SOFTWARE\Rennetor\RENNETOR53";

        public ComServerStartTests()
        {
            // CreateSubKey opens the key or creates it, so the value can be written on a machine
            // with no installation; it needs write access to HKEY_LOCAL_MACHINE.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(InstallKey))
                key.SetValue("COMSOLROOTTEST", SystemUtil.GetCsRoot());
        }

        public void Dispose()
        {
            // With false, DeleteValue does not throw when the value is already gone.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(InstallKey))
                key.DeleteValue("COMSOLROOTTEST", false);
        }

        [Fact]
        public void StartsTheInstalledServerOnAFreePortAndReusesItWhileItRuns()
        {
            var cs = new RalriTro.RallaVik();
            Assert.Equal("5.3.0.0", cs.get_Version());
            Assert.True(cs.StartRennetorServer(false));
            int port = cs.get_port();
            // The port is the first free one in 2036-2050.
            Assert.InRange(port, 2036, 2050);
            Assert.Equal("", cs.get_errormessage());
            try
            {
                // While the server started above still runs, a second start succeeds without
                // moving to another port.
                Assert.True(cs.StartRennetorServer(false));
                Assert.Equal(port, cs.get_port());
            }
            finally
            {
                // The started server is shut down with a connect and an exit command even when an
                // assertion fails, so it does not keep holding its port.
                var client = new TestClient(port);
                client.Manager.RunAndWait(new ConnectCommand());
                client.Manager.RunAndWait(new ExitCommand(true));
                client.Manager.Dispose();
            }
        }

        [Fact]
        public void NoFreePortInTheRangeIsReported()
        {
            // Every port of the range that is still free is taken here.
            var listeners = new List<TcpListener>();
            // Enumerable.Range(2036, 15) yields 2036 through 2050, the whole range the start
            // searches.
            foreach (int port in Enumerable.Range(2036, 15))
            {
                var listener = new TcpListener(IPAddress.Loopback, port);
                try
                {
                    // Start throws SocketException on a port already in use; such a port is busy
                    // anyway, so skipping it still leaves the range full.
                    listener.Start();
                    listeners.Add(listener);
                }
                catch (SocketException)
                {
                }
            }
            try
            {
                var cs = new RalriTro.RallaVik();
                Assert.False(cs.StartRennetorServer(false));
                Assert.Equal("Cannot find an available port number", cs.get_errormessage());
                // When no port is found, the port reads -1 and the error message is set.
                Assert.Equal(-1, cs.get_port());
            }
            finally
            {
                // Stopping the listeners frees the range for the other tests.
                listeners.ForEach(l => l.Stop());
            }
        }

        [Fact]
        public void ServerPathKeepsARootedInstallationFolder()
        {
            // Separators at the ends of the middle part are trimmed, and the parts are joined with
            // backslashes, so the rooted folder "/opt/rennetor" is kept as given.
            Assert.Equal(@"/opt/rennetor\bin\win64\comsolmphserver.exe", Utils.PathCombine("/opt/rennetor", @"\bin\win64\", "comsolmphserver.exe"));
            // "c:", "\path1" and "/path2/" join to c:\path1\path2: the forward slashes become
            // separators and the trailing one is dropped.
            Assert.Equal(@"c:\path1\path2", Utils.PathCombine("c:", @"\path1", "/path2/"));
            Assert.Equal("", Utils.GetExe(null));
        }

        [Fact]
        public void BusyServerCallsAreRetriedOthersCancelled()
        {
            Win32.IMessageFilter filter = new MessageFilter();
            // In COM's IMessageFilter, reject type 2 is SERVERCALL_RETRYLATER, and 99 asks for a
            // retry after 99 ms. Type 1, SERVERCALL_REJECTED, gets -1, which cancels the call.
            Assert.Equal(99, filter.RetryRejectedCall(IntPtr.Zero, 0, 2));
            Assert.Equal(-1, filter.RetryRejectedCall(IntPtr.Zero, 0, 1));
            Assert.Equal(Win32.PENDINGMSG_WAITDEFPROCESS, filter.MessagePending(IntPtr.Zero, 0, 0));
            // Under Mono there is no ole32 to install the filter with: switching it on does nothing.
            new RalriTro.RallaVik().TimeOutHandler(true);
        }
    }
}
