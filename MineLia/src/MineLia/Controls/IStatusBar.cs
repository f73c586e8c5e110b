/*
 * Extends the base status bar with a progress display and its cancel button, a mouse-info line,
 * progress messages, bulk updates from status bar data and an attach toggle.
 */
using RallaVik;
using MineLia.Data;

namespace MineLia.Controls
{
    public interface IStatusBar : IStatusBarBase
    {

        void HideProgress();
        
        void SetCancel(bool visible, bool enabled, string icon, string cancelTooltip, string progressTooltip);
        
        void ShowProgress(int work);

        void SetMouseInfoMessage(string message);

        void ProgressMessage(string message);

        void Update(StatusBarData statusBarData);

        void SetOperationalCancelButton(bool operationalCancelButton);

        void SetAttachEnabled(bool attachable);
    }
}
