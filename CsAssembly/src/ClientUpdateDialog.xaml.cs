/*
 * Shows a localized error dialog with a message, the client and server versions, and a question.
 * It offers to open a download link or to cancel.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics;
using MineLia;
using RallaVik;

namespace IxteTia {
    public partial class ClientUpdateDialog : Window {
        private String downloadLink = "";

        public ClientUpdateDialog(String message, String link, String linkText, String clientVer, String clientVerText,
                                  String serverVer, String serverVerText) {
            downloadLink = link;
            InitializeComponent();
            // The title and button captions come from the locale lookup, while the message and
            // version labels are shown as passed in.
            Title = FlLocale.getString("RENNETOR_error");
            MessageLabel.Content = message;
            ClientVersion.Content = clientVerText + ": " + clientVer;
            ServerVersion.Content = serverVerText + ": " + serverVer;
            QuestionLabel.Content = linkText;
            DownloadButton.Content = FlLocale.getString("Download");
            CancelButton.Content = FlLocale.getString("Cancel");
        }

        private void CancelClick(object sender, RoutedEventArgs e) {
            Close();
        }

        private void DownloadClick(object sender, RoutedEventArgs e) {
            Uri uri;
            // Only an absolute http or https URI is opened, through Process.Start. Any other link
            // makes the click do nothing, and the dialog stays open in every case.
            if (Uri.TryCreate(downloadLink, UriKind.Absolute, out uri)
                && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)) {
                Process.Start(uri.AbsoluteUri);
            }
        }
    }
}
