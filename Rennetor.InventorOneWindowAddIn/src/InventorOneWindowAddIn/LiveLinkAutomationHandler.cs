using System.Collections.Generic;
using Rennetor.LiveLink.Inventor.BidirectionalOneWindowShared.Logging;
using Inventor;

namespace Rennetor.InventorOneWindowAddIn
{
    /// <summary>
    /// Calls into the LiveLink add-in (its Automation's Addin), when one is activated: which bodies
    /// One Window hid and the LiveLink still transfers, and One Window's own automation for the
    /// LiveLink to call back (by this add-in's id).
    /// </summary>
    internal class LiveLinkAutomationHandler
    {
        private readonly Inventor.Application m_inventorApplication;
        private readonly string m_version;
        private readonly string m_serverId;
        private readonly ILogHandler m_logHandler;

        public LiveLinkAutomationHandler(Inventor.Application inventorApplication, string version, string serverId, ILogHandler logHandler)
        {
            m_inventorApplication = inventorApplication;
            m_version = version;
            m_serverId = serverId;
            m_logHandler = logHandler;
            dynamic liveLink = LiveLinkAddin;
            if (liveLink != null)
                liveLink.RequestReciprocalAutomationConnection(m_serverId);
        }

        /// <summary>The activated LiveLink add-in, found as VersionHandler finds it; null when none is.</summary>
        private object LiveLinkAddin
        {
            get
            {
                foreach (ApplicationAddIn addIn in m_inventorApplication.ApplicationAddIns)
                {
                    object automation = addIn.Activated && addIn.DisplayName.Contains("RENNETOR") ? addIn.Automation : null;
                    if (automation != null && automation.GetType().GetProperty("Addin") != null)
                        return automation.GetType().GetProperty("Addin").GetValue(automation, null);
                }
                m_logHandler.Log("No LiveLink " + m_version + " add-in is activated.");
                return null;
            }
        }

        public void SetHiddenBodiesToTransfer(HashSet<SurfaceBody> surfaceBodies)
        {
            dynamic liveLink = LiveLinkAddin;
            if (liveLink != null)
                liveLink.SetHiddenBodiesToTransfer(surfaceBodies);
        }
    }
}
