/*
 * Watches windows opening and closing anywhere under the desktop root through UI Automation. It
 * keeps a list of runtime IDs for windows of the current process that pass an AutomationId filter.
 * RegisterDialogOpenCloseEvents stores the callbacks and the filter, then attaches one handler for
 * each non-null callback. OnWindowOpen adds a passing window's ID and calls the open callback.
 * OnWindowClose removes the closed window's ID and calls the close callback only once the list
 * becomes empty. UnregisterDialogOpenCloseEvents detaches whichever handlers were attached.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Automation;

namespace Rennetor.ComAddIn.AddIn
{
    public class AutomationHandler
    {
        /// <summary>
        /// Prevents the handlers from being attached twice; register sets it and unregister clears
        /// it.
        /// </summary>
        private bool isDialogOpenCloseAutomationEventAttached = false;

        /// <summary>
        /// Runtime IDs of tracked windows that are still open. Each successful register replaces it
        /// with a new empty list; unregister leaves it as it is.
        /// </summary>
        List<int[]> m_dialogRuntimeIDs;
        private bool listeningOnDialogOpen = false;
        private bool listeningOnDialogClose = false;

        Action _OnWindowOpen;
        Action _OnWindowClose;

        private bool usingWhitelist = false;

        /// <summary>
        /// A second call while the handlers are attached returns without changing anything. A null
        /// filter list keeps the previous one, which starts empty. With isWhitelist true, only
        /// windows whose AutomationId is in the list are tracked; otherwise listed AutomationIds
        /// are skipped and all others are tracked.
        /// </summary>
        public void RegisterDialogOpenCloseEvents(Action onOpen, Action onClose,
                                                  List<string> dialogAutomationIdFilterList = null,
                                                  bool isWhitelist = false)
        {
            if (isDialogOpenCloseAutomationEventAttached)
                return;

            isDialogOpenCloseAutomationEventAttached = true;

            m_dialogRuntimeIDs = new List<int[]>();

            usingWhitelist = isWhitelist;

            if (dialogAutomationIdFilterList != null)
                m_dialogOpenCloseEventFilterList = dialogAutomationIdFilterList;

            _OnWindowOpen = onOpen;
            _OnWindowClose = onClose;

            if (onOpen != null)
            {
                listeningOnDialogOpen = true;

                // Listen to window open events and apply the filter list
                Automation.AddAutomationEventHandler(WindowPattern.WindowOpenedEvent,
                                                     AutomationElement.RootElement,
                                                     TreeScope.Subtree,
                                                     OnWindowOpen);
            }

            if (onClose != null)
            {
                listeningOnDialogClose = true;
                // Listen to window closing. We need this to make sure that there are no modal dialogs
                // open before going back to the Desktop window.
                Automation.AddAutomationEventHandler(WindowPattern.WindowClosedEvent,
                                                     AutomationElement.RootElement,
                                                     TreeScope.Subtree,
                                                     OnWindowClose);
            }
        }

        public void UnregisterDialogOpenCloseEvents()
        {
            if (!isDialogOpenCloseAutomationEventAttached)
                return;

            isDialogOpenCloseAutomationEventAttached = false;

            if (listeningOnDialogOpen)
            {
                Automation.RemoveAutomationEventHandler(WindowPattern.WindowOpenedEvent,
                                                        AutomationElement.RootElement,
                                                        OnWindowOpen);
                listeningOnDialogOpen = false;
            }
            if (listeningOnDialogClose)
            {
                Automation.RemoveAutomationEventHandler(WindowPattern.WindowClosedEvent,
                                                        AutomationElement.RootElement,
                                                        OnWindowClose);
                listeningOnDialogClose = false;
            }
        }

        private List<string> m_dialogOpenCloseEventFilterList = new List<string>();

        /// <summary>
        /// The filters run in order: owning process first, then AutomationId. If a window does not
        /// support AutomationId the filter is bypassed, so the window is tracked even in whitelist
        /// mode. A null id is rejected in whitelist mode and accepted otherwise. Any exception,
        /// including one from a sender that is not an AutomationElement, drops the event silently.
        /// </summary>
        private void OnWindowOpen(object sender, AutomationEventArgs e)
        {
            if (sender != null)
            {
                try
                {
                    var element = sender as AutomationElement;
                    // Only track windows opened by this process
                    if (element.Current.ProcessId != Process.GetCurrentProcess().Id)
                        return;

                    var val = element.GetCurrentPropertyValue(AutomationElement.AutomationIdProperty, true);
                    if (val != AutomationElement.NotSupported)
                    {
                        var str = val as string;
                        if (usingWhitelist)
                        {
                            if (str == null || !m_dialogOpenCloseEventFilterList.Contains(str))
                                return;
                        }
                        else if (str != null && m_dialogOpenCloseEventFilterList.Contains(str))
                            return;
                    }

                    // When window opens, add it to m_dialogRuntimeIDs
                    m_dialogRuntimeIDs.Add((int[]) element.GetCurrentPropertyValue(AutomationElement.RuntimeIdProperty));
                    if (_OnWindowOpen != null) _OnWindowOpen();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Only IDs already tracked matter: the first match is removed, and the close callback
        /// fires when that removal empties the list. Example: dialogs A and B are tracked; B closes
        /// and leaves A, so there is no callback; A closes, the list is empty, and the callback
        /// fires. An untracked window closing while the list is non-empty changes nothing.
        /// </summary>
        private void OnWindowClose(object sender, AutomationEventArgs e)
        {
            if (m_dialogRuntimeIDs == null || m_dialogRuntimeIDs.Count <= 0)
                return;

            try
            {
                var args = e as WindowClosedEventArgs;
                if (args != null)
                {
                    var evt_id = args.GetRuntimeId();

                    // When window closes, remove the element from m_dialogRuntimeIDs
                    for (int i = 0; i < m_dialogRuntimeIDs.Count; i++)
                    {
                        if (Automation.Compare(evt_id, m_dialogRuntimeIDs[i]))
                        {
                            m_dialogRuntimeIDs.RemoveAt(i);
                            break;
                        }
                    }

                    // Detect when the last dialog closes
                    if (m_dialogRuntimeIDs.Count == 0)
                    {
                        if (_OnWindowClose != null) _OnWindowClose();
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
