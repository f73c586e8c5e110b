using RallaVik;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace Util
{
    /** Utility to navigate in the Rennetor Client browser 
     */
    public class SolvoVexBrowserUtil
    {
        /** This interface contains the methods used to communicate with the web browser.
        */
        public interface IWebBrowser
        {
            void Navigate(string source, string targetFrameName, byte[] postData, string additionalHeaders);
            void Navigate(string source);
        }

        /** Navigate the rennetor client browser to the home url of the rennetor server given by host, port, encryption, user and passwordHash
         *  
         * @param browser   Instance which handle the url navigation 
         * @param host      Rennetor Server host  
         * @param port      Rennetor Server port
         * @param encryption    Rennetor Server encryption
         * @param user          Connect user name
         * @param passwordHash  Compute password hash
         */
        public static void NavigateSolvoVexBrowserToRennetorServer(IWebBrowser browser, string host, string port, bool encryption,
            string user=null, string passwordHash=null)
        {
            // This takes the path off host, so host keeps only name and port and the path is
            // rebuilt after the port below.
            string basePath = ConnectUtil.extractBasePath(ref host);
            if (!basePath.EndsWith("/"))
            {
                // The login post target is appended right after this slash, so the slash must be
                // there, including when no path was given.
                basePath += "/";
            }
            string encryptStr = encryption ? "https://": "http://";
            string connectUrl = encryptStr + host + ":" + port + basePath;
            // The cookie is set for the connect URL before navigating, so the first request
            // already carries it.
            List<string> cookieList = new List<string>() { "SOLVOVEX=true" , connectUrl};
            CommonBrowserUtil.setCookie(cookieList);
            if ((user != null) && (passwordHash!= null) )
            {
                // The password field holds the hash with a HASHED: prefix, and both fields are
                // URL-encoded to match the form content type.
                byte[] postData = Encoding.UTF8.GetBytes("j_username=" + System.Net.WebUtility.UrlEncode(user) + "&j_password=" + System.Net.WebUtility.UrlEncode("HASHED:" + passwordHash));
                // The browser needs the header block to end with a newline; without it the content
                // type may not be applied.
                const string postHeader = "Content-Type: application/x-www-form-urlencoded\n"; // Must end with '\n'
                browser.Navigate(connectUrl + "j_security_check", "", postData, postHeader);
            }
            else
            {
                browser.Navigate(connectUrl);
            }
        }

        /** Start the rennetor client  For Windows os only. Not for linux and mac os.
         * 
         * @param solvoVexFileName     Path to solvovex.exe. 
         * @param solvovexUri          Url to corresponds to solvovex.exe arguments
         * @param host                     Rennetor Server host  
         * @param port                     Rennetor Server port
         * @param encryption               Rennetor Server encryption
         * @param user                     Connect user name
         * @param passwordHash             Compute password hash
         */

        public static void StartSolvoVexForUri(string solvoVexFileName, Uri solvovexUri, string host, string port, bool encryption,
            string user=null, string passwordHash=null,
            bool rememberPassword=true, string renderer=null)
        {
            // Only an existing file whose name is exactly solvovex.exe is accepted; the name
            // check is case-sensitive.
            if (!File.Exists(solvoVexFileName) || (Path.GetFileName(solvoVexFileName) != "solvovex.exe")) {
                throw new System.ArgumentException("Internal error: solvoVexFileName must be an absolute path to \"solvovex.exe\".");
            }
            if (!solvovexUri.IsAbsoluteUri ||
                ((solvovexUri.Scheme != "solvovex") && (solvovexUri.Scheme != "solvovexs"))) {
                throw new System.ArgumentException("Internal error: solvovexUri must be an absolute Uri with scheme \"solvovex\" or \"solvovexs\".");
            }
            if (string.IsNullOrEmpty(host)) {
                throw new System.ArgumentException("Internal error: host must not be null or empty.");
            }
            if (port == null) {
                throw new System.ArgumentException("Internal error: port must not be null.");
            }

            var clientProcessStartInfo = new ProcessStartInfo();
            clientProcessStartInfo.FileName = solvoVexFileName;
            clientProcessStartInfo.Arguments += " -host " + host.escapeCommandLineArgument();
            // An empty port leaves out -port, while a null port was already rejected above.
            if (port.Length > 0) {
                clientProcessStartInfo.Arguments += " -port " + port.escapeCommandLineArgument();
            }
            if (encryption) {
                clientProcessStartInfo.Arguments += " -encryption";
            }
            if (user != null) {
                clientProcessStartInfo.Arguments += " -user " + user.escapeCommandLineArgument();
            }
            if (!rememberPassword) {
                clientProcessStartInfo.Arguments += " -passwd nostore";
            }
            clientProcessStartInfo.Arguments += " -applicationuri " + solvovexUri.ToString().escapeCommandLineArgument();
            if (renderer != null) {
                clientProcessStartInfo.Arguments += " -3drend " + renderer.escapeCommandLineArgument();
            }
            // Auto login needs both user and hash; with only one of them the client starts without
            // -connect and nothing is written to it.
            bool autoLogin = (user != null) && (passwordHash != null);
            if (autoLogin) {
                clientProcessStartInfo.Arguments += " -connect";
            }
            // Standard input is redirected so the hash can be passed through a pipe rather than on
            // the command line; this needs UseShellExecute false.
            clientProcessStartInfo.RedirectStandardInput = true;
            clientProcessStartInfo.UseShellExecute = false;

            Process process = Process.Start(clientProcessStartInfo);
            if (autoLogin) {
                StreamWriter writer = process.StandardInput;
                // The hash is written only after the process has started.
                writer.WriteLine(passwordHash);
            }
        }
    }
}
