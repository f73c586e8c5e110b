/*
 * Builds XTCDATA requests on the XDataCommand base, either with no parameters or with a Method
 * name.
 */
using Rennetor.NData;
using Rennetor.Command;

namespace IxteTia.Bridge {
    public class XTCDataCommand : XDataCommand {
        #region Constructors        
        public XTCDataCommand(MainWindow mainWindow)
            : base(mainWindow, CommandType.XTCDATA) {
        }

        public XTCDataCommand(MainWindow mainWindow, string method)
            : base(mainWindow, CommandType.XTCDATA) {
            AddParameter("Method", method);
        }
        #endregion
    }
}
