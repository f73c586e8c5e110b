/*
 * Helpers for a WPF WebBrowser. They navigate to a URI and show a generated error page when the
 * address is malformed or navigation fails. They also show HTML through a temporary file, reload a
 * page, attach a scripting object and read query parameters. Error pages pass through
 * NavigateToStringSafe, which writes the HTML to a temp file and deletes it once the browser moves
 * to a different address.
 */
using System;
using System.IO;
using System.Windows.Controls;
using RallaVik;
using System.Runtime.InteropServices;
using System.Windows.Navigation;

namespace IxteTia.Util
{
    public class BrowserUtil
    {
        public const string HTML_ERROR_STYLE_STRING = "style=\"color=red; font-family: Verdana,Arial,Helvetica;font-size: 10pt;\"";

        public static void NavigateToURI(WebBrowser browser, string uriString)
        {
            try
            {
                // Blanks the browser first, so a string that fails to parse throws before the
                // second navigation and the error page follows a blank page.
                browser.Navigate("about:blank");
                Uri uri = new Uri(uriString);
                browser.Navigate(uri);
            }
            catch (UriFormatException e)
            {
                showError(browser, e, FlLocale.getString("Malformed_uri"), uriString);
            }
            catch (Exception e)
            {
                showError(browser, e, FlLocale.getString("Failed_to_show_URI"), uriString);
            }
        }

        private static void showError(WebBrowser browser, Exception e, string msg, string uriString)
        {
            string s = "<html><meta http-equiv='Content-Type' content='text/html; charset=utf-8'>"
                + "<span style=\"color=red; font-family: Verdana,Arial,Helvetica;font-size: 10pt;\">" + msg;
            // The exception text, the message and the URI are joined into the markup exactly as
            // they are.
            if (e.Message != null)
            {
                s += "<p>" + e.Message;
            }
            s += "<p>URI: " + uriString;
            s += "</span></html>";
            NavigateToStringSafe(browser, s);
        }

        public static void NavigateToStringSafe(WebBrowser browser, String page)
        {
            string path = SystemUtil.GetTempFilePath(".html");
            File.WriteAllText(path, page);
            Uri uri = new Uri(path);
            browser.Navigate(uri);

            // Declared null first so the lambda can refer to itself when it unsubscribes.
            NavigatedEventHandler tempDeleter = null;
            tempDeleter = (object s, NavigationEventArgs e) => {
                // Navigated also fires for the temp file itself; that event is ignored. The file
                // is deleted and the handler removed on the first navigation to any other URI, and
                // until then the file stays on disk.
                if (!uri.Equals(e.Uri))
                {
                    File.Delete(path);
                    browser.Navigated -= tempDeleter;
                }
            };
            browser.Navigated += tempDeleter;
        }

        public static void showPageAndRefresh(WebBrowser browser, string resource, bool isPage)
        {
            if (isPage)
                browser.NavigateToString(resource);
            else
                browser.Navigate(resource);
            // Refresh can throw COMException, for example while the new navigation is still
            // pending. It is swallowed so that showing the page still returns normally.
            try
            {
                browser.Refresh();
            }
            catch (COMException)
            {
            }
        }

        /**
         *   Add callbacks to a webbrowser to be called from the embedded web page by calling:
                window.external.<callback name>(param1, param2, ...);
         * */
        public static void RegisterCallbackFunction(MainWindow mainWindow, WebBrowser browser, string functionName)
        {
            // Only this name installs a scripting object; any other name leaves ObjectForScripting
            // unchanged.
            if (functionName.Equals("downloadCallback"))
            {
                DownloadModelsBrowserFunction fun = new DownloadModelsBrowserFunction(mainWindow);
                browser.ObjectForScripting = fun;
            }
        }

        /**
         * Returns the value of the given parameter or null if it was not found
         * */
        public static string GetQueryParameterValue(Uri uri, string parameterName)
        {
            // Uri.Query includes the leading '?', which is dropped. For "?a=1&b=2" and the name
            // "b" the result is "2". A part without '=' is skipped. For "a=1=2" only the first
            // value "1" is read. The value comes back as it appears in the query, with no
            // decoding.
            string query = uri.Query;
            if (query != null && query.Length > 1)
            {
                query = query.Substring(1);

                string[] parameters = query.Split('&');
                foreach (string p in parameters)
                {
                    string[] pair = p.Split('=');
                    for (int i = 0; i < pair.Length - 1; i += 2)
                    {
                        string name = pair[i];
                        if (name == parameterName)
                        {
                            string value = pair[i + 1];
                            return value;
                        }
                    }
                }
            }
            return null;
        }
    }
}
