namespace IxteTia.ControlsImpl
{
    using System;
    using System.Windows.Controls;
    using System.Windows;
    using System.Windows.Automation.Peers;
    using Xceed.Wpf.AvalonDock;
    using Xceed.Wpf.AvalonDock.Layout;
    using IxteTia.Controls;
    using System.Windows.Automation;
    using IxteTia.Bridge;
    using Rennetor.Command;

    /// <summary>
    /// Describes one keyboard shortcut; the copy constructor below produces a per-view instance
    /// carrying a viewTag.
    /// </summary>
    public class KeyboardAccelerator
    {
        public IxteTia.Controls.KeyStroke keyStroke;

        public string keys;

        public string context;

        public string platform;

        public string viewTag;

        public bool worksWhenBlocked;

        public string[] excludedViews;

        /// <summary>
        /// Construct a KeyboardAccelerator object
        /// </summary>
        /// <param name="keyStroke">key stroke</param>
        /// <param name="keys">name of the key stroke, for example, "Command+C"</param>
        /// <param name="context">context of this key stroke, for example, "Text|All" means this key stroke applies to all text editors in Rennetor</param>
        /// <param name="platform">platform of this keystroke is used on, for example, "Win|Mac"</param>
        /// <param name="worksWhenBlocked">whether or not this key stroke works when the UI is blocked</param>
        /// <param name="excludedViews">view tags to exclude when checking NModelManager.BlockedProperty</param>
        public KeyboardAccelerator(Controls.KeyStroke keyStroke, string keys, string context, string platform, bool worksWhenBlocked, string[] excludedViews)
        {
            this.keyStroke = keyStroke;
            this.keys = keys;
            this.context = context;
            this.platform = platform;
            this.worksWhenBlocked = worksWhenBlocked;
            this.excludedViews = excludedViews;
        }

        /// <summary>
        /// Copies only keyStroke, keys, context and platform; worksWhenBlocked stays false and
        /// excludedViews stays null in the copy.
        /// </summary>
        public KeyboardAccelerator(KeyboardAccelerator keyboardAccelerator, string viewTag)
        {
            this.keyStroke = keyboardAccelerator.keyStroke;
            this.keys = keyboardAccelerator.keys;
            this.context = keyboardAccelerator.context;
            this.platform = keyboardAccelerator.platform;
            this.viewTag = viewTag;
        }
    }


    /// <summary>
    /// The "close" run-action command, which holds back sending while a secondary window still
    /// shows an expected error dialog.
    /// </summary>
    public class CloseActionCommand : RunActionCommand
    {
        private MainWindowView view;

        public CloseActionCommand(MainWindowView view)
            : base(view.mainWindow, "close", null, null, null, null, true, null, false, false)
        {
            this.view = view;
        }

        /// <summary>
        /// Returns false if the base check fails; a primary window may always close, but a
        /// secondary one waits for its owned error dialogs.
        /// </summary>
        public override bool CommandIsSendable(bool disposeCommandSent, DateTime lastErrorTime)
        {
            if (!base.CommandIsSendable(disposeCommandSent, lastErrorTime))
            {
                return false;
            }

            if (!this.view.mainWindow.IsSecondary)
            {
                return true;
            }
            bool canSend = true;
            // OwnedWindows belongs to the UI thread, so the scan runs synchronously through the
            // window manager's dispatcher before canSend is read.
            App.DesktopApplication.WindowManager.GetDispatcher().Invoke(() =>
            {
                foreach (var window in this.view.ContainingWindow.OwnedWindows)
                {
                    if (window is ErrorDialog)
                    {
                        // Only dialogs for expected exceptions block closing; an
                        // unexpected-exception dialog never holds the window open.
                        if (!((ErrorDialog)window).ExceptionIsUnexpected)
                        {
                            canSend = false;
                        }
                    }
                }
            });
            if (!canSend)
            {
                // Clears the pending-close flag so the view does not stay marked as closing while
                // the send is refused.
                this.view.IsAboutToClose = false;
            }
            return canSend;
        }
    }
}
