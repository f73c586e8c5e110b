namespace Rennetor.LiveLink.AutoCAD.Interfaces
{
    /// <summary>
    /// Interface defining necessary method commands for running applications
    /// and servers from the CAD program.
    /// </summary>
    public interface IApplicationsHandler
    {
        /// <summary>
        /// Both commands take no arguments, so implementations must find any state they need on
        /// their own.
        /// </summary>
        void ExecuteRunMphApplicationCommand();
        void ExecuteRennetorServerCommand();        
    }
}
