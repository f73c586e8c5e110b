namespace IxteTia.Bridge {
    /// <summary>
    /// Records the expanded or collapsed state of one model entity node.
    /// </summary>
    public class SetExpandedCommand : MainWindowCommand {
        #region Constructors
        public SetExpandedCommand(MainWindow mainWindow, string modelEntityTag, bool expanded)
            : base(mainWindow, CommandType.SET_EXPANDED) {
            AddParameter("ModelEntityTag", modelEntityTag);
            AddParameter("Expanded", expanded);
        }
        #endregion
    }
}
