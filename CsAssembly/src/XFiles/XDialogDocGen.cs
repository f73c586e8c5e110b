using System.Threading;
using IxteTia.Bridge;
using Communication.Util;

namespace IxteTia.XFiles
{
    /// <summary>
    /// The dialog of an X-file run that is recorded as documentation (XDocGen): each input played
    /// on the dialog is also recorded as a documentation instruction of the same name and
    /// arguments.
    /// </summary>
    public class XDialogDocGen : XDialog
    {
        public XDialogDocGen(string tag, XDesktop x, ManualResetEvent waitHandle) : base(tag, x, waitHandle)
        {
        }

        protected override void Played(string name, object[] args)
        {
            X.Player.Execute(() =>
            {
                XDocGenCommand command = new XDocGenCommand(X.MainWindow, name);
                CommunicationUtil.AddObjectArguments(command, args);
                X.MainWindow.CommandManager.Run(command);
            });
        }
    }
}
