/*
 * Shows the server's progress in Inventor's status bar. The base class's progress events drive one
 * progress bar: it is started on ProgressStarted, advanced on ProgressUpdated, and closed on
 * ProgressFinished or ProgressCanceled. The event's own minimum and maximum are ignored, and the
 * bar always spans 0 to 100, so progress values are read as percents.
 */
using Rennetor.ComAddIn.AddIn.ProgressHandling;
using Inventor;

namespace Rennetor.InventorOneWindowAddIn
{
    /// <summary>
    /// The progress bar in Inventor's status bar, 0 to 100 %.
    /// </summary>
    internal class InventorProgressBarHandler
    {
        private readonly Inventor.Application m_inventorApplication;
        private ProgressBar m_progressBar;
        private int m_value;

        public InventorProgressBarHandler(Inventor.Application inventorApplication)
        {
            m_inventorApplication = inventorApplication;
        }

        public bool IsProgressBarStarted()
        {
            return m_progressBar != null;
        }

        public void StartProgressBar(int minimum, int maximum, string title)
        {
            // The bar gets maximum minus minimum steps, and each UpdateProgress call advances it
            // one step. m_value counts the position from minimum.
            m_progressBar = m_inventorApplication.CreateProgressBar(true, maximum - minimum, title);
            m_value = minimum;
        }

        /// <summary>The bar advances a step at a time up to the value; it never goes back.</summary>
        public void UpdateProgressValue(int value)
        {
            // From an m_value of 40, a value of 43 makes three calls and leaves m_value at 43. A
            // lower value makes none.
            while (m_value < value)
            {
                m_progressBar.UpdateProgress();
                m_value++;
            }
        }

        public void EndProgressBar()
        {
            if (m_progressBar != null)
                m_progressBar.Close();
            // Null marks the bar as ended, so IsProgressBarStarted turns false and a second call
            // does nothing.
            m_progressBar = null;
        }
    }

    /// <summary>
    /// The server's progress (ProgressHandlerBase's events) in Inventor's status bar.
    /// </summary>
    internal class InventorProgressHandler : ProgressHandlerBase
    {
        private readonly InventorProgressBarHandler m_progressBarHandler;

        public InventorProgressHandler(Inventor.Application inventorApplication)
        {
            m_progressBarHandler = new InventorProgressBarHandler(inventorApplication);
            ProgressStarted += (desktopTag, minimum, maximum, title) => m_progressBarHandler.StartProgressBar(0, 100, title);
            ProgressUpdated += (desktopTag, progress) =>
            {
                // Updates that arrive before a start or after an end are dropped, since there is
                // no bar to advance.
                if (m_progressBarHandler.IsProgressBarStarted())
                    m_progressBarHandler.UpdateProgressValue(progress);
            };
            ProgressFinished += desktopTag => m_progressBarHandler.EndProgressBar();
            ProgressCanceled += desktopTag => m_progressBarHandler.EndProgressBar();
        }
    }
}
