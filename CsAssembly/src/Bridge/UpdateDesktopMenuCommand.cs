/*
 * Builds the UPDATEDESKTOPMENU request for one menu, sending the menu tag under the name Tag.
 */
namespace IxteTia.Bridge {
    public class UpdateDesktopMenuCommand : MainWindowCommand {
        #region Constructors

        public UpdateDesktopMenuCommand(MainWindow mainWindow, string menuTag)
            : base(mainWindow, CommandType.UPDATEDESKTOPMENU) {
            AddParameter("Tag", menuTag);
        }

        #endregion
    }
}
