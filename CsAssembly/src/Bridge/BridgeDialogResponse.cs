/*
 * Wraps each dialog outcome in an IBridgeDialogResponse whose GetResponseCommand builds a
 * DialogResponseCommand naming the kind: EmptyResponse, RequestResponse, QuestionResponse,
 * FileResponse or DirectoryResponse. Each response holds a result string or an exception. The
 * exception constructors leave the result unset, except in QuestionDialogResponse, which keeps the
 * escape answer.
 */
using System;
using System.Windows;

namespace IxteTia.Bridge {

    public class EmptyDialogResponse : IBridgeDialogResponse {
        public DialogResponseCommand GetResponseCommand(MainWindow mainWindow) {
            // An empty response carries no value and never an exception.
            return new DialogResponseCommand(mainWindow, "EmptyResponse", null);
        }

        public Exception GetException() {
            return null;
        }
    }

    public class RequestDialogResponse : IBridgeDialogResponse {
        private const string CANCEL_MARKER = "CANCELED";

        private readonly string result;

        private readonly Exception exception;

        public RequestDialogResponse(string result) {
            this.result = result;
        }

        public RequestDialogResponse(Exception exception) {
            this.exception = exception;
        }

        public DialogResponseCommand GetResponseCommand(MainWindow mainWindow) {
            // A null result, including that of every exception-built response, is sent as
            // CANCELED. A result already starting with CANCELED gets a "#" after the marker, so
            // "CANCELEDabc" becomes "CANCELED#abc" and "CANCELED" becomes "CANCELED#".
            string response = result;
            if (response == null)
                response = CANCEL_MARKER;
            else if (response.StartsWith(CANCEL_MARKER))
                response = CANCEL_MARKER + "#" + response.Substring(CANCEL_MARKER.Length);

            return new DialogResponseCommand(mainWindow, "RequestResponse", response);
        }

        public Exception GetException() {
            return exception;
        }
    }

    public class QuestionDialogResponse : IBridgeDialogResponse {
        private readonly Exception exception;

        private readonly string result = MessageBoxResult.Cancel.ToString();

        public QuestionDialogResponse(string result) {
            this.result = result;
        }

        /// <summary>
        /// With an exception, the escape answer is still sent as the result, so the client gets an
        /// answer alongside the error.
        /// </summary>
        public QuestionDialogResponse(string escapeAnswer, Exception exception) {
            result = escapeAnswer;
            this.exception = exception;
        }

        public DialogResponseCommand GetResponseCommand(MainWindow mainWindow) {
            return new DialogResponseCommand(mainWindow, "QuestionResponse", result);
        }

        public Exception GetException() {
            return exception;
        }
    }

    public class FileDialogResponse : IBridgeDialogResponse {
        private readonly string result;

        private readonly Exception exception;

        public FileDialogResponse(string result) {
            this.result = result;
        }

        /// <summary>
        /// Built from an exception, result stays null and the FileResponse command carries a null
        /// value.
        /// </summary>
        public FileDialogResponse(Exception exception) {
            this.exception = exception;
        }

        public DialogResponseCommand GetResponseCommand(MainWindow mainWindow) {
            return new DialogResponseCommand(mainWindow, "FileResponse", result);
        }

        public Exception GetException() {
            return exception;
        }
    }

    public class DirectoryDialogResponse : IBridgeDialogResponse {
        private readonly string result;

        private readonly Exception exception;

        public DirectoryDialogResponse(string result) {
            this.result = result;
        }

        /// <summary>
        /// Likewise, an exception leaves a null DirectoryResponse value.
        /// </summary>
        public DirectoryDialogResponse(Exception exception) {
            this.exception = exception;
        }

        public DialogResponseCommand GetResponseCommand(MainWindow mainWindow) {
            return new DialogResponseCommand(mainWindow, "DirectoryResponse", result);
        }

        public Exception GetException() {
            return exception;
        }
    }
}
