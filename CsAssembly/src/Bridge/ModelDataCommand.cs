/*
 * Builds MODELDATA requests for a main window. Each overload adds one more parameter in a fixed
 * order: Method, ModelPath, Property, Value. A request carrying Value therefore also carries the
 * three before it, and the one-argument form sends only what the base adds.
 */
namespace IxteTia.Bridge {
    public class ModelDataCommand : MainWindowCommand {
        #region Constructors
        public ModelDataCommand(MainWindow mainWindow)
            : base(mainWindow, CommandType.MODELDATA) {
        }

        public ModelDataCommand(MainWindow mainWindow, string method)
            : base(mainWindow, CommandType.MODELDATA) {
            AddParameter("Method", method);
        }

        public ModelDataCommand(MainWindow mainWindow, string method, string modelPath)
            : base(mainWindow, CommandType.MODELDATA) {
            AddParameter("Method", method);
            AddParameter("ModelPath", modelPath);
        }

        public ModelDataCommand(MainWindow mainWindow, string method, string modelPath, string property)
            : base(mainWindow, CommandType.MODELDATA) {
            AddParameter("Method", method);
            AddParameter("ModelPath", modelPath);
            AddParameter("Property", property);
        }

        /// <summary>
        /// The value travels as a string, so callers convert other types before passing it.
        /// </summary>
        public ModelDataCommand(MainWindow mainWindow, string method, string modelPath, string property, string value)
            : base(mainWindow, CommandType.MODELDATA) {
            AddParameter("Method", method);
            AddParameter("ModelPath", modelPath);
            AddParameter("Property", property);
            AddParameter("Value", value);
        }
        #endregion
    }
}
