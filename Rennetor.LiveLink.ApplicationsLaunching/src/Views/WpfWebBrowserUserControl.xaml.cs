/*
 * Hosts a WPF WebBrowser pointed at a server built from host, port and encryption flag, and turns
 * clicks on solvovex or solvovexs links into a launch of a local client executable. The connection
 * settings given to the constructor are kept in read-only fields and passed unchanged to that
 * launch. If no client executable is found, an error dialog with a download link is built from the
 * localized strings. After each page load a SOLVOVEX cookie is set once, with a single refresh. An
 * optional toolbar adds back, forward and host buttons, and the host button reopens the browser on
 * a host entered in a modal form.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Navigation;
using Rennetor.LiveLink.ApplicationsLaunching.Interfaces;
using RallaVik;

namespace Rennetor.LiveLink.ApplicationsLaunching.Views
{
    /// <summary>
    /// WPF web browser showing the pages of a server
    /// </summary>
    public partial class WpfWebBrowserUserControl : UserControl, global::Util.SolvoVexBrowserUtil.IWebBrowser
    {
        /// <summary>
        /// Base URI of this control, taken in the constructor and used by AddToolbar to resolve the
        /// component resource paths of the button images.
        /// </summary>
        private Uri _baseUri;
        /// <summary>
        /// Connection settings captured at construction; they are used only when forwarding a
        /// solvovex link to the local client.
        /// </summary>
        private readonly string _Host;
        private readonly string _Port;
        private readonly bool _Encryption;
        private readonly string _User;
        private readonly string _PasswordHash;
        private readonly bool _RememberPassword;

        /// <summary>
        /// Localization used for messages
        /// </summary>
        public ILocalization Localization { get; set; }

        /// <summary>
        /// Service used for showing dialogs
        /// </summary>
        public IDialogService DialogService { get; set; }

        public WpfWebBrowserUserControl(string host, string port, bool encryption, string user = null, string passwordHash = null, bool rememberPassword = true)
        {
            InitializeComponent();
            _RememberPassword = rememberPassword;
            _PasswordHash = passwordHash;
            _User = user;
            _Encryption = encryption;
            _Port = port;
            _Host = host;
            WebBrowser.Navigating += WebBrowser_Navigating;
            WebBrowser.LoadCompleted += WebBrowser_LoadCompleted;
            _baseUri = BaseUriHelper.GetBaseUri(this);
            string url = (encryption ? "https://" : "http://") + host + ":" + port;
            WebBrowser.Navigate(url);
        }

        private void WebBrowser_LoadCompleted(object sender, NavigationEventArgs e)
        {
            SetSolvoVexCookie();
        }

        /// <summary>
        /// Builds back, forward and host buttons, each showing an image sized to its bitmap's pixel
        /// width, and inserts them in a horizontal panel at index 0 of MainGrid, so it comes before
        /// the grid's existing children. Each call inserts another panel.
        /// </summary>
        public void AddToolbar()
        {
            Button backButton = new Button();
            backButton.ToolTip = "Back";
            backButton.Click += backButton_Click;
            Button forwardButton = new Button();
            forwardButton.ToolTip = "Next";
            forwardButton.Click += forwardButton_Click;
            Button hostButton = new Button();
            hostButton.ToolTip = "Host";
            hostButton.Click += hostButton_Click;

            Image image = new Image();
            hostButton.Content = image;
            BitmapImage bitmap = new BitmapImage(new Uri(_baseUri, "/Rennetor.LiveLink.ApplicationsLaunching;component/Resources/rennetor_server.png"));
            image.Source = bitmap;
            image.Width = bitmap.PixelWidth;

            image = new Image();
            backButton.Content = image;
            bitmap = new BitmapImage(new Uri(_baseUri, "/Rennetor.LiveLink.ApplicationsLaunching;component/Resources/help_back.png"));
            image.Source = bitmap;
            image.Width = bitmap.PixelWidth;

            image = new Image();
            forwardButton.Content = image;
            bitmap = new BitmapImage(new Uri(_baseUri, "/Rennetor.LiveLink.ApplicationsLaunching;component/Resources/help_forward.png"));
            image.Source = bitmap;
            image.Width = bitmap.PixelWidth;

            StackPanel panel = new StackPanel { Orientation = Orientation.Horizontal };
            panel.Children.Add(backButton);
            panel.Children.Add(forwardButton);
            panel.Children.Add(hostButton);
            MainGrid.Children.Insert(0, panel);
        }

        private void hostButton_Click(object sender, RoutedEventArgs e)
        {
            ShowHostNameView();
        }

        private void forwardButton_Click(object sender, RoutedEventArgs e)
        {
            Forward();
        }

        private void backButton_Click(object sender, RoutedEventArgs e)
        {
            Back();
        }

        /// <summary>
        /// Only the solvovex and solvovexs schemes are handled; all other navigation proceeds
        /// normally.
        /// </summary>
        private void WebBrowser_Navigating(object sender, NavigatingCancelEventArgs e)
        {
            string scheme = e.Uri.Scheme;
            if (scheme.Equals("solvovex") || scheme.Equals("solvovexs"))
            {
                try
                {
                    // Cancelled first so the browser never tries to open the custom scheme itself,
                    // even if the code below throws.
                    e.Cancel = true;
                    string clientFileName = ApplicationsUtil.GetSolvoVexFileName();
                    if (!string.IsNullOrWhiteSpace(clientFileName) && File.Exists(clientFileName))
                    {
                        // The whole link URI is passed along with the stored connection settings
                        // and the "cs.3drend" property.
                        global::Util.SolvoVexBrowserUtil.StartSolvoVexForUri(clientFileName, e.Uri, _Host, _Port, _Encryption, _User, _PasswordHash, _RememberPassword, SystemUtil.GetProperty("cs.3drend"));
                    }
                    else if (Localization != null)
                    {
                        // Reached only when no client file exists and Localization is set; with
                        // Localization null nothing is shown.
                        string serverVersion = GetServerVersion();
                        string domainAuthority = GetRennetorWebsiteDomainAuthority();
                        string title = Localization.Localize("RENNETOR_client_failed_to_launch");
                        string contactAdministrator = Localization.Localize("If_rennetor_client_is_already_installed_but_not_opening_please_contact_your_system_administrator");
                        string downloadUrl = domainAuthority + "/client-download";
                        string linkUrl = string.Format("{0}?rennetor-server-version={1}", downloadUrl, serverVersion);
                        // The "#" in the localized text is replaced by downloadUrl, and the same
                        // downloadUrl is passed as the link text, so that part of the message
                        // becomes the link to linkUrl.
                        string downloadMessage = Localization.Localize("Please_download_and_install_rennetor_client_in_order_to_run_applications_on_your_windows_desktop_you_may_download_rennetor_client_for_free_at_X").Replace("#", downloadUrl);
                        string message = string.Format("{0}\n\n{1}", downloadMessage, contactAdministrator);
                        DialogService.CreateRennetorServerErrorDialog(title, message, downloadUrl, linkUrl);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure while launching or building the dialog is only written to Trace;
                    // the navigation stays cancelled.
                    Trace.WriteLine(ex);
                }
            }
        }

        /// <summary>
        /// Scans the loaded page's scripts for the first src containing the jquery path and treats
        /// what is left after removing that path as the version. For example, src
        /// "/javascript/jquery.min.js?2.5.1" yields "2.5.1". Only the first matching script is
        /// checked; if its remainder fails Version.TryParse, or the document can't be read, the
        /// local full version string from SystemUtil is returned.
        /// </summary>
        private string GetServerVersion()
        {
            string version = string.Empty;
            try
            {
                dynamic document = WebBrowser.Document;
                IEnumerable scripts = document.scripts as IEnumerable;
                foreach (dynamic script in scripts)
                {
                    if (script.src != null)
                    {
                        string src = script.src as string;
                        if (src.Contains("/javascript/jquery.min.js?"))
                        {
                            version = src.Replace("/javascript/jquery.min.js?", "");
                            System.Version parsedVersion;
                            if (System.Version.TryParse(version, out parsedVersion))
                            {
                                return version;
                            }
                            version = string.Empty;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
            }
            if (string.IsNullOrWhiteSpace(version))
            {
                version = SystemUtil.GetFullVersionNumberString();
            }
            return version;
        }

        /// <summary>
        /// Picks a website address from the lowercase three-letter name of the current region, e.g.
        /// "deu" gives the de address; an unknown region, or a CultureNotFoundException that leaves
        /// region empty, gives the www address.
        /// </summary>
        private string GetRennetorWebsiteDomainAuthority()
        {
            string region = "";
            try
            {
                region = RegionInfo.CurrentRegion.ThreeLetterISORegionName.ToLower();
            }
            catch (CultureNotFoundException)
            {
            }
            switch (region)
            {
                case "deu":
                    return "https://de.vendor.example";
                case "fra":
                    return "https://fr.vendor.example";
                case "spa":
                    return "https://es.vendor.example";
                case "ita":
                    return "https://it.vendor.example";
                case "jpn":
                    return "https://jp.vendor.example";
                case "kor":
                    return "https://kr.vendor.example";
                case "zho":
                    return "https://cn.vendor.example";
                default:
                    return "https://www.vendor.example";
            }
        }

        public void Navigate(string url)
        {
            WebBrowser.Navigate(url);
        }

        public void Navigate(string source, string targetFrameName, byte[] postData, string additionalHeaders)
        {
            WebBrowser.Navigate(source, targetFrameName, postData, additionalHeaders);
        }

        public void Forward()
        {
            if (WebBrowser.CanGoForward)
            {
                WebBrowser.GoForward();
            }
        }

        public void Back()
        {
            if (WebBrowser.CanGoBack)
            {
                WebBrowser.GoBack();
            }
        }

        /// <summary>
        /// Before any page has a Source, "localhost" is returned so the host form still has a
        /// value.
        /// </summary>
        public string GetHostName()
        {
            Uri source = WebBrowser.Source;
            if (source == null)
            {
                return "localhost";
            }
            return source.DnsSafeHost;
        }

        /// <summary>
        /// Shows the host form modally, prefilled with the current host, and navigates only on OK.
        /// The new address always uses http, whatever the encryption setting, with the host and
        /// port entered in the form.
        /// </summary>
        public System.Windows.Forms.DialogResult ShowHostNameView()
        {
            HostNameForm hostNameForm = new HostNameForm();
            hostNameForm.Host = GetHostName();
            System.Windows.Forms.DialogResult result = hostNameForm.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                WebBrowser.Navigate(string.Format("http://{0}:{1}/", hostNameForm.Host, hostNameForm.Port));
            }
            return result;
        }

        /// <summary>
        /// The document is reached through dynamic COM calls; any exception, including one from a
        /// document that is not yet available, is ignored and the cookie is simply not set.
        /// </summary>
        private void SetSolvoVexCookie()
        {
            try
            {
                dynamic document = WebBrowser.Document;
                string existingCookie = document.cookie as string;
                if (existingCookie != null && existingCookie.Contains("SOLVOVEX=true"))
                {
                    return;
                }
                document.cookie = "SOLVOVEX=true";
                // Refresh reloads the page, and the cookie is only sent from the next request
                // onward. The reload raises LoadCompleted again, which finds the cookie already
                // set and does not refresh.
                WebBrowser.Refresh();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Gives the control keyboard focus once it is loaded.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            Focus();
        }
    }
}
