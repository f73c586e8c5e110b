using System;
using Inventor;

namespace Rennetor.InventorOneWindowAddIn
{
    /// <summary>
    /// The interaction of EntitiesSelecter with Inventor: a new interaction with its select events,
    /// or with its mouse events while results are picked.
    /// </summary>
    internal partial class EntitiesSelecter
    {
        /// <summary>Ends the interaction going on and starts a new one; false when none can be made.</summary>
        private bool ReinitInteractionEvent()
        {
            try
            {
                EndInteractionEvent();
                m_interactionEvent = m_invApplication.CommandManager.CreateInteractionEvents();
                m_selectEvents = m_interactionEvent.SelectEvents;
                m_interactionEvent.OnTerminate += m_interactionEvent_OnTerminate;
                AttachEvents();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private void AttachSeletionEvents()
        {
            m_selectEvents.OnPreSelect += m_selectEvents_OnPreSelect;
            m_selectEvents.OnSelect += m_selectEvents_OnSelect;
            m_selectEvents.OnUnSelect += m_selectEvents_OnUnSelect;
        }

        private void DetachSelectionEvents()
        {
            if (m_selectEvents == null)
                return;
            m_selectEvents.OnPreSelect -= m_selectEvents_OnPreSelect;
            m_selectEvents.OnSelect -= m_selectEvents_OnSelect;
            m_selectEvents.OnUnSelect -= m_selectEvents_OnUnSelect;
        }

        private void AttachResultsPickEvents()
        {
            m_interactionEvent.MouseEvents.OnMouseClick += ResultsPickEvents_OnMouseClick;
        }

        private void DetachResultsPickEvents()
        {
            if (m_interactionEvent != null)
                m_interactionEvent.MouseEvents.OnMouseClick -= ResultsPickEvents_OnMouseClick;
        }
    }
}
