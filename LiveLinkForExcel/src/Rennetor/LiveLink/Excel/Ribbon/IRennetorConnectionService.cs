/*
 * Extends the core connection contract with a settable model utility and localisation resolver,
 * IDisposable, and a check for whether the server is running.
 */
using Rennetor.LiveLink.Excel.Core.Util;


namespace Rennetor.LiveLink.Excel.Ribbon
{
    public interface IRennetorConnectionService : Rennetor.LiveLink.Excel.Core.Interfaces.IRennetorConnectionServiceCore, System.IDisposable
    {
        Core.Interfaces.IModelUtil ModelUtil { get; set; }
        bool IsServerRunning(bool showerrordialog);
        ILocalisationResolver Localisation { get; set; }  
    }
}
