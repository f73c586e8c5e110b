/*
 * Launches a documentation server executable as a child process and tracks it in static state
 * shared by all callers. A start checks that the help installation is complete, copies its conf
 * files into a run directory under the temp folder, picks a free port, records it in cs.docport
 * and builds a quoted command line. It returns null when a server is alive or being started, an
 * error text on failure, or DOC_SERVER_PORT_MESSAGE plus the port on success. Stopping kills the
 * process; closing also deletes the run directory.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Security.Principal;
using Microsoft.Win32;
using Rennetor.Logging;

namespace RallaVik
{
    public class TomcatLaunchUtil
    {
        // Variables
        public static string DOC_SERVER_PORT_MESSAGE = "Started on port: ";
        /// <summary>
        /// Run directory, computed once when the type is initialized; setupRunDir fills it and
        /// CloseDocumentationServer deletes it.
        /// </summary>
        private static string CATALINA_BASE = SystemUtil.GetTempDir() + "\\docserver";

        private static Process docServerProcess;
        /// <summary>
        /// Set for the length of a start attempt, so a second call made during it returns null; the
        /// finally block clears it on every return path.
        /// </summary>
        private static bool startingDocServer = false;

        public static string StartDocumentationServer()
        {
            return StartDocumentationServer(null);
        }

        public static string StartDocumentationServer(string docRoot)
        {
            if (DocServerIsRunning() || startingDocServer)
            {
                return null; // Server is already running
            }

            try
            {
                startingDocServer = true;
                ProcessStartInfo startInfo = new ProcessStartInfo();

                if (docRoot == null)
                {
                    // Default doc root
                    docRoot = SystemUtil.GetDocRoot();
                }

                if (!Directory.Exists(docRoot))
                {
                    return "Documentation root directory '" + docRoot + "' does not exist.";
                }

                // Unpack all the war files, copy configs etc.
                string docserver_rundir = setupRunDir(Path.Combine(docRoot, "help"));
                // setupRunDir returns an empty string only when the installation check fails; copy
                // errors are logged and the path is still returned, so the launch goes on.
                if (docserver_rundir.Length == 0)
                {
                    return "The help system is not fully installed.";
                }

                // Looks for a free port starting from the configured doc port, and a negative
                // result means none was found. A non-numeric doc port makes Convert.ToInt32 throw
                // out of this method.
                int nextPort = ServerLaunchUtil.GetNextAvailablePortNumber(Convert.ToInt32(SystemUtil.GetDocPort()));
                if (nextPort < 0)
                {
                    return "Failed to find an available port to start the help system.";
                }
                // The port is stored before GetDocPort is read for the -docport argument and the
                // success message.
                SystemUtil.SetProperty("cs.docport", Convert.ToString(nextPort));

                // The TOMCAT dir is no longer used, rather specify individual exe and
                string csRoot = SystemUtil.GetCsRoot();
                string arch = SystemUtil.GetArch();
                startInfo.FileName = EscapedPath(Path.Combine(csRoot, "bin\\" + arch + "\\comsoldocserver.exe"));

                string settingsDir = SystemUtil.getSettingsDirName();

                startInfo.Arguments = startInfo.Arguments + " " + "-prefsdir" + " " +
                    EscapedPath(settingsDir);

                // Correctly quote argument values
                startInfo.Arguments = startInfo.Arguments + " " + "-docroot" + " " + EscapedPath(docRoot);

                startInfo.Arguments += " " + "-docscheme http";
                startInfo.Arguments = startInfo.Arguments + " " + "-docport" + " " + SystemUtil.GetDocPort();

                // The docserver directory can be overridden by cs.docserverdir and defaults to a
                // docserver folder in the settings directory.
                string docserverDir = SystemUtil.GetProperty("cs.docserverdir",
                        Path.Combine(settingsDir, "docserver"));
                startInfo.Arguments = startInfo.Arguments + " " + "-docserverdir" + " " +
                        EscapedPath(docserverDir);

                if (SystemUtil.IsDevelop())
                {
                    startInfo.Arguments += " " + "-develop on";
                }

                // Debug mode adds a log file argument and leaves the window visible; otherwise the
                // process window is hidden.
                if (IsDebugDocServer())
                {
                    startInfo.Arguments += " " + "-debugdocserver on";
                    startInfo.Arguments = startInfo.Arguments + " " + "-docserverlogfile" + " " +
                            EscapedPath(docserverDir + "\\logs\\docserverlog.txt");
                }
                else
                {
                    startInfo.WindowStyle = ProcessWindowStyle.Hidden;
                }

                docServerProcess = new Process();
                docServerProcess.StartInfo = startInfo;

                try
                {
                    docServerProcess.Start();
                }
                catch (Exception e)
                {
                    string msg = "Failed to start the help system.";
                    // Only in debug mode does the failure text include the exception message and
                    // the full command line.
                    if (IsDebugDocServer())
                    {
                        msg += "\n\nMessage: " + e.Message + "\n\nStart command:\n\n"
                                + startInfo.FileName + "\n\nStart parameters:\n\n" + startInfo.Arguments;
                    }
                    return msg;
                }
                return TomcatLaunchUtil.DOC_SERVER_PORT_MESSAGE + SystemUtil.GetDocPort();
            }
            finally
            {
                startingDocServer = false;
            }
        }

        /// <summary>
        /// Wraps the result of SystemUtil.UnQuote in double quotes so a path with spaces stays one
        /// argument.
        /// </summary>
        private static string EscapedPath(string path)
        {
            return '"' + SystemUtil.UnQuote(path) + '"';
        }

        private static bool IsDebugDocServer()
        {
            // Matches only the exact lowercase value "on"; an unset property counts as "off".
            return SystemUtil.GetProperty("cs.debugdocserver", "off").Equals("on");
        }

        /// <summary>
        /// waitForExit is in milliseconds, and zero or less kills without waiting. Failures are
        /// logged, not thrown. The Process reference is kept, so DocServerIsRunning relies on
        /// HasExited instead.
        /// </summary>
        public static void StopDocumentationServer(int waitForExit)
        {
            if (DocServerIsRunning())
            {
                try
                {
                    docServerProcess.Kill();
                    if (waitForExit > 0)
                        docServerProcess.WaitForExit(waitForExit);
                }
                catch (Exception ex)
                {
                    Logger.Log("An error occurred while stopping the documentation server.");
                    Logger.Log(ex.Message);
                }
            }
        }
        public static void StopDocumentationServer()
        {
            StopDocumentationServer(0);
        }

        /// <summary>
        /// Stops without waiting, then deletes the run directory recursively; a failed delete is
        /// logged and ignored.
        /// </summary>
        public static void CloseDocumentationServer()
        {
            StopDocumentationServer();
            if (Directory.Exists(CATALINA_BASE))
            {
                try
                {
                    Directory.Delete(CATALINA_BASE, true);
                }
                catch (Exception e)
                {
                    Logger.Log("Failed to delete documentation server temporary directory " + CATALINA_BASE + ".");
                    Logger.Log(e.Message);
                }
            }
        }

        public static bool DocServerIsRunning()
        {
            // A killed or exited process reads as not running even though the reference stays set.
            return docServerProcess != null && !docServerProcess.HasExited;
        }

        private static string setupRunDir(string helpDocDir)
        {
            // Verify that all needed files and directories are installed
            if (!verifyInstallation(SystemUtil.GetCsRoot(), helpDocDir))
            {
                return "";
            }

            string docserverRundir = "";
            try
            {
                docserverRundir = CATALINA_BASE;
                Directory.CreateDirectory(docserverRundir);
                Directory.CreateDirectory(docserverRundir + "\\webapps");
                Directory.CreateDirectory(docserverRundir + "\\conf");

                // Each file in the help conf folder is copied flat into the run conf folder;
                // subfolders are not copied.
                string[] confFiles = Directory.GetFiles(helpDocDir + "\\conf");
                foreach (string file in confFiles)
                {
                    string fileName = Path.GetFileName(file);
                    string destination = Path.Combine(docserverRundir + "\\conf", fileName);
                    // Always overwrite a pre-existing configuration file
                    File.Copy(file, destination, true);
                }
            }
            catch (Exception e)
            {
                Logger.Log("An error occurred while creating the documentation server configuration directory.");
                Logger.Log(e.Message);
            }
            return docserverRundir;
        }

        private static bool verifyInstallation(string csRoot, string helpDocDir)
        {
            // Requires a bin\solr folder under the install root, the help conf folder, and both
            // solr.war and docserver.war under wtpwebapps.
            return Directory.Exists(csRoot + "\\bin\\solr") &&
                Directory.Exists(helpDocDir + "\\conf") && File.Exists(helpDocDir + "\\wtpwebapps\\solr.war") &&
                File.Exists(helpDocDir + "\\wtpwebapps\\docserver.war");
        }
    }
}
