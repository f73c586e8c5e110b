/*
 * Adapts the status bar interfaces to a HostDesktopCommunicator. Progress and cancel requests are
 * passed straight through. Update keeps the latest StatusBarData and then notifies the
 * communicator. The other interface members have empty bodies and ignore their calls.
 */
using System;
using MineLia.Data;
using RallaVik;
using MineLia.Controls;
using Rennetor.ComAddIn.AddIn.DesktopHostHandling;

namespace MainWindowInitializer 
{
    public class CadStatusBar : IStatusBar, IStatusBarBase
    {
        private HostDesktopCommunicator m_hostDesktopCommunicator;
        public StatusBarData StatusBarData { get; private set; }

        public CadStatusBar(HostDesktopCommunicator hostDesktopCommunicator) {
            m_hostDesktopCommunicator = hostDesktopCommunicator;
        }

        public void HideProgress()
        {
            // Always passes false; callers of this status bar cannot choose the other value.
            m_hostDesktopCommunicator.HideProgress(false);
        }

        public void SetCancel(bool visible, bool enabled, string icon, string cancelTooltip, string progressTooltip)
        {
            m_hostDesktopCommunicator.SetCancel(visible, enabled, icon, cancelTooltip, progressTooltip);
        }

        public void ShowProgress(int work)
        {
            m_hostDesktopCommunicator.ShowProgress(work);
        }

        public void Update(StatusBarData statusBarData)
        {
            // If either memory field is null, the whole update is dropped: StatusBarData keeps its
            // previous value and no notification is sent. A null statusBarData throws here.
            if(statusBarData.ServerMemory == null || statusBarData.ServerMemoryTooltip == null) 
                return;
                    
            // The property is stored before notifying, so the new data is already in place when
            // StatusBarDataUpdated runs.
            StatusBarData = statusBarData;

            m_hostDesktopCommunicator.StatusBarDataUpdated();
        }

        public void SetOverrider(IStatusBarOverrider overrider) {}
        public void ProgressMessage(String message) {}
        public void SetOperationalCancelButton(bool operationalCancelButton) {}
        public void SetAttachEnabled(bool attachable) {}
        public void SetMouseInfoMessage(string message) {}
    }
}
