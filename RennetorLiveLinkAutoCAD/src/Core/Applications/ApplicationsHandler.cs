namespace Rennetor.LiveLink.AutoCAD.Core.Applications
{
    using RallaVik;
    using Rennetor.LiveLink.ApplicationsLaunching;
    using Rennetor.LiveLink.AutoCAD.Interfaces;

    /// <summary>
    /// Runs an application file and opens the server browser for the installation whose
    /// Util.dll the LiveLink has loaded.
    /// </summary>
    public class ApplicationsHandler : IApplicationsHandler
    {
        public void ExecuteRunMphApplicationCommand()
        {
            ApplicationsUtil.RunMphApplication(SystemUtil.GetCsRoot(), null);
        }

        public void ExecuteRennetorServerCommand()
        {
            new ApplicationsUtil(SystemUtil.GetCsRoot()).ConnectToServerBrowserExternWindow(false, true, null);
        }
    }
}
