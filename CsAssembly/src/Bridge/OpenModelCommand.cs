/*
 * Builds the OPENMODEL request. StartMode is sent only for a "cs."-prefixed value other than
 * "cs.open", with the prefix stripped, so "cs.edit" goes out as "edit". Null or other values send
 * nothing.
 */
using Rennetor.Command;

namespace IxteTia.Bridge {
    public class OpenModelCommand : MainWindowCommand {
        #region Constructors
        public OpenModelCommand(MainWindow mainWindow, string filename, string startMode, bool afterConnect)
            : base(mainWindow, CommandType.OPENMODEL) {
            AddParameter("filename", filename);
            AddParameter("AfterConnect", afterConnect);
            if(startMode != null && "cs.open" != startMode
                && startMode.StartsWith("cs.")) {
                AddParameter("StartMode", startMode.Substring("cs.".Length));
            }
        }
        #endregion
    }
}
