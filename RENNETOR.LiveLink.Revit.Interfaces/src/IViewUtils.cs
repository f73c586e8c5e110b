/*
 * Contract for getting the Revit window handle and activating the Revit application.
 */
using System;

namespace RENNETOR.LiveLink.Revit.Interfaces
{
    public interface IViewUtils
    {
        IntPtr GetRevitWindowHandle();
        void ActivateRevitApplication();
    }
}
