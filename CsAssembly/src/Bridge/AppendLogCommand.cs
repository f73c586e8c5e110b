/*
 * Builds APPENDLOG main window commands, either from a plain message or from a text renderer error
 * info.
 */
using Rennetor.Command;
using IxteTia.TextRenderer;

namespace IxteTia.Bridge {
    public class AppendLogCommand : MainWindowCommand {
        
        /// <summary>
        /// The plain form sends only Message, with no LogType.
        /// </summary>
        public AppendLogCommand(MainWindow mainWindow, string message) : base(mainWindow, BridgeCommand.CommandType.APPENDLOG) {
            AddParameter("Message", message);
        }
                
        /// <summary>
        /// Tags the entry with LogType TextRendererLog; ErrorType becomes "Error" only for
        /// MTR_Error and "Warning" for any other value.
        /// </summary>
        public AppendLogCommand(MainWindow mainWindow, CsTextRendererErrorInfo errorInfo) : base(mainWindow, BridgeCommand.CommandType.APPENDLOG) {
            AddParameter("LogType", "TextRendererLog");                                  
            AddParameter("ParseError", errorInfo.ParseError);
            AddParameter("ParseErrorMessage", errorInfo.ParseErrorMessage);                        
            AddParameter("ParseString", errorInfo.ParseString);
            AddParameter("ParseErrorPosition", errorInfo.ParseErrorPosition);
            AddParameter("ErrorType", errorInfo.ErrorType == cstextrenderer.MTR_ErrorType.MTR_Error ? "Error" : "Warning");
        }        
    }
}
