/*
 * Builds a SAVEONLICCONNLOST main window command whose blocking mode is chosen per instance.
 * SeparateThread is the inverse, so blocking true sends SeparateThread false and IsBlocking
 * returns true.
 */
using Rennetor.Command;
using IxteTia.Util;

namespace IxteTia.Bridge {
    public class SaveOnLicenseConnectionLostCommand : MainWindowCommand {
        
        private bool blocking;

        public SaveOnLicenseConnectionLostCommand(MainWindow mainWindow, bool blocking) : base(mainWindow, BridgeCommand.CommandType.SAVEONLICCONNLOST) {
            this.blocking = blocking;
            AddParameter("SeparateThread", !blocking);            
        }

        public override bool IsBlocking() {
            return blocking;
        }
    }
}
