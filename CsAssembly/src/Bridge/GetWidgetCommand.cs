/*
 * Builds the GETWIDGET request that names a widget by its path tag within a view.
 */
namespace IxteTia.Bridge {
    public class GetWidgetCommand : MainWindowCommand {
        #region Constructors
        public GetWidgetCommand(MainWindow mainWindow, string pathTag, string viewTag)
            : base(mainWindow, CommandType.GETWIDGET) {
            AddParameter("PathTag", pathTag);
            AddParameter("ViewTag", viewTag);
        }
        #endregion
        /// <summary>
        /// Always reports non-blocking, whatever the base class would return.
        /// </summary>
        public override bool IsBlocking() {
            return false;
        }
    }
}
