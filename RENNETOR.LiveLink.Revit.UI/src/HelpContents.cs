/*
 * Opens help for the user, preferring a local HTML page under the documentation root and otherwise
 * falling back to an online address. The online address includes the current version when one is
 * known. OpenHelpDesk first asks a doc server client for a tagged topic and only uses the
 * local-or-online choice if that call throws. VersionHandler must be set before use to get the
 * version-specific link; RennetorPaths is not read by this code.
 */
namespace RENNETOR.LiveLink.Revit.UI
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using RallaVik;
    using global::Communication.Communication.DocClient;
    using Interfaces;
    using Interfaces.VersionHandling;

    public class HelpContents
    {
        public static IRennetorPaths RennetorPaths { get; set; }

        public static IVersionHandler VersionHandler { get; set; }

        public static string GetOnlineHelpLink()
        {
            var onlineDocSite = "http://www.simvendor.example/";

            // Without a version handler, or with an empty version string, the generic site address
            // is returned unchanged.
            if (VersionHandler != null && !string.IsNullOrEmpty(VersionHandler.CurrentVersion))
            {
                onlineDocSite = string.Format("https://doc.simvendor.example/{0}/docserver/doc", VersionHandler.CurrentVersion);
            }
            return onlineDocSite;
        }

        public static void OpenHelpIndex()
        {
            var helpSite = GetOnlineHelpLink();
            var docRoot = SystemUtil.GetDocRoot();

            if (!string.IsNullOrWhiteSpace(docRoot))
            {
                var fi = new FileInfo(Path.Combine(docRoot, @"html\index.htm"));
                // The local page is used only if the file actually exists; otherwise the online
                // link is kept.
                if (fi.Exists)
                {
                    helpSite = fi.FullName;
                }
            }

            // Process.Start opens a file path or web address with the shell's default handler.
            Process.Start(helpSite);
        }

        public static void OpenHelpDesk(string tag)
        {
            try
            {
                DocRemoteClient.ShowHelp(tag);
            }
            catch (Exception)
            {
                // Reached only when the doc server call throws; that exception is discarded, and
                // the tag plays no part in the fallback.
                var helpSite = GetOnlineHelpLink();
                var docRoot = SystemUtil.GetDocRoot();

                if (!string.IsNullOrWhiteSpace(docRoot))
                {
                    var fi = new FileInfo(Path.Combine(docRoot, @"html\rennetor\helpdesk.htm"));
                    if (fi.Exists)
                    {
                        helpSite = fi.FullName;
                    }
                }

                Process.Start(helpSite);
            }
        }
    }
}
