using System;
using SolidEdgeFramework;

namespace SolidEdgeAddIn.UI
{
    public partial class RalriTromandButton
    {
        /// <summary>
        /// A click runs the button's action; each refresh of the host's interface reapplies the
        /// stored enabled state.
        /// </summary>
        private void AddButtonEventHandlers(DISECommandBarButtonEvents_Event buttonEvents, Action buttonClickAction)
        {
            buttonEvents.Click += () => buttonClickAction();
            buttonEvents.UpdateUI += buttonEvent_UpdateUI;
        }
    }
}
