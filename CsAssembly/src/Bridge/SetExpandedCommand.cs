/*
 * Builds the SETEXPANDED request that sets one model entity's expanded state, sending its tag and
 * the flag.
 */
namespace IxteTia.Bridge {
    public class SetExpandedCommand : MainWindowCommand {
        #region Constructors
        public SetExpandedCommand(MainWindow mainWindow, string modelEntityTag, bool expanded)
            : base(mainWindow, CommandType.SETEXPANDED) {
            AddParameter("ModelEntityTag", modelEntityTag);
            AddParameter("Expanded", expanded);
        }
        #endregion
    }
}
