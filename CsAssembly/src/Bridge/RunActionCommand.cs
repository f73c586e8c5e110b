/*
 * Builds the RUNACTION request that runs an action by tag in a main window, and the caller chooses
 * whether it blocks.
 */
using IxteTia.Controls;

namespace IxteTia.Bridge {
    public class RunActionCommand : MainWindowCommand {
        #region Fields
        /// <summary>
        /// Public and returned by IsBlocking, so it can be changed after construction.
        /// </summary>
        public bool isBlocking;
        #endregion
        #region Constructors
        public RunActionCommand(MainWindow mainWindow, string actionTag, string viewTag,
            string context, string widgetTag, string menuContext, bool isBlocking, string[] arguments, bool modelBuilder, bool isX)
            : base(mainWindow, CommandType.RUNACTION) {
            this.isBlocking = isBlocking;
            AddParameter("Tag", actionTag);
            // Each optional string or array below is sent only when non-null. The IsX and
            // ModelBuilder flags are sent only when true, so in the parameters a false flag cannot
            // be told apart from one that was never set.
            if (viewTag != null) {
                AddParameter("ViewTag", viewTag);
            }
            if (context != null) {
                AddParameter("Context", context);
            }
            if (widgetTag != null) {
                AddParameter("WidgetTag", widgetTag);
            }
            if (menuContext != null) {
                AddParameter("MenuContext", menuContext);
            }
            if (isX) {
                AddParameter("IsX", true);
            }
            if (arguments != null) {
                AddParameter("Arguments", arguments);
            }
            if (modelBuilder) {
                AddParameter("ModelBuilder", modelBuilder);
            }
        }
        #endregion
        #region Methods
        public override bool IsBlocking() {
            return isBlocking;
        }
        #endregion
    }
}
