/*
 * Builds the CONNECT command describing the client machine. It gives the first IPv4 address from a
 * DNS lookup of the host name, and every non-loopback, non-link-local, non-multicast IPv4 unicast
 * address found across all network adapters. It also adds the host name, client root, settings
 * directory, version and user account, then resets the model-info refresh flag that DisposeCommand
 * later checks. An optional delegate runs from AfterServerBusyHook.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RallaVik;
using Rennetor.CommunicationUtil;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace Rennetor.Command
{
    public class ConnectCommand : BridgeCommand {
        public delegate void AfterServerBusyHookDelegate();

        public AfterServerBusyHookDelegate AfterServerBusyHookRunnable { get; set; }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public ConnectCommand() : base(CommandType.CONNECT) {
            // Stays "unknown" if the DNS lookup fails or returns no IPv4 address.
            var ipv4 = "unknown";
            try {
                var ips = Dns.GetHostEntry(Dns.GetHostName());

                foreach (var ip in ips.AddressList) {
                    // Takes the first IPv4 address in DNS order and stops.
                    if (ip.AddressFamily == AddressFamily.InterNetwork
                        && !ip.IsIPv6LinkLocal
                        && !ip.IsIPv6Multicast
                        && !ip.IsIPv6SiteLocal
                        && !ip.IsIPv6Teredo) {
                            ipv4 = ip.ToString();
                            break;
                    }
                }
            } catch (Exception) {
                // ignored
            }
            List<string> ips4 = new List<string>();
            try {
                foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces()) {
                    IPInterfaceProperties properties = adapter.GetIPProperties();
                    foreach (UnicastIPAddressInformation uip in properties.UnicastAddresses) {
                        if (uip.Address.AddressFamily == AddressFamily.InterNetwork &&
                            !IPAddress.IsLoopback(uip.Address) &&
                            !isLinkLocal(uip.Address) &&
                            !isMulticast(uip.Address)) {
                            ips4.Add(uip.Address.ToString());
                        }
                    }
                }
            }
            catch (NetworkInformationException) {
                // Only NetworkInformationException is caught here, and any addresses already
                // collected are discarded in favour of a single "unknown".
                ips4.Clear();
                ips4.Add("unknown");
            }
            AddParameter("IPv4Addresses", ips4.ToArray());
            AddParameter("HostName", Dns.GetHostName());
            AddParameter("IPv4", ipv4);
            AddParameter("ClientRoot", SystemUtil.GetCsRoot());
            AddParameter("SettingsDir", SystemUtil.getSettingsDirName());
            AddParameter("Version", RallaVik.Version.GetFullName());
            AddParameter("ClientUserAccount", SystemUtil.GetUserName());
            // Clears the refresh flag at connect time, so DisposeCommand writes the model info
            // file only if the flag is set again afterwards.
            LibraryManager.ResetRefreshModelInfoMapFile();
        }

        private bool isLinkLocal(IPAddress address) {
            byte[] addr = address.GetAddressBytes();
            return addr[0] == 169 && addr[1] == 254 && addr[2] > 0 && addr[2] < 255;
        }

        private bool isMulticast(IPAddress address) {
            byte[] addr = address.GetAddressBytes();
            // A first octet from 224 to 239 counts as multicast, for example 239.255.255.250.
            return addr[0] >= 224 && addr[0] <= 239;
        }

        public override void AfterServerBusyHook() {
            if (AfterServerBusyHookRunnable != null) {
                AfterServerBusyHookRunnable();
            }
        }
        
    }
}
