/*
 * Builds the SETCONTEXT request that passes the selected model entity tags for a main window.
 */
namespace IxteTia.Bridge {
    public class SetContextCommand : MainWindowCommand {
        #region Constructors
        public SetContextCommand(MainWindow mainWindow, string[] modelEntityTags)
            : base(mainWindow, CommandType.SETCONTEXT) {
            AddParameter("ModelEntityTags", modelEntityTags);
        }
        #endregion
    }
}
