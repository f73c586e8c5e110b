/*
 * Hooks Inventor's file-open events so MPH files can be chosen and opened alongside native
 * documents. The open-dialog handler shows a dialog from the injected factory with the MPH filter
 * added. An .mph choice goes to the OpenMphFile callback, and any other choice is passed back to
 * Inventor. The recent-files handler does the same routing for a given path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Rennetor.LiveLink.Inventor.BidirectionalOneWindowShared.FileHandling
{
    using Rennetor.LiveLink.Inventor.BidirectionalOneWindowShared.Logging;
    using Interop = global::Inventor;

    /// <summary>
    /// Perform common tasks related to handling files in the Autodesk&#174; Inventor&#174; software
    /// </summary>
    public class SharedFileHandling
    {
        /// <summary>
        /// Filter entry inserted into the dialog, also used to detect whether the filter list
        /// already contains it.
        /// </summary>
        private string MphFileType { get; set; }
        private Action<string> OpenMphFile { get; set; }
        private Func<Interop.FileDialog> CreateFileDialog { get; set; }
        private ILogHandler LogHandler { get; set; }

        public SharedFileHandling(ILogHandler logHandler, string mphFileType, Action<string> openMphFile, Func<Interop.FileDialog> createFileDialog)
        {
            this.CreateFileDialog = createFileDialog;
            this.LogHandler = logHandler;
            this.OpenMphFile = openMphFile;
            this.MphFileType = mphFileType;
        }

        internal void FileUIEventsOnFileOpenDialog(
            ref string[] FileTypes,
            int ParentHWND,
            out string FileName,
            Interop.NameValueMap Context,
            out Interop.HandlingCodeEnum HandlingCode)
        {
            HandlingCode = Interop.HandlingCodeEnum.kEventNotHandled;
            FileName = "";

            try
            {
                StringBuilder stringBuilder = new StringBuilder();

                // An entry that is already present leaves the event to Inventor without showing a
                // dialog.
                if (FileTypes.ToArray().Contains(MphFileType))
                {
                    HandlingCode = Interop.HandlingCodeEnum.kEventNotHandled;
                    return;
                }

                try
                {
                    int fileTypeIndex;
                    // The loop stops before the last entry, so MphFileType lands second to last.
                    // Example: FileTypes A, B, C gives the filter A|B|M|C, with M being
                    // MphFileType; fileTypeIndex ends at 2 and FilterIndex becomes 3. An empty
                    // FileTypes makes the index below -1, which throws and is logged as not
                    // handled.
                    for (fileTypeIndex = 0; fileTypeIndex < FileTypes.Length - 1; fileTypeIndex++)
                    {
                        stringBuilder.Append(FileTypes[fileTypeIndex]);
                        stringBuilder.Append("|");
                    }

                    stringBuilder.Append(MphFileType);
                    stringBuilder.Append("|");
                    stringBuilder.Append(FileTypes[FileTypes.Length - 1]);

                    // The caller's array, returned through ref, gets MphFileType appended at the
                    // very end, unlike its place in the filter string.
                    string[] updatedFileTypes = new String[FileTypes.Length + 1];
                    FileTypes.CopyTo(updatedFileTypes, 0);
                    updatedFileTypes[updatedFileTypes.Length - 1] = MphFileType;
                    FileTypes = updatedFileTypes;

                    Interop.FileDialog fileDialogBox = CreateFileDialog();
                    if (fileDialogBox != null)
                    {
                        fileDialogBox.Filter = stringBuilder.ToString();
                        // FilterIndex is the one-based position of MphFileType in the filter list.
                        fileDialogBox.FilterIndex = fileTypeIndex + 1;
                        fileDialogBox.ShowOpen();

                        // The extension test ignores case. An .mph choice is opened through the
                        // callback and FileName stays empty. Any other name, empty included, is
                        // returned through FileName, and both paths mark the event handled.
                        if (fileDialogBox.FileName.ToLower().EndsWith(".mph"))
                        {
                            this.OpenMphFile(fileDialogBox.FileName);
                            HandlingCode = Interop.HandlingCodeEnum.kEventHandled;
                        }
                        else
                        {
                            FileName = fileDialogBox.FileName;
                            HandlingCode = Interop.HandlingCodeEnum.kEventHandled;
                        }
                    }
                    else
                    {
                        HandlingCode = Interop.HandlingCodeEnum.kEventNotHandled;
                    }
                }
                catch (Exception ex)
                {
                    this.LogHandler.LogException(ex);
                    HandlingCode = Interop.HandlingCodeEnum.kEventNotHandled;
                }
            }
            catch (Exception ex)
            {
                this.LogHandler.LogException(ex);
            }
        }

        /// <summary>
        /// For an .mph path, marks the event canceled before calling OpenMphFile. There is no try
        /// here, so a callback exception reaches the caller. Other paths go back to Inventor
        /// unhandled.
        /// </summary>
        internal void FileUIEventsOnFileOpenFromMRU(ref string FullFileName, Interop.NameValueMap Context, out Interop.HandlingCodeEnum HandlingCode)
        {
            if (FullFileName.ToLower().EndsWith(".mph"))
            {
                HandlingCode = Interop.HandlingCodeEnum.kEventCanceled;
                this.OpenMphFile(FullFileName);
            }
            else
            {
                HandlingCode = Interop.HandlingCodeEnum.kEventNotHandled;
            }
        }
    }
}
