/*
 * Shows a client dialog described by an NDialog and turns the outcome into a dialog response
 * object. ShowDialog picks a branch by the dialog's runtime type: message, error, question,
 * request, file or directory. When XPlayer.XModality is set, no window opens. Message and error
 * dialogs are then only logged, and the other kinds take their answers from X. A sentinel string
 * in place of an answer yields a response carrying an exception. Otherwise DialogUtil or an
 * ErrorDialog shows the dialog over the given owner window.
 */
using System;
using System.Windows;
using Rennetor.NData;
using RallaVik;
using IxteTia.Util;
using IxteTia.XFiles;

namespace IxteTia.Bridge {

    public class BridgeDialog {        
        private readonly NDialog dialog;

        private readonly MainWindow mainWindow;

        private readonly Window owner;

        public BridgeDialog(NDialog dialog, MainWindow mainWindow, Window owner) {
            this.dialog = dialog;            
            this.mainWindow = mainWindow;
            this.owner = owner;
        }

        /// <summary>
        /// Returns the response to send back. A null dialog throws CsException, and an NDialog
        /// subtype with no branch here throws NotImplementedException.
        /// </summary>
        public IBridgeDialogResponse ShowDialog() {
            if (dialog == null)
                throw new CsException("BridgeDialog NDialog member is null.");

            if (dialog is NMessageDialog) {
                var messageDialog = (NMessageDialog) dialog;
                if (XPlayer.XModality)
                    Rennetor.Logging.Logger.Log("Suppressed message dialog with message '" + messageDialog.Message + "'.");
                else
                    DialogUtil.ShowMessageDialog(messageDialog, owner);
                return new EmptyDialogResponse();
            }

            if (dialog is NErrorDialog) {
                var errorDialog = (NErrorDialog) dialog;

                if (XPlayer.XModality)                                                                    
                    Rennetor.Logging.Logger.Log("Suppressed error dialog with message '" + errorDialog.Exception.Message + "'.");
                else {
                    // The error first goes through CommandUtil.createException, and the window's
                    // owner is set before MainView.ShowDialog displays it.
                    var window = new ErrorDialog(Communication.Communication.CommandUtil.createException(errorDialog.Exception));
                    window.MainWindow = mainWindow;
                    window.Owner = owner;
                    mainWindow.MainView.ShowDialog(window);
                }
                return new EmptyDialogResponse();
            }

            if (dialog is NQuestionDialog) {
                var questionDialog = dialog as NQuestionDialog;
                var answer = MessageBoxResult.None;
                if (XPlayer.XModality) {
                    // The auto answer is upper-cased, so "yes" and "Yes" both select
                    // MessageBoxResult.Yes.
                    var autoAnswer = X.GetAutoAnswer().ToUpper();
                    // The sentinel means no auto answer was set. The response then carries the
                    // dialog's escape answer together with an exception naming the title and
                    // question.
                    if (autoAnswer.Equals("MISSINGAUTOANSWER")) {
                        var exception = new CsException("#setAutoAnswer X-command missing.");
                        exception.AddParameterPair("#Dialog title", questionDialog.Title);
                        exception.AddParameterPair("#Question", questionDialog.Question);
                        return new QuestionDialogResponse(questionDialog.EscapeAnswer, exception);
                    }

                    switch (autoAnswer) {
                        case "YES":
                            answer = MessageBoxResult.Yes;
                            break;
                        
                        case "NO":
                            answer = MessageBoxResult.No;
                            break;

                        case "OK":
                            answer = MessageBoxResult.OK;
                            break;

                        case "CANCEL":
                            answer = MessageBoxResult.Cancel;
                            break;

                        default:
                            // For a custom dialog the answer is matched against button names by
                            // position: index 0 maps to Yes, 1 to No and 2 to Cancel. For example,
                            // buttons {"SAVE","DISCARD"} with answer "DISCARD" give No. An answer
                            // that matches nothing leaves MessageBoxResult.None.
                            if (questionDialog.IsCustomDialog()) {
                                var buttonResults = new MessageBoxResult[]{MessageBoxResult.Yes, MessageBoxResult.No, MessageBoxResult.Cancel};
                                for (int i = 0; i < questionDialog.ButtonNames.Length; i++) {
                                    if (questionDialog.ButtonNames[i].Equals(autoAnswer)) {
                                        answer = buttonResults[i];
                                        break;
                                    }
                                }
                            }
                        break;
                    }
                }
                else {
                    answer = DialogUtil.ShowQuestionDialog(questionDialog, owner);
                }

                // The result is the enum name, such as "Yes" or "None"; custom dialogs translate
                // it back through GetCustomResult.
                string result = answer.ToString();
                if (questionDialog.IsCustomDialog())
                    result = questionDialog.GetCustomResult(result);

                return new QuestionDialogResponse(result);
            }

            if (dialog is NRequestDialog) {
                string result;
                if (XPlayer.XModality) {
                    // The sentinel checked below means no request answer was set, giving a
                    // response that holds only an exception, which that response later sends as
                    // CANCELED.
                    result = X.GetRequestAutoAnswer();
                    if (result.Equals("MISSINGREQUESTAUTOANSWER"))
                        return new RequestDialogResponse(new CsException("#setRequestAutoAnswer X-command missing."));
                }
                else {
                    var requestDialog = dialog as NRequestDialog;
                    // The string DialogUtil returns becomes the result; a null return is later
                    // sent as CANCELED.
                    result = DialogUtil.ShowRequestDialog(requestDialog, owner);
                }

                return new RequestDialogResponse(result);
            }

            if (dialog is NFileDialog) {
                string path;
                if (XPlayer.XModality) {
                    // File and directory dialogs share the same X response and sentinel, differing
                    // only in exception text and response type.
                    path = X.GetFileChooserResponse();
                    if (path.Equals("MISSINGFILECHOOSERRESPONSE"))
                        return new FileDialogResponse(new CsException("#setFileChooserResponse X-command for specifying file path missing."));
                }
                else
                    path = DialogUtil.ShowFileDialog((NFileDialog) dialog, owner);

                return new FileDialogResponse(path);
            }

            if (dialog is NDirectoryDialog) {
                string path;
                if (XPlayer.XModality) {
                    path = X.GetFileChooserResponse();
                    if (path.Equals("MISSINGFILECHOOSERRESPONSE"))
                        return new DirectoryDialogResponse(new CsException("#setFileChooserResponse X-command for specifying directory path missing."));                    
                }
                else
                    path = DialogUtil.ShowDirectoryDialog((NDirectoryDialog) dialog, owner);

                return new DirectoryDialogResponse(path);
            }

            throw new NotImplementedException("No show-dialog support implemented for NDialog type '" + dialog.GetType().Name + "'.");
        }
    }        
}
