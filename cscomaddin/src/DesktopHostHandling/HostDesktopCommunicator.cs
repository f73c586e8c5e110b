using Rennetor.ComAddIn.AddIn.DesktopHostHandling.ManagedRenderEvents;

namespace Rennetor.ComAddIn.AddIn.DesktopHostHandling
{
    /// <summary>
    /// The host as the desktop sees it, made by 044's MainWindowInitializer in the desktop's
    /// application domain. The launcher hands it the host's wrapper, to which every call goes,
    /// and, when the host draws the renderer's events itself, the host's render commands.
    /// </summary>
    public class HostDesktopCommunicator : HostDesktopWrapper
    {
        public HostDesktopCommunicator() : base(null)
        {
        }

        public HostDesktopWrapper HostDesktopWrapper { get; set; }

        public ManagedCommandsWrapper MangedCommandsWrapper { get; set; }

        protected override IHostDesktop Host
        {
            get { return HostDesktopWrapper; }
        }
    }
}
