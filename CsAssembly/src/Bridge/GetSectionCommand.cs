/*
 * Builds the GETSECTION request for a main window, always sending both Tag and ViewTag.
 */
namespace IxteTia.Bridge {
    public class GetSectionCommand : MainWindowCommand {
        #region Constructors
        public GetSectionCommand(MainWindow mainWindow, string tag, string viewTag)
            : base(mainWindow, CommandType.GETSECTION) {
            AddParameter("Tag", tag);
            AddParameter("ViewTag", viewTag);
        }
        #endregion
    }
}
