/*
 * Handles two Inventor file UI events so that .mph files can be opened through the host's open
 * dialog and its recent-files list. The open-dialog handler adds MphFileType to the filter list
 * and shows a dialog built by the injected factory. It then either hands a chosen .mph path to the
 * OpenMphFile callback or returns the chosen path for Inventor to open. The MRU handler sends .mph
 * paths to the same callback and cancels Inventor's own handling. Errors in the dialog path are
 * logged through the injected ILogHandler and leave the event unhandled.
 */
using System;
using System.Linq;
using System.Text;
using Rennetor.LiveLink.Inventor.BidirectionalOneWindowShared.Logging;
using Inventor;
using FileDialog = Inventor.FileDialog;

namespace Rennetor.LiveLink.Inventor.BidirectionalOneWindowShared.FileHandling
{
    public class SharedFileHandling
    {
        /// <summary>
        /// Filter entry for model files. It is matched against FileTypes by exact string equality
        /// and joined into the same |-separated filter, so it must use the same format as those
        /// entries.
        /// </summary>
        private string MphFileType { get; set; }
        private Action<string> OpenMphFile { get; set; }
        private Func<FileDialog> CreateFileDialog { get; set; }
        private ILogHandler LogHandler { get; set; }

        public SharedFileHandling(ILogHandler logHandler, string mphFileType, Action<string> openMphFile,
            Func<FileDialog> createFileDialog)
        {
            CreateFileDialog = createFileDialog;
            LogHandler = logHandler;
            OpenMphFile = openMphFile;
            MphFileType = mphFileType;
        }

        /// <summary>
        /// Both out values are set before the try, so every path, including a logged exception,
        /// returns an empty FileName and an unhandled event unless a dialog result replaces them.
        /// </summary>
        internal void FileUIEventsOnFileOpenDialog(ref string[] FileTypes, int ParentHWND, out string FileName,
            NameValueMap Context, out HandlingCodeEnum HandlingCode)
        {
            HandlingCode = HandlingCodeEnum.kEventNotHandled;
            FileName = "";
            try
            {
                StringBuilder filter = new StringBuilder();
                // If the host's list already holds the entry, the event is left to Inventor.
                if (!FileTypes.ToArray().Contains(MphFileType))
                {
                    try
                    {
                        // Example: FileTypes {A, B, C} gives the filter "A|B|M|C", with M the
                        // model entry, while FileTypes becomes {A, B, C, M} and FilterIndex is 3.
                        // An empty array makes FileTypes[-1] throw; the exception is logged and
                        // the event left unhandled.
                        for (int i = 0; i < FileTypes.Length - 1; i++)
                        {
                            filter.Append(FileTypes[i]);
                            filter.Append("|");
                        }

                        filter.Append(MphFileType);
                        filter.Append("|");
                        filter.Append(FileTypes[FileTypes.Length - 1]);
                        string[] newFileTypes = new string[FileTypes.Length + 1];
                        FileTypes.CopyTo(newFileTypes, 0);
                        newFileTypes[newFileTypes.Length - 1] = MphFileType;
                        // FileTypes is a ref parameter, so the caller sees the enlarged array even
                        // when the factory returns no dialog.
                        FileTypes = newFileTypes;
                        FileDialog fileDialog = CreateFileDialog();
                        if (fileDialog != null)
                        {
                            fileDialog.Filter = filter.ToString();
                            fileDialog.FilterIndex = FileTypes.Length - 1;
                            fileDialog.ShowOpen();
                            // The extension check is case-insensitive because the name is lowered
                            // first.
                            if (fileDialog.FileName.ToLower().EndsWith(".mph"))
                            {
                                // Model files go to the callback and FileName stays empty; any
                                // other path is returned through FileName for Inventor to open.
                                OpenMphFile(fileDialog.FileName);
                                HandlingCode = HandlingCodeEnum.kEventHandled;
                            }
                            else
                            {
                                FileName = fileDialog.FileName;
                                HandlingCode = HandlingCodeEnum.kEventHandled;
                            }
                        }
                        else
                        {
                            HandlingCode = HandlingCodeEnum.kEventNotHandled;
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHandler.LogException(ex);
                        HandlingCode = HandlingCodeEnum.kEventNotHandled;
                    }
                }
                else
                {
                    HandlingCode = HandlingCodeEnum.kEventNotHandled;
                }
            }
            catch (Exception ex)
            {
                LogHandler.LogException(ex);
            }
        }

        /// <summary>
        /// Sends recently used .mph paths to the callback and cancels Inventor's own open.
        /// FullFileName must not be null, since nothing here catches the resulting exception.
        /// </summary>
        internal void FileUIEventsOnFileOpenFromMRU(ref string FullFileName, NameValueMap Context,
            out HandlingCodeEnum HandlingCode)
        {
            if (FullFileName.ToLower().EndsWith(".mph"))
            {
                HandlingCode = HandlingCodeEnum.kEventCanceled;
                OpenMphFile(FullFileName);
            }
            else
            {
                HandlingCode = HandlingCodeEnum.kEventNotHandled;
            }
        }
    }
}
