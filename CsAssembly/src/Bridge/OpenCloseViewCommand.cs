/*
 * Builds OPENCLOSEVIEW requests that open and close views by list, close a single view, or hide
 * editors.
 */
using Rennetor.Command;

namespace IxteTia.Bridge {
    public class OpenCloseViewCommand : MainWindowCommand {
        #region Fields
        /// <summary>
        /// Starts true, and only the single-view constructor can change it, so the other two forms
        /// always block.
        /// </summary>
        bool blocking = true;
        #endregion
        #region Constructors
        public OpenCloseViewCommand(MainWindow mainWindow, string[] openViews, string[] closeViews)
            : base(mainWindow, CommandType.OPENCLOSEVIEW) {
            AddParameter("OpenViews", openViews);
            AddParameter("CloseViews", closeViews);
        }

        public OpenCloseViewCommand(MainWindow mainWindow, string closeView, bool blocking)
            : base(mainWindow, CommandType.OPENCLOSEVIEW) {
            // Passes one string under CloseViews, where the first constructor passes an array
            // under the same name.
            AddParameter("CloseViews", closeView);
            this.blocking = blocking;
        }
        
        public OpenCloseViewCommand(MainWindow mainWindow, string[] editors)
            : base(mainWindow, CommandType.OPENCLOSEVIEW) {
            AddParameter("HideEditors", editors);
        }
        #endregion
        #region Methods
        public override bool IsBlocking() {
            return blocking;
        }
        #endregion
    }
}
