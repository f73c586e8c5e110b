/*
 * Base for commands tied to a main window: each one carries the window's Tag as DesktopTag and
 * stops being sendable once the main view is closed, after the base checks pass.
 */
using System;
using Rennetor.Command;

namespace IxteTia.Bridge {

    public abstract class MainWindowCommand : BridgeCommand {
        private MainWindow mainWindow;

        public MainWindowCommand(MainWindow mainWindow, BridgeCommand.CommandType type) : base(type) {
            AddParameter("DesktopTag", mainWindow.Tag);
            this.mainWindow = mainWindow;
        }

        public override bool CommandIsSendable(bool disposeCommandSent, DateTime lastErrorTime) {
            if (!base.CommandIsSendable(disposeCommandSent, lastErrorTime))
                return false;

            return !mainWindow.MainView.IsClosed();
        }
    }
}
