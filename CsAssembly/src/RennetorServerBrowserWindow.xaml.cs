/*
 * Hosts a web browser that opens the server page for the given connection details and starts a
 * client when a matching link is clicked. A small wrapper lets the helper utility drive the WPF
 * WebBrowser through its own interface. Closing the window without a true dialog result ends the
 * whole application.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using RallaVik;
using IxteTia.Controls;
using System.Diagnostics;
using System.Reflection;
using System.ServiceModel;
using Util;

namespace IxteTia {
    public partial class RennetorServerBrowserWindow : Window {
        /// <summary>
        /// Forwards both navigation forms to the WPF control unchanged, so the helper depends only
        /// on the interface.
        /// </summary>
        private class WebBrowserWrapper: SolvoVexBrowserUtil.IWebBrowser {
            private WebBrowser browser;
            public WebBrowserWrapper(WebBrowser browser) {
                this.browser = browser;
            }

            public void Navigate(string source, string targetFrameName,
                byte[] postData, string additionalHeaders) {
                browser.Navigate(source, targetFrameName,
                    postData, additionalHeaders);
            }

            public void Navigate(string source) {
                browser.Navigate(source);
            }
        }
        public RennetorServerBrowserWindow(string server, string port, bool encryption, string user,
                                         string passwordHash, ConnectWindow cw) {
            Icon = WidgetUtil.GetImageSource("rennetor_server_32.png", 32);
            InitializeComponent();
            // Links with the solvovex or solvovexs scheme are intercepted and start a
            // client instead of navigating.
            Browser.Navigating += (s,e) => {
                if (e.Uri.Scheme.Equals("solvovex")
                    || e.Uri.Scheme.Equals("solvovexs")) {
                    try {
                        // Cancelling first stops the browser from following the link even when
                        // starting the client below throws.
                        e.Cancel = true;
                        string solvoVexFileName = GetSolvoVexFileName();
                        // Remember is passed as true only when checked. Unchecked and
                        // indeterminate (null) both give false.
                        SolvoVexBrowserUtil.StartSolvoVexForUri(solvoVexFileName, e.Uri, server, port,
                            encryption, user, passwordHash,
                            cw.Remember.IsChecked==true,
                            SystemUtil.GetProperty("cs.3drend"));
                    } catch (Exception ex) {
                        CsException csex = new CsException("Fatal_error_when_starting_program", ex);
                        csex.AppendMessage(ex.Message);
                        Rennetor.Logging.Logger.Log(csex.ToString());
                        // Failures are logged, then shown through the connect window's dispatcher,
                        // which runs the error dialog on that window's thread and waits for it.
                        cw.Dispatcher.Invoke(()=>App.ShowErrorDialog(csex));
                    }
                }
            };
            SolvoVexBrowserUtil.NavigateSolvoVexBrowserToRennetorServer(
                new WebBrowserWrapper(Browser),
                server, port, encryption, user, passwordHash);
        }

        private static string GetSolvoVexFileName() {
            String path = Process.GetCurrentProcess().Modules[0].FileName;
            // When the process runs under a .vshost.exe host, that suffix is removed from the
            // module path.
            if (path.EndsWith(".vshost.exe")) {
                path = path.Replace(".vshost.exe", "");
            }
            return path;
        }

        protected override void OnClosed(EventArgs e) {
            base.OnClosed(e);
            // DialogResult is a nullable bool, so both false and an unset null shut the
            // application down.
            if (DialogResult != true) {
                Application.Current.Shutdown();
            }
        }
    }
}
