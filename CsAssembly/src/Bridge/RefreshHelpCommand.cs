/*
 * Builds the REFRESHHELP request for a main window, with no parameters of its own.
 */
namespace IxteTia.Bridge {
    public class RefreshHelpCommand : MainWindowCommand {
        #region Constructors
        public RefreshHelpCommand(MainWindow mainWindow)
            : base(mainWindow, CommandType.REFRESHHELP) {
        }
        #endregion
    }
}
