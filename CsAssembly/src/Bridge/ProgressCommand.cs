/*
 * Builds a PROGRESS request carrying a cancel flag and a stop level, and the caller chooses
 * whether it blocks. The Cancel helper in IxteTiaUtils sends it with canceled true and level -1.
 */
using Rennetor.Command;

namespace IxteTia.Bridge {
    public class ProgressCommand : MainWindowCommand {
        #region Fields
        bool blocking;
        #endregion
        #region Constructors
        public ProgressCommand(MainWindow mainWindow, bool canceled, int stopLevel, bool blocking)
            : base(mainWindow, CommandType.PROGRESS) {
            this.blocking = blocking;
            AddParameter("Canceled", canceled);
            AddParameter("StopLevel", stopLevel);
        }
        #endregion
        #region Methods
        public override bool IsBlocking() {
            return blocking;
        }
        #endregion
    }
}
