/*
 * Turns N-dialog descriptions for questions, files, directories, text requests and messages into
 * WPF, Win32 common or WinForms dialogs. Each returns the user's choice as a MessageBoxResult or a
 * string, and null where the dialog was not accepted. Custom button captions are passed through
 * static CustomDialogOptions fields, which must be filled before BeginHook. Every BeginHook is
 * paired with an EndHook in a finally block, so the hook is released even if showing the box
 * throws.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Forms;
using System.Windows.Interop;
using IxteTia.Controls;
using Rennetor.NData;
using RallaVik;
using MessageBox=System.Windows.MessageBox;
using MenuItem = System.Windows.Controls.MenuItem;
using MessageBoxOptions = System.Windows.MessageBoxOptions;

namespace IxteTia.Util
{
    public class DialogUtil
    {        
        
        /// <summary>
        /// Maps the question's button set, icon and default answer through three switches, then
        /// shows a modal WPF message box. A button value that matches no case leaves OKCancel in
        /// place.
        /// </summary>
        public static MessageBoxResult ShowQuestionDialog(NQuestionDialog question, Window owner = null)
        {
            string title = question.Title;
            string text = question.Question;

            MessageBoxButton button = MessageBoxButton.OKCancel;

            switch (question.GetButton())
            {
                case NQuestionDialog.Button.OK_CANCEL:
                {
                    button = MessageBoxButton.OKCancel;
                    break;
                }
                case NQuestionDialog.Button.YES_NO:
                {
                    button = MessageBoxButton.YesNo;
                    break;
                }
                case NQuestionDialog.Button.YES_NO_CANCEL:
                {
                    button = MessageBoxButton.YesNoCancel;
                    break;
                }
                case NQuestionDialog.Button.Custom:
                {
                    // ButtonNames sets the count, but the captions come from ButtonDescriptions.
                    // With exactly three names, Yes/No/Cancel are relabelled from descriptions
                    // 0–2. Any other count uses a Yes/No box with the first two descriptions, so
                    // at least two descriptions must exist.
                    if (3 == question.ButtonNames.Length)
                    {
                        button = MessageBoxButton.YesNoCancel;
                        CustomDialogOptions.Yes = question.ButtonDescriptions[0];
                        CustomDialogOptions.No = question.ButtonDescriptions[1];
                        CustomDialogOptions.Cancel = question.ButtonDescriptions[2];
                    }
                    else
                    {
                        button = MessageBoxButton.YesNo;
                        CustomDialogOptions.Yes = question.ButtonDescriptions[0];
                        CustomDialogOptions.No = question.ButtonDescriptions[1];
                    }
                    break;
                }
                default:
                {
                    break;
                }
            }


            MessageBoxImage image;

            // Hand is the error icon, Asterisk the information icon and Exclamation the warning
            // icon. NO_IMAGE and any unmatched value both show the question icon.
            switch (question.GetIcon())
            {
                case NQuestionDialog.DlgImage.ERROR:
                    {
                        image = MessageBoxImage.Hand;
                        break;
                    }
                case NQuestionDialog.DlgImage.INFORMATION:
                    {
                        image = MessageBoxImage.Asterisk;
                        break;
                    }
                case NQuestionDialog.DlgImage.NO_IMAGE:
                    {
                        image = MessageBoxImage.Question;
                        break;
                }
                case NQuestionDialog.DlgImage.WARNING:
                    {
                        image = MessageBoxImage.Exclamation;
                        break;
                }
                default:
                    {
                        image = MessageBoxImage.Question;
                        break;
                    }
            }

            MessageBoxResult defaultResult = MessageBoxResult.Cancel;

            // Custom answers ride on the standard buttons that carry the custom captions: CUSTOM1
            // maps to Yes, CUSTOM2 to No, and CUSTOM3 to Cancel. With only two names there is no
            // Cancel button, so CUSTOM3 maps to No instead. Any unmatched value keeps Cancel.
            switch (question.GetDefaultAnswer())
            {
                case NQuestionDialog.Result.CANCEL:
                    {
                        defaultResult = MessageBoxResult.Cancel;
                        break;
                    }
                case NQuestionDialog.Result.NO:
                    {
                        defaultResult = MessageBoxResult.No;
                        break;
                    }
                case NQuestionDialog.Result.OK:
                    {
                        defaultResult = MessageBoxResult.OK;
                        break;
                    }
                case NQuestionDialog.Result.YES:
                    {
                        defaultResult = MessageBoxResult.Yes;
                        break;
                }
                case NQuestionDialog.Result.CUSTOM1:
                    {
                        defaultResult = MessageBoxResult.Yes;
                        break;
                }
                case NQuestionDialog.Result.CUSTOM2:
                    {
                        defaultResult = MessageBoxResult.No;
                        break;
                }
                case NQuestionDialog.Result.CUSTOM3:
                    {
                        if (2 == question.ButtonNames.Length)
                        {
                            defaultResult = MessageBoxResult.No;
                        }
                        else
                        {
                            defaultResult = MessageBoxResult.Cancel;
                        }
                        break;
                    }

            }
            MessageBoxOptions options = MessageBoxOptions.None;

            // The hook is set only for custom dialogs. The same IsCustomDialog test guards
            // EndHook, so begin and end stay paired.
            try
            {
                if (question.IsCustomDialog())
                {
                    CustomDialogOptions.BeginHook();
                }
                return System.Windows.MessageBox.Show(text, title, button, image, defaultResult, options);
            }
            finally
            {
                if (question.IsCustomDialog())
                {
                    CustomDialogOptions.EndHook();

                }
            }
        }

        /// <summary>
        /// Shows a single-selection open dialog or a save dialog and returns the chosen full path,
        /// or null if the user cancels. An unrecognised operation type throws CsException before
        /// any dialog appears.
        /// </summary>
        public static string ShowFileDialog(NFileDialog nFileDialog, Window owner)
        {


            string resultFile = null;
            string title = nFileDialog.Title;
            string startLocation = nFileDialog.StartLocation;
            NFileDialog.Type type = nFileDialog.GetOperationType();
            string filter = nFileDialog.GetFilter();
            bool useAddExtension = true;

            bool? bResult;

            switch(type)
            {
                case (NFileDialog.Type.Open):
                {
                    Microsoft.Win32.OpenFileDialog dialog = new Microsoft.Win32.OpenFileDialog();

                    dialog.Title = title;
                    dialog.Multiselect = false;
                    dialog.AddExtension = useAddExtension;
                    dialog.Filter = filter;
                    // The dialog's FilterIndex counts from 1, so an NFileDialog FilterIndex of 0
                    // selects the first filter.
                    dialog.FilterIndex = nFileDialog.FilterIndex + 1;

                    // An existing directory becomes the starting folder, and an existing file
                    // opens in its containing folder. Any other start location leaves the dialog's
                    // own default.
                    if (System.IO.Directory.Exists(startLocation) == true)
                    {
                        dialog.InitialDirectory = System.IO.Path.GetFullPath(startLocation);
                    }
                    else if (System.IO.File.Exists(startLocation) == true)
                    {
                        dialog.InitialDirectory = System.IO.Path.GetDirectoryName(startLocation);
                    }

                    if (null != owner)
                    {
                        bResult = dialog.ShowDialog(owner);
                    }
                    else
                    {
                        bResult = dialog.ShowDialog();
                    }

                    // ShowDialog returns a nullable bool, and only true means the user accepted.
                    // Both false and null leave the result null.
                    if (true == bResult)
                    {
                        resultFile = dialog.FileName;
                    }

                    break;
                }
                case (NFileDialog.Type.Save):
                case (NFileDialog.Type.SaveAndOverwrite):
                {

                    Microsoft.Win32.SaveFileDialog dialog = new Microsoft.Win32.SaveFileDialog();

                    dialog.Title = title;
                    dialog.AddExtension = useAddExtension;
                    dialog.Filter = filter;



                    // An existing directory becomes the starting folder. An existing file, or a
                    // path whose parent folder exists, pre-fills both name and folder: for a
                    // missing file "out\report.txt" in an existing folder "out", the name is
                    // "report.txt" and the folder is "out".
                    if (System.IO.Directory.Exists(startLocation) == true)
                    {
                        dialog.InitialDirectory = System.IO.Path.GetFullPath(startLocation);
                    }
                    else if ((System.IO.File.Exists(startLocation) == true) ||
                        (System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(startLocation)) == true))
                    {

                        dialog.FileName = System.IO.Path.GetFileName(startLocation);
                        dialog.InitialDirectory = System.IO.Path.GetDirectoryName(startLocation);
                    }

                    // Make sure that the file name isn't empty.
                    if (dialog.FileName == "")
                    {
                        dialog.FileName = "Untitled";
                    }

                    dialog.FilterIndex = nFileDialog.FilterIndex + 1;
                    // SaveAndOverwrite turns off the overwrite confirmation, so an existing file
                    // can be chosen silently; plain Save keeps the prompt.
                    dialog.OverwritePrompt = (type == NFileDialog.Type.SaveAndOverwrite) ? false : true;

                    if (null != owner)
                    {
                        bResult = dialog.ShowDialog(owner);
                    }
                    else
                    {
                        bResult = dialog.ShowDialog();
                    }

                    if (true == bResult)
                    {
                        resultFile = dialog.FileName;
                    }

                    break;
                }

                default:
                {
                    throw new CsException("Unknown NFileDialog type.");
                }
            }
            return resultFile;
        }

        /// <summary>
        /// Shows a WinForms folder browser starting at the given location and returns the selected
        /// path only when the user clicks OK; otherwise it returns null. The new-folder button is
        /// enabled.
        /// </summary>
        public static string ShowDirectoryDialog(NDirectoryDialog nDirectoryDialog, Window owner)
        {
            string result = null;
            string title = nDirectoryDialog.Title;
            string description = nDirectoryDialog.Description;

            // Title and description are joined with a colon and a newline: title "Export" with
            // description "Pick a folder" gives "Export:\nPick a folder". An empty title yields
            // the description alone, and an empty description yields the title alone.
            string nDesc = title;

            // Put both the title and description in the NDirectoryDialog's description
            // section since WPF and WinForms doesn't support a title version of it.
            if (description.Length > 0)
            {
                if (nDesc.Length > 0)
                {
                    nDesc += ":\n";
                }
                nDesc += description;
            }


            FolderBrowserDialog dialog = new FolderBrowserDialog();
            dialog.ShowNewFolderButton  = true;
            dialog.Description          = nDesc;
            dialog.SelectedPath         = nDirectoryDialog.StartLocation;


            DialogResult dr;
            if (null != owner)
            {
                // The WinForms dialog needs an IWin32Window owner, so the WPF window is wrapped in
                // Wpf32Window before being passed.
                dr = dialog.ShowDialog((System.Windows.Forms.IWin32Window)new Wpf32Window(owner));
            }
            else
            {
                dr = dialog.ShowDialog();
            }

            if (DialogResult.OK == dr)
            {
                result = dialog.SelectedPath;
            }

            return result;        
        }

        /// <summary>
        /// Opens the request window modally with the title, question and default text. It returns
        /// whatever the window's Answer holds once it closes.
        /// </summary>
        public static string ShowRequestDialog(NRequestDialog nRequestDialog, Window owner)
        {

            RequestViewWindow requestDesignDialog = new RequestViewWindow(owner, nRequestDialog.Title,
                                                        nRequestDialog.Question,
                                                        nRequestDialog.DefaultString);
            requestDesignDialog.ShowDialog();           
            return requestDesignDialog.Answer;
        }

        /// <summary>
        /// Shows a modal message with a single OK button and the information icon, owned by the
        /// given window; the button result is not used.
        /// </summary>
        public static void ShowMessageDialog(NMessageDialog nMessageDialog, Window owner)
        {
            MessageBox.Show(owner, nMessageDialog.Message, nMessageDialog.Title,
                MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        #region License Expiration

        /// <summary>
        /// Shows an error-icon Yes/No box whose buttons are relabelled "Go to web page" and
        /// "Cancel", with Yes as the default. Only the Yes answer passes the URL to Process.Start,
        /// which hands it to the shell.
        /// </summary>
        public static void ShowLicenseExpiredDialog(string url)
        {
            string title = FlLocale.getString("RENNETOR_Error", true);
            string text = FlLocale.getString("Your_license_has_expired_Further_information_is_available_by_clicking_Go_to_Web_Page");

            CustomDialogOptions.Yes = FlLocale.getString("Go_to_web_page", true);
            CustomDialogOptions.No = FlLocale.getString("Cancel", true);

            MessageBoxResult result;
            try
            {
                CustomDialogOptions.BeginHook();
                result = MessageBox.Show(text, title, MessageBoxButton.YesNo,
                                               MessageBoxImage.Hand, MessageBoxResult.Yes, MessageBoxOptions.None);
            } 
            finally
            {
                CustomDialogOptions.EndHook();
            }
            

            if (MessageBoxResult.Yes == result)
            {
                System.Diagnostics.Process.Start(url);
            }
        }

        #endregion
       
    }
}
