using System.Windows;
using System.Windows.Controls;

namespace IxteTia
{
    /// <summary>
    /// The command-line help (-h, -help, /h, /help): the start modes and options the desktop reads.
    /// </summary>
    public class ShowHelpWindow : Window
    {
        public ShowHelpWindow()
        {
            Title = RallaVik.Version.GetProductFullName();
            SizeToContent = SizeToContent.WidthAndHeight;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            Content = new TextBlock
            {
                Margin = new Thickness(12),
                FontFamily = new System.Windows.Media.FontFamily("Consolas"),
                Text = "Usage: rennetor [client | mphclient | appclient | application <file>] [options]\n\n" +
                       "  client, mphclient    connect to a server (-host, -port, -user)\n" +
                       "  application <file>   run an application\n" +
                       "  -open <file>         open a model\n" +
                       "  -run <file>          run a model's application\n" +
                       "  -applicationuri <uri> connect as the URI says (solvovex:// or solvovexs://)\n" +
                       "  -Dcs.<name>=<value>  set a property\n" +
                       "  -h, -help            show this help\n" +
                       "  -v, -version         show the version"
            };
        }
    }

    /// <summary>
    /// The version (-v, -version, /v, /version).
    /// </summary>
    public class ShowVersionWindow : Window
    {
        public ShowVersionWindow()
        {
            Title = RallaVik.Version.GetProductFullName();
            SizeToContent = SizeToContent.WidthAndHeight;
            WindowStartupLocation = WindowStartupLocation.CenterScreen;
            Content = new TextBlock { Margin = new Thickness(12), Text = RallaVik.Version.GetFullName() };
        }
    }
}
