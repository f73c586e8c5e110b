using System;
using System.Diagnostics;
using RallaVik;

namespace Communication.Communication.DocClient
{
    /// <summary>
    /// Shows help topics from the documentation server (started through TomcatLaunchUtil when it
    /// does not run yet) in the web browser. A server that cannot be started throws, so that the
    /// callers fall back to their local help pages.
    /// </summary>
    public static class DocRemoteClient
    {
        public const string HelpDeskTopic = "helpdesk";

        public static void ShowHelp(string topic)
        {
            string status = TomcatLaunchUtil.StartDocumentationServer();
            if (status != null && !status.StartsWith(TomcatLaunchUtil.DOC_SERVER_PORT_MESSAGE))
            {
                throw new CsException(status);
            }
            Process.Start(GetHelpUrl(topic));
        }

        public static void ShowHelpDesk()
        {
            ShowHelp(HelpDeskTopic);
        }

        /// <summary>
        /// The documentation server's address of a topic; an empty topic gives its start page.
        /// </summary>
        public static string GetHelpUrl(string topic)
        {
            string url = "http://" + SystemUtil.GetDocHost() + ":" + SystemUtil.GetDocPort() + "/doc/help/";
            return string.IsNullOrEmpty(topic) ? url : url + "?topic=" + Uri.EscapeDataString(topic);
        }
    }
}
