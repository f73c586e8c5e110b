/*
 * Runs an action on the target's owning thread, blocking through Invoke when called from another
 * thread and calling it directly otherwise.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace RENNETOR.External.DesktopLauncher
{
    static class Extensions
    {
        public static void InvokeIfNecessary(this ISynchronizeInvoke control, MethodInvoker action)
        {
            if (control.InvokeRequired) control.Invoke(action, null);
            else
            {
                action();
            }
        }
    }
}
