/*
 * Serves file-system requests that arrive as NFileTransfer messages. HandleFileTransfer takes
 * SyncLock and picks a handler by the message's runtime type. Each handler does its local disk,
 * archive, Excel, image, process or lock work, then answers through CommandManager with a
 * FileTransferCommand whose Operation names the request and whose Done flag closes the reply. Bulk
 * data moves in 1,000,000-byte blocks: outgoing transfers send one RunAndWait command per block
 * and then an empty Done block, while incoming transfers keep asking for a block until the answer
 * is empty or missing. Temporary paths handed out or extracted are gathered in TemporaryFiles
 * until RemoveTemporaryFiles deletes them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using Rennetor.Command;
using Rennetor.Communication;
using Rennetor.Logging;
using Rennetor.NData;
using RallaVik;
using Communication.Communication;
using Communication.Util;

namespace Rennetor.CommunicationUtil
{
    /// <summary>
    /// Utilities for file manipulation, including file transfer, figure export, and reading/writing Excel files.
    /// </summary>
    public class FileManager
    {
        /// <summary>
        /// For reading and writing Excel spreadsheets
        /// </summary>
        private IExcelUtil excelUtil;
        /// <summary>
        /// Manipulates images
        /// </summary>
        public IImageFileHandler ImageFileHandler { get; set; }
        /// <summary>
        /// Sends commands to the client.
        /// </summary>
        public IBridgeCommandManager CommandManager { get; set; }

        /// <summary>
        /// The Temporary files
        /// </summary>
        private ISet<string> TemporaryFiles = new HashSet<string>();
        /// <summary>
        /// Synchronisation lock
        /// </summary>
        private readonly object SyncLock = new object();

        /// <summary>
        /// Names of the reply operations. Only each member's ToString text goes into the Operation
        /// parameter, so renaming a member changes what the receiver sees, while reordering changes
        /// nothing. File-lock replies use NFileLock.OperationType instead of this enum.
        /// </summary>
        private enum OperationType
        {
            APPEND_FILE,
            CHECK_CAN_WRITE,
            CHECK_EXISTING_FILE,
            CLEAR_MODEL_FILTERS,
            COPY_FILE,
            CREATE_EQUATION_IMAGE_FILE,
            CREATE_DIRECTORY,
            CREATE_TEMPORARY_FILE,
            EXTRACT_ARCHIVE_ENTRY,
            GET_ARCHIVE_ENTRY,
            GET_CLIENT_USER_HOME,
            GET_EXISTING_FILE,
            GET_FILE_INFO,
            GET_IMAGE_DIMENSIONS,
            GET_MODEL_INDEX,
            GET_MODEL_LIBRARY_INFO,
            GET_TEMPORARY_DIRECTORY,
            GET_URI_INFO,
            HAS_CHILD_OF_TYPE,
            HAS_EXCEL,
            HAS_MODEL_LIBRARY_CHILDREN,
            LIST_CHILDREN,
            LIST_SUBDIRECTORIES,
            OPEN_DOCUMENT,
            OPEN_MPH_SESSION,
            PLAY_SOUND,
            READ_EXCEL_FILE,
            REMOVE_DIRECTORY,
            REMOVE_FILE,
            RESOLVE_EXTERNAL_FILE,
            SAVE_FILE,
            WRITE_EXCEL_FILE
        }

        /// <summary>
        /// excelUtil may be null. In that case HasExcel answers false, and ReadExcelFile and
        /// WriteExcelFile reply with an error instead of touching Excel. ImageFileHandler and
        /// CommandManager are not set here, so they must be assigned through their properties
        /// before the first request is dispatched.
        /// </summary>
        public FileManager(IExcelUtil excelUtil)
        {
            this.excelUtil = excelUtil;
        }

        /// <summary>
        /// Dispatches one request by testing its runtime type along a fixed chain and calling the
        /// matching handler with the message's fields. The whole dispatch runs inside SyncLock, so
        /// a chunked transfer, a blocking sound or any RunAndWait round trip holds off every other
        /// request until it finishes. A message that matches none of the tested types falls through
        /// and gets no reply at all. If message types derive from one another, the first matching
        /// test wins, so the position of a new type in the chain matters.
        /// </summary>
        public void HandleFileTransfer(NFileTransfer data)
        {
            lock (SyncLock)
            {
                // Each branch tests with is and then casts with as, so the cast cannot yield null
                // once the test has passed.
                if (data is NCheckExistingFile)
                {
                    NCheckExistingFile msg = data as NCheckExistingFile;
                    CheckExistingFile(msg.ClientPath, msg.ModelDir, msg.SearchPath);
                }
                else
                {
                    if (data is NGetExistingFile)
                    {
                        NGetExistingFile msg = data as NGetExistingFile;
                        // search decides whether the path is resolved against modelDir and
                        // searchPath first; local decides whether only metadata is returned or the
                        // file's bytes are streamed to ServerPath.
                        GetExistingFile(msg.ClientPath, msg.ServerPath, msg.ModelDir, msg.SearchPath, msg.Search,
                            msg.Local);
                    }
                    else
                    {
                        if (data is NResolveExternalFile)
                        {
                            NResolveExternalFile msg = data as NResolveExternalFile;
                            ResolveExternalFile(msg.ClientPath, msg.ModelDir, msg.SearchPath);
                        }
                        else
                        {
                            if (data is NCheckCanWriteFile)
                            {
                                NCheckCanWriteFile msg = data as NCheckCanWriteFile;
                                // The probe may briefly create the file on disk, but it removes
                                // the file again when the probe created it.
                                CheckCanWrite(msg.ClientPath);
                            }
                            else
                            {
                                if (data is NCreateDirectory)
                                {
                                    NCreateDirectory msg = data as NCreateDirectory;
                                    CreateDirectory(msg.ClientPath);
                                }
                                else
                                {
                                    if (data is NSaveFile)
                                    {
                                        NSaveFile msg = data as NSaveFile;
                                        // Append is passed through unchanged; it decides whether
                                        // received blocks extend or replace the client file.
                                        SaveFile(msg.ClientPath, msg.ServerPath, msg.Append);
                                    }
                                    else
                                    {
                                        if (data is NAppendFile)
                                        {
                                            NAppendFile msg = data as NAppendFile;
                                            // NewLines is written as text lines, unlike NSaveFile,
                                            // which transfers raw bytes block by block.
                                            AppendFile(msg.ClientPath, msg.NewLines, msg.Append, msg.Encoding);
                                        }
                                        else
                                        {
                                            if (data is NGetFileInfo)
                                            {
                                                NGetFileInfo msg = data as NGetFileInfo;
                                                GetFileInfo(msg.ClientPath, msg.ChildPath);
                                            }
                                            else
                                            {
                                                if (data is NGetUriInfo)
                                                {
                                                    NGetUriInfo msg = data as NGetUriInfo;
                                                    GetUriInfo(msg.ClientUri);
                                                }
                                                else
                                                {
                                                    if (data is NExtractArchiveEntry)
                                                    {
                                                        NExtractArchiveEntry msg = data as NExtractArchiveEntry;
                                                        // ForceReplace lets an already extracted copy be
                                                        // overwritten instead of reused.
                                                        ExtractArchiveEntry(msg.ClientPath, msg.EntryPath,
                                                            msg.ClientOutDir, msg.ForceReplace);
                                                    }
                                                    else
                                                    {
                                                        if (data is NGetArchiveEntry)
                                                        {
                                                            NGetArchiveEntry msg = data as NGetArchiveEntry;
                                                            GetArchiveEntry(msg.ClientPath, msg.EntryPath,
                                                                msg.ServerPath);
                                                        }
                                                        else
                                                        {
                                                            if (data is NGetModelLibraryInfo)
                                                            {
                                                                NGetModelLibraryInfo msg = data as NGetModelLibraryInfo;
                                                                GetLibraryInfo(msg.ClientPath, msg.LibraryName,
                                                                    msg.DirtyFiles);
                                                            }
                                                            else
                                                            {
                                                                if (data is NHasModelLibraryChildren)
                                                                {
                                                                    NHasModelLibraryChildren msg =
                                                                        data as NHasModelLibraryChildren;
                                                                    HasLibraryChildren(msg.ClientPath, msg.LibraryName);
                                                                }
                                                                else
                                                                {
                                                                    if (data is NHasChildOfType)
                                                                    {
                                                                        NHasChildOfType msg = data as NHasChildOfType;
                                                                        HasChildOfType(msg.ClientPath, msg.Extensions);
                                                                    }
                                                                    else
                                                                    {
                                                                        // NHasExcel, NClearModelFilters and
                                                                        // NGetClientUserHomeDirectory carry nothing the
                                                                        // handlers need, so these messages are not cast.
                                                                        if (data is NHasExcel)
                                                                        {
                                                                            HasExcel();
                                                                        }
                                                                        else
                                                                        {
                                                                            if (data is NGetModelIndex)
                                                                            {
                                                                                NGetModelIndex msg = data as NGetModelIndex;
                                                                                GetModelIndex(msg.ClientPath);
                                                                            }
                                                                            else
                                                                            {
                                                                                if (data is NClearModelFilters)
                                                                                {
                                                                                    ClearModelFilters();
                                                                                }
                                                                                else
                                                                                {
                                                                                    if (data is NGetClientUserHomeDirectory)
                                                                                    {
                                                                                        GetClientUserHomeDirectory();
                                                                                    }
                                                                                    else
                                                                                    {
                                                                                        if (data is NListChildren)
                                                                                        {
                                                                                            NListChildren msg =
                                                                                                data as NListChildren;
                                                                                            // The two filter lists must not be null, because
                                                                                            // AddChildren reads their Count; a null list ends in
                                                                                            // an error reply from ListChildren.
                                                                                            ListChildren(msg.ClientPath,
                                                                                                msg.ListDirs,
                                                                                                msg.ListFiles,
                                                                                                msg.FileNames,
                                                                                                msg.Extensions);
                                                                                        }
                                                                                        else
                                                                                        {
                                                                                            if (data is NListSubdirectories)
                                                                                            {
                                                                                                NListSubdirectories msg =
                                                                                                    data as
                                                                                                        NListSubdirectories;
                                                                                                ListSubdirectories(
                                                                                                    msg.ClientPath,
                                                                                                    msg.Levels,
                                                                                                    msg.Absolute,
                                                                                                    msg.LibraryName,
                                                                                                    msg.Extensions);
                                                                                            }
                                                                                            else
                                                                                            {
                                                                                                if (data is NWriteExcelFile)
                                                                                                {
                                                                                                    NWriteExcelFile msg =
                                                                                                        data as
                                                                                                            NWriteExcelFile;
                                                                                                    WriteExcelFile(
                                                                                                        msg.ClientPath,
                                                                                                        msg.ServerPath,
                                                                                                        msg.Sheet,
                                                                                                        msg.Range,
                                                                                                        msg.Overwrite);
                                                                                                }
                                                                                                else
                                                                                                {
                                                                                                    if (data is NReadExcelFile)
                                                                                                    {
                                                                                                        NReadExcelFile msg
                                                                                                            =
                                                                                                            data as
                                                                                                                NReadExcelFile;
                                                                                                        ReadExcelFile
                                                                                                            (msg.
                                                                                                                 ClientPath
                                                                                                             ,
                                                                                                             msg.
                                                                                                                 ServerPath
                                                                                                             ,
                                                                                                             msg.Sheet,
                                                                                                             msg.Range);
                                                                                                    }
                                                                                                    else
                                                                                                    {
                                                                                                        if (data is NCreateTempFile)
                                                                                                        {
                                                                                                            NCreateTempFile
                                                                                                                msg =
                                                                                                                    data
                                                                                                                        as
                                                                                                                        NCreateTempFile;
                                                                                                            // Named decides whether a real file is created or
                                                                                                            // only a fresh path is produced; in both cases the
                                                                                                            // path is remembered for later removal.
                                                                                                            CreateTemporaryFile
                                                                                                                (msg.Ext,
                                                                                                                 msg.
                                                                                                                     Named);
                                                                                                        }
                                                                                                        else
                                                                                                        {
                                                                                                            if (data is NGetTempDir)
                                                                                                            {
                                                                                                                NGetTempDir
                                                                                                                    msg =
                                                                                                                        data
                                                                                                                            as
                                                                                                                            NGetTempDir;
                                                                                                                // Random selects between two SystemUtil sources for
                                                                                                                // the directory path.
                                                                                                                GetTemporaryDirectory
                                                                                                                    (msg.
                                                                                                                         Random
                                                                                                                     );
                                                                                                            }
                                                                                                            else
                                                                                                            {
                                                                                                                if (data is NRemoveDirectory)
                                                                                                                {
                                                                                                                    NRemoveDirectory
                                                                                                                        msg =
                                                                                                                            data
                                                                                                                                as
                                                                                                                                NRemoveDirectory;
                                                                                                                    RemoveDirectory
                                                                                                                        (msg
                                                                                                                             .
                                                                                                                             ClientPath);
                                                                                                                }
                                                                                                                else
                                                                                                                {
                                                                                                                    if (data is
                                                                                                                        NRemoveFile)
                                                                                                                    {
                                                                                                                        NRemoveFile
                                                                                                                            msg
                                                                                                                                =
                                                                                                                                data
                                                                                                                                    as
                                                                                                                                    NRemoveFile;
                                                                                                                        RemoveFile
                                                                                                                            (msg
                                                                                                                                 .
                                                                                                                                 ClientPath);
                                                                                                                    }
                                                                                                                    else
                                                                                                                    {
                                                                                                                        if
                                                                                                                            (data
                                                                                                                             is
                                                                                                                             NGetImageDimensions
                                                                                                                            )
                                                                                                                        {
                                                                                                                            NGetImageDimensions
                                                                                                                                msg
                                                                                                                                    =
                                                                                                                                    data
                                                                                                                                        as
                                                                                                                                        NGetImageDimensions;
                                                                                                                            GetImageDimensions
                                                                                                                                (msg
                                                                                                                                     .
                                                                                                                                     ClientPath);
                                                                                                                        }
                                                                                                                        else
                                                                                                                        {
                                                                                                                            if (data is NCreateEquationImageFile)
                                                                                                                            {
                                                                                                                                NCreateEquationImageFile msg = data as NCreateEquationImageFile;
                                                                                                                                CreateEquationImageFile(msg.FilePath, msg.Equation);
                                                                                                                            }
                                                                                                                            else
                                                                                                                            {
                                                                                                                                if (data is NCopyFile)
                                                                                                                                {
                                                                                                                                    NCopyFile msg = data as NCopyFile;
                                                                                                                                    CopyFile(msg.FromPath, msg.ToPath);
                                                                                                                                }
                                                                                                                                else
                                                                                                                                {
                                                                                                                                    if (data is NOpenNewMphSession)
                                                                                                                                    {
                                                                                                                                        NOpenNewMphSession msg = data as NOpenNewMphSession;
                                                                                                                                        OpenNewMphSession(msg.ClientPath);
                                                                                                                                    }
                                                                                                                                    else
                                                                                                                                    {
                                                                                                                                        // File-lock messages carry their own operation enum,
                                                                                                                                        // which HandleFileLock echoes back as the Operation
                                                                                                                                        // text.
                                                                                                                                        if (data is NFileLock)
                                                                                                                                        {
                                                                                                                                            NFileLock msg = data as NFileLock;
                                                                                                                                            HandleFileLock(msg.GetOperationType(), msg.ClientPath);
                                                                                                                                        }
                                                                                                                                        else
                                                                                                                                        {
                                                                                                                                            if (data is NOpenDocument)
                                                                                                                                            {
                                                                                                                                                NOpenDocument msg = data as NOpenDocument;
                                                                                                                                                OpenDocument(msg.ClientPath);
                                                                                                                                            }
                                                                                                                                            else
                                                                                                                                            {
                                                                                                                                                // This is the last type tested; anything else that
                                                                                                                                                // reaches here is ignored without a reply.
                                                                                                                                                if (data is NPlaySound)
                                                                                                                                                {
                                                                                                                                                    NPlaySound msg = data as NPlaySound;
                                                                                                                                                    PlaySound(msg.ClientPath);
                                                                                                                                                }
                                                                                                                                            }
                                                                                                                                        }
                                                                                                                                    }
                                                                                                                                }
                                                                                                                            }
                                                                                                                        }
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletes every path gathered by CreateTemporaryFile and GetArchiveEntry. A failed delete
        /// is only logged, and the set is cleared afterwards anyway, so a file that could not be
        /// removed is not retried on a later call. Paths that were handed out but never created do
        /// not fail here, because File.Delete does nothing for a missing file. This method does not
        /// take SyncLock.
        /// </summary>
        public void RemoveTemporaryFiles()
        {
            foreach (string tempFile in TemporaryFiles)
            {
                try
                {
                    File.Delete(tempFile);
                }
                catch (Exception e)
                {
                    Logger.Log("Failed to delete temporary file: " + tempFile);
                }
            }
            // Clearing after the loop rather than inside it avoids changing the set while it is
            // being enumerated, which would throw.
            TemporaryFiles.Clear();
        }

        /// <summary>
        /// Replies with FileCanWrite from a real open attempt rather than from file attributes, so
        /// permissions, read-only flags and sharing locks all count toward the answer.
        /// </summary>
        private void CheckCanWrite(string clientPath)
        {
            FileTransferCommand command = new FileTransferCommand();
            // Each reply names its operation so the receiver can match it with the request it
            // sent.
            command.AddParameter("Operation",
                FileManager.OperationType.CHECK_CAN_WRITE.ToString());
            bool writeable = DoCheckCanWrite(clientPath);
            command.AddParameter("FileCanWrite", writeable);
            command.AddParameter("Done", true);
            CommandManager.Run(command);
        }

        /// <summary>
        /// Probes writability by opening the path for reading and writing with OpenOrCreate. Any
        /// exception yields false, for example an access denial, a missing directory or an invalid
        /// path. For a missing file in a writable folder, fileExisted is false, the open creates an
        /// empty file, CanWrite is true, and the finally block removes the probe file before true
        /// is returned. For an existing read-only file, the open throws and false is returned with
        /// the file untouched.
        /// </summary>
        private static bool DoCheckCanWrite(string clientPath)
        {
            bool writeable = false;

            bool fileExisted = false;
            FileStream fileStream = null;
            FileInfo clientFile = null;

            try
            {
                clientFile = new FileInfo(clientPath);
                // Existence must be captured before the open, because OpenOrCreate creates the
                // file and a later check could not tell the probe file from a real one.
                fileExisted = clientFile.Exists;
                fileStream = new FileStream(clientPath, FileMode.OpenOrCreate, FileAccess.ReadWrite);
                writeable = fileStream.CanWrite;
            }
            catch (Exception e)
            {
                writeable = false;
            }
            finally
            {
                // When the open threw, fileStream stays null and no file was created, so there is
                // nothing to clean up.
                if (fileStream != null)
                {
                    // We close the file stream before changing the
                    // state of the file. Otherwise, we can't do that.
                    fileStream.Dispose();

                    // Only a file created by this probe is deleted; a file that was already there
                    // is left as it was. A failed delete is ignored and does not change the
                    // returned result.
                    if (!fileExisted)
                    {
                        // If we created temporary file then we will
                        // try to delete it. No one should do anything
                        // with this file while it is open.
                        try
                        {
                            clientFile.Delete();
                        }
                        catch (Exception ignore)
                        {
                        }
                    }
                }
            }

            return writeable;
        }

        /// <summary>
        /// Reports FileExists for the path as resolved against modelDir and searchPath. When the
        /// resolver returns null, it falls back to the literal clientPath. Any exception during
        /// resolution or the check reports false rather than an error.
        /// </summary>
        private void CheckExistingFile(string clientPath, string modelDir, string searchPath)
        {
            FileTransferCommand command = new FileTransferCommand();
            command.AddParameter("Operation",
                FileManager.OperationType.CHECK_EXISTING_FILE.ToString());
            bool fileExists;
            try
            {
                FileInfo file = SystemUtil.ResolveExternalFile(clientPath, modelDir, searchPath);

                if (file == null)
                {
                    file = new FileInfo(clientPath);
                }

                fileExists = file.Exists;
            }
            catch (Exception e)
            {
                fileExists = false;
            }

            command.AddParameter("FileExists", fileExists);
            command.AddParameter("Done", true);
            CommandManager.Run(command);
        }

        /// <summary>
        /// Replies with the resolved absolute path. FullPath is null when nothing was resolved or
        /// when the resolver threw; the exception text is not forwarded.
        /// </summary>
        private void ResolveExternalFile(string clientPath, string modelDir, string searchPath)
        {
            FileTransferCommand command = new FileTransferCommand();
            command.AddParameter("Operation",
                FileManager.OperationType.RESOLVE_EXTERNAL_FILE.ToString());
            string fullPath = null;
            try
            {
                FileInfo file = SystemUtil.ResolveExternalFile(clientPath, modelDir, searchPath);

                if (file != null)
                {
                    fullPath = file.FullName;
                }
            }
            catch (Exception e)
            {
            }

            command.AddParameter("FullPath", fullPath);
            command.AddParameter("Done", true);
            CommandManager.Run(command);
        }

        /// <summary>
        /// Get the file and add it to the map.
        /// @param clientPath the path on the client
        /// @param serverPath the path under which to save on the server
        /// @param modelDir project directory of saved model
        /// @param searchPath search paths
        /// @param search whether to search for the file
        /// @param local whether to transfer the file in chunks or not
        /// </summary>
        private void GetExistingFile(string clientPath, string serverPath,
            string modelDir, string searchPath, bool search, bool local)
        {
            // Declared outside the try so the error reply can say whether the file was found
            // before the failure. For example, it is true when the file exists but opening it
            // throws.
            bool fileExists = false;

            try
            {
                FileInfo clientFile = null;
                // Without search, the literal clientPath is used even when it is relative.
                if (search)
                {
                    clientFile = SystemUtil.ResolveExternalFile(clientPath, modelDir, searchPath);
                }

                if (clientFile == null)
                {
                    clientFile = new FileInfo(clientPath);
                }

                fileExists = clientFile.Exists;
                // In local mode no bytes are sent. The reply carries the original and resolved
                // paths plus FileExists, and the receiver reads the file itself. A missing file is
                // reported with FileExists false rather than as an error.
                if (local)
                {
                    FileTransferCommand command = new FileTransferCommand();
                    command.AddParameter("Operation",
                        FileManager.OperationType.GET_EXISTING_FILE.ToString());
                    command.AddParameter("FileExists", fileExists);
                    command.AddParameter("ClientPath", clientPath);
                    command.AddParameter("ResolvedPath", clientFile.FullName);
                    command.AddParameter("Done", true);
                    CommandManager.Run(command);
                }
                else
                {
                    // Opening a missing file throws FileNotFoundException, which reaches the catch
                    // and produces an error reply instead of data.
                    using (BinaryReader reader = new BinaryReader(clientFile.OpenRead()))
                    {
                        // Streams the file in blocks of at most 1,000,000 bytes. Each block is
                        // sent with RunAndWait, so the next block is read only after the previous
                        // one is answered. Example: a 2,500,000-byte file gives blocks of
                        // 1,000,000, 1,000,000 and 500,000 bytes; then ReadBytes returns an empty
                        // array, the loop ends and the empty final command follows, four commands
                        // in all. An empty file sends only the final command.
                        while (true)
                        {
                            byte[] data = reader.ReadBytes(1000000);
                            bool endOfFile = data.Length == 0;
                            if (endOfFile)
                                break;
                            FileTransferCommand command = new FileTransferCommand();
                            command.AddParameter("Operation",
                                FileManager.OperationType.GET_EXISTING_FILE.ToString());
                            command.AddParameter("ServerPath", serverPath);
                            // Data blocks carry no Done flag; the receiver keeps appending to
                            // ServerPath until the empty Done block below.
                            command.AddAttachment("Data");
                            command.Data = data;
                            CommandManager.RunAndWait(command);
                        }
                    }
                    // Send the final command to indicate EOF and End of filetransfer.
                    {
                        // The final command repeats ServerPath with an empty attachment and Done,
                        // which marks both the end of the file and the end of the transfer.
                        FileTransferCommand finalCommand = new FileTransferCommand();
                        finalCommand.AddParameter("Operation", FileManager.OperationType.GET_EXISTING_FILE.ToString());
                        finalCommand.AddParameter("ServerPath", serverPath);
                        finalCommand.AddAttachment("Data");
                        finalCommand.Data = new byte[0];
                        finalCommand.AddParameter("Done", true);
                        CommandManager.RunAndWait(finalCommand);
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure, including one midway through streaming, ends the exchange with a
                // single Error reply marked Done. Blocks already sent are not recalled.
                FileTransferCommand command = new FileTransferCommand();
                command.AddParameter("Operation", FileManager.OperationType.GET_EXISTING_FILE.ToString());
                command.AddParameter("Error", e.Message);
                command.AddParameter("FileExists", fileExists);
                command.AddParameter("ClientPath", clientPath);
                command.AddParameter("Done", true);
                CommandManager.Run(command);
            }
        }

        /// <summary>
        /// Creates a directory.
        /// @param clientPath the path on the client
        /// </summary>
        private void CreateDirectory(string clientPath)
        {
            // Exists is reported true when the directory was already there or has just been
            // created; Directory.CreateDirectory also creates any missing parent directories. On
            // failure, Exists is false and the exception text is returned in Error.
            FileTransferCommand command = new FileTransferCommand();
            command.AddParameter("Operation", FileManager.OperationType.CREATE_DIRECTORY.ToString());
            bool exists = false;
            try
            {
                exists = Directory.Exists(clientPath);
                if (!exists)
                {
                    Directory.CreateDirectory(clientPath);
                    exists = true;
                }
            }
            catch (Exception e)
            {
                exists = false;
                command.AddParameter("Error", e.Message);
            }
            command.AddParameter("ClientPath", clientPath);
            command.AddParameter("Exists", exists);
            command.AddParameter("Done", true);
            CommandManager.Run(command);
        }

        /// <summary>
        /// Save the file to disk.
        /// @param clientPath the path on the client
        /// @param serverPath the path to retrieve on the server
        /// @param append true if content should be appended to previous content
        /// </summary>
        private void SaveFile(string clientPath, string serverPath, bool append)
        {
            // Pulls a file from the other side and writes it to clientPath. Each pass of the loop
            // asks for the next block of up to 1,000,000 bytes and writes what arrives. A reply
            // without an NFileDataBlock, or with null or empty data, ends the loop. A final
            // command with BlockSize 0 and the full client path then closes the transfer, and any
            // exception is reported once with Done.
            try
            {
                FileInfo clientFile = new FileInfo(clientPath);
                // Without append, the file is removed first. FileInfo.Delete does nothing when the
                // file is missing, and FileMode.Create then starts the file empty.
                if (!append)
                {
                    clientFile.Delete();
                }
                // Append opens at the end of an existing file or creates a new one. Either mode
                // fails when the parent directory does not exist, and that failure goes to the
                // error reply.
                FileMode mode = append ? FileMode.Append : FileMode.Create;
                using (
                    BinaryWriter outFile =
                        new BinaryWriter(new FileStream(clientPath, mode, FileAccess.Write)))
                {
                    while (true)
                    {
                        FileTransferCommand command = new FileTransferCommand();
                        command.AddParameter("Operation",
                            FileManager.OperationType.SAVE_FILE.ToString());
                        command.AddParameter("ServerPath", serverPath);
                        command.AddParameter("BlockSize", 1000000);
                        // RunAndWait returns the receiver's answer, whose FileTransfer field
                        // carries the next data block.
                        CommandAnswer reply = CommandManager.RunAndWait(command);
                        NFileDataBlock fileBlock = reply.FileTransfer as NFileDataBlock;
                        // Check if we are end of filetransfer or got all file data
                        if (fileBlock == null || fileBlock.Data == null || fileBlock.Data.Length == 0)
                        {
                            break;
                        }
                        outFile.Write(fileBlock.Data);
                    }
                }
                // Send the final command to indicate End of filetransfer.
                {
                    FileTransferCommand finalCommand = new FileTransferCommand();
                    finalCommand.AddParameter("Operation", FileManager.OperationType.SAVE_FILE.ToString());
                    finalCommand.AddParameter("ServerPath", serverPath);
                    finalCommand.AddParameter("BlockSize", 0);
                    // clientFile.FullName turns a relative clientPath into the absolute path that
                    // was actually written.
                    finalCommand.AddParameter("ClientPath", clientFile.FullName);
                    finalCommand.AddParameter("Done", true);
                    CommandManager.RunAndWait(finalCommand);
                }
            }

            catch (Exception e)
            {
                FileTransferCommand command = new FileTransferCommand();
                command.AddParameter("Operation", FileManager.OperationType.SAVE_FILE.ToString());
                command.AddParameter("Error", e.Message);
                command.AddParameter("ClientPath", clientPath);
                command.AddParameter("Done", true);
                CommandManager.Run(command);
            }
        }

        /// <summary>
        /// Save the file to disk.
        /// @param clientPath the path on the client
        /// @param newLines   the contents of the file
        /// @param append     true if content should be appended to previous content
        /// @param encoding   text encoding for file to write, or null to use default system encoding
        /// </summary>
        private void AppendFile(string clientPath, String[] newLines, bool append, string encoding)
        {
            // Writes text lines to clientPath, or prints them to the console when clientPath is
            // empty, and then sends a plain Done reply. Errors from the encoding lookup, path
            // handling or writing end in a single Error reply instead.
            try
            {
                // A null encoding keeps Encoding.Default. An unknown encoding name makes
                // Encoding.GetEncoding throw, which is reported as an error before anything is
                // written.
                Encoding textEncoding = Encoding.Default;
                if (encoding != null)
                {
                    textEncoding = Encoding.GetEncoding(encoding);
                }

                // Only the empty string selects the console; a null clientPath takes the file
                // branch and fails there.
                if ("" == clientPath)
                {
                    foreach (string line in newLines)
                    {
                        System.Console.WriteLine(line);
                    }
                }
                else
                {
                    // Appending creates the file when it is missing, but not its parent directory.
                    if (append)
                    {
                        File.AppendAllLines(clientPath, newLines, textEncoding);
                    }
                    else
                    {
                        // Overwriting first creates the parent directory chain. For a path with no
                        // parent, such as a drive root, GetParent returns null, and the resulting
                        // exception becomes an error reply.
                        Directory.CreateDirectory(Directory.GetParent(clientPath).FullName);
                        File.WriteAllLines(clientPath, newLines, textEncoding);
                    }
                }

                FileTransferCommand command = new FileTransferCommand();
                command.AddParameter("Operation", FileManager.OperationType.APPEND_FILE.ToString());
                command.AddParameter("Done", true);
                CommandManager.Run(command);
            }

            catch (Exception e)
            {
                FileTransferCommand command = new FileTransferCommand();
                command.AddParameter("Operation", FileManager.OperationType.APPEND_FILE.ToString());
                command.AddParameter("Error", e.Message);
                command.AddParameter("ClientPath", clientPath);
                command.AddParameter("Done", true);
                CommandManager.Run(command);
            }
        }

        /// <summary>
        /// Get information on the file.
        /// @param dirPath   the client path to the parent directory
        /// @param childPath the name of the file
        /// </summary>
        private void GetFileInfo(string dirPath, string childPath)
        {
            // Builds the path from dirPath and childPath and replies with a fixed set of basic
            // properties. Size, Extension, LastModified and IsPre40Model are added only when they
            // apply.
            FileTransferCommand command = new FileTransferCommand();
            command.AddParameter("Operation", FileManager.OperationType.GET_FILE_INFO.ToString());
            string path = null;

            // Example: dirPath C:\data with childPath a.mph gives C:\data\a.mph on Windows. An
            // empty or null childPath uses dirPath alone, and a null dirPath leaves path null.
            if (dirPath != null)
            {
                if (childPath == null || "".Equals(childPath))
                {
                    path = dirPath;
                }
                else
                {
                    path = dirPath + Path.DirectorySeparatorChar + childPath;
                }
            }
            // An empty or missing path is answered with neutral defaults instead of an error, so
            // the receiver still gets every basic key.
            if (path == null || path.Equals(""))
            {
                command.AddParameter("IsAbsolute", false);
                command.AddParameter("AbsolutePath", "");
                command.AddParameter("Name", "");
                command.AddParameter("URI", "");
                command.AddParameter("IsDirectory", false);
                command.AddParameter("Exists", false);
                command.AddParameter("IsReadOnly", false);
                command.AddParameter("ParentPath", "");
                command.AddParameter("ParentName", "");
            }
            else
            {
                try
                {
                    DirectoryInfo directoryInfo = new DirectoryInfo(path);
                    // Directories are detected through DirectoryInfo, while Exists and IsReadOnly
                    // below come from FileInfo, which reports false for a directory. A directory
                    // is therefore sent with IsDirectory true and Exists false, and without
                    // LastModified.
                    bool isDirectory = directoryInfo.Exists;

                    command.AddParameter("IsAbsolute", Path.IsPathRooted(path));
                    command.AddParameter("AbsolutePath", Path.GetFullPath(path));
                    command.AddParameter("Name", isDirectory ? directoryInfo.Name : Path.GetFileName(path));
                    command.AddParameter("URI", new Uri(Path.GetFullPath(path)).ToString());
                    command.AddParameter("IsDirectory", isDirectory);

                    FileInfo fileInfo = new FileInfo(path);
                    bool exists = fileInfo.Exists;
                    command.AddParameter("Exists", exists);
                    command.AddParameter("IsReadOnly", exists && fileInfo.IsReadOnly);

                    if (!isDirectory && exists)
                    {
                        // Size is sent as a decimal string of the byte length, so lengths beyond
                        // the int range are not cut off.
                        command.AddParameter("Size", fileInfo.Length.ToString());
                        command.AddParameter("Extension", fileInfo.Extension);
                    }

                    if (exists)
                    {
                        // The last write time is sent as a string holding milliseconds since the
                        // epoch, as computed by SystemUtil.
                        command.AddParameter("LastModified",
                            SystemUtil.MillisecondsSinceEpoch(fileInfo.LastWriteTime).ToString());
                        // IsPre40Model is sent only when true, so its absence means false.
                        if (IsPre40ModelFile(new FileInfo(path)))
                        {
                            command.AddParameter("IsPre40Model", true);
                        }
                    }
                    // Path.GetDirectoryName returns null for a root such as C:\, which is mapped
                    // to an empty ParentPath and ParentName.
                    string parentPath = Path.GetDirectoryName(path);
                    if (parentPath == null)
                    {
                        parentPath = "";
                    }
                    command.AddParameter("ParentPath", parentPath);
                    command.AddParameter("ParentName",
                        parentPath == "" ? "" : new DirectoryInfo(parentPath).Name);
                }
                catch (Exception e)
                {
                    // Properties added before the exception stay in the reply. IsInvalidPath is
                    // true for ArgumentException, which covers malformed paths such as ones with
                    // illegal characters; other failures, such as an access denial, set it to
                    // false.
                    command.AddParameter("Error", e.Message);
                    command.AddParameter("IsInvalidPath", (e is ArgumentException));
                    command.AddParameter("ClientPath", path);
                }
            }
            command.AddParameter("Done", true);
            CommandManager.Run(command);
        }

        /// <summary>
        /// Get information on the URI.
        /// @param uri the client URI
        /// </summary>
        private void GetUriInfo(string uri)
        {
            FileTransferCommand command = new FileTransferCommand();
            command.AddParameter("Operation", FileManager.OperationType.GET_URI_INFO.ToString());
            try
            {
                string path = "";
                Uri u = new Uri(uri);
                if (u.IsFile)
                {
                    path = u.LocalPath;
                }
                command.AddParameter("Path", path);
            }
            catch (Exception e)
            {
                command.AddParameter("Error", e.Message);
                command.AddParameter("ClientUri", uri);
            }
            command.AddParameter("Done", true);
            CommandManager.Run(command);
        }

        /// <summary>
        /// Tells whether a model file begins with a fixed byte signature. Only files whose
        /// extension is .mph, in any letter case, are opened. At most the first 50 bytes are read
        /// and compared with the constant array by CsArrayUtil.DeepEquals, and any read failure
        /// counts as false.
        /// </summary>
        private bool IsPre40ModelFile(FileInfo file)
        {
            if (!file.Extension.ToLowerInvariant().Equals(".mph"))
            {
                return false;
            }
            try
            {
                // The reader is closed right after the read, so the file is not held open while
                // the comparison runs.
                BinaryReader reader = new BinaryReader(file.OpenRead());
                byte[] fileStart = reader.ReadBytes(50);
                reader.Close();
                return CsArrayUtil.DeepEquals(fileStart, new byte[]
                {
                    172, 237, 0, 5, 115, 114, 0, 33, 99, 111, 109, 46, 102, 101, 109, 108, 97, 98, 46, 115, 101, 114, 118
                    ,
                    101, 114, 46, 77, 111, 100, 101, 108, 70, 105, 108, 101, 72, 101, 97, 100, 101, 114, 175, 2, 68, 143,
                    239,
                    27, 211, 37, 3
                });
            }
            catch (Exception ignore)
            {
            }
            return false;
        }

        /// <summary>
        /// Test whether the server contains any models or folders of type libraryName.
        /// </summary>
        /// <param name="clientPath">the path on the client</param>
        /// <param name="libraryName">the library to be searched for</param>
        private void HasLibraryChildren(string clientPath, string libraryName)
        {
            // Answers HasChildren false, without an error, for an empty path or one that is not an
            // existing directory. Only a failure inside LibraryManager adds an Error, and
            // HasChildren then stays false.
            FileTransferCommand command = new FileTransferCommand();
            command.AddParameter("Operation", FileManager.OperationType.HAS_MODEL_LIBRARY_CHILDREN.ToString());
            bool hasChildren = false;
            if ("" != clientPath && Directory.Exists(clientPath))
            {
                try
                {
                    hasChildren = LibraryManager.HasLibraryChildren(clientPath, libraryName);
                }
                catch (Exception e)
                {
                    command.AddParameter("Error", e.Message);
                    command.AddParameter("ClientPath", clientPath);
                }
            }
            command.AddParameter("HasChildren", hasChildren);
            command.AddParameter("Done", true);
            CommandManager.Run(command);
        }

        /// <summary>
        /// Test whether the client contains any models or folders that contains a file with an extension from the supplied list.
        /// </summary>
        /// <param name="clientPath">the path on the client</param>
        /// <param name="extensions">the file extensions to search for</param>
        private void HasChildOfType(string clientPath, List<string> extensions)
        {
            // Follows the same reply rules as HasLibraryChildren, but tests for a file with a
            // listed extension anywhere below clientPath through GetHasChildOfType.
            FileTransferCommand command = new FileTransferCommand();
            command.AddParameter("Operation", FileManager.OperationType.HAS_CHILD_OF_TYPE.ToString());
            bool hasChildOfType = false;

            if ("" != clientPath && Directory.Exists(clientPath))
            {
                try
                {
                    hasChildOfType = GetHasChildOfType(clientPath, extensions);
                }
                catch (Exception e)
                {
                    command.AddParameter("Error", e.Message);
                    command.AddParameter("ClientPath", clientPath);
                }
            }

            command.AddParameter("HasChildOfType", hasChildOfType);
            command.AddParameter("Done", true);
            CommandManager.Run(command);
        }

        /// <summary>
        /// Searches depth-first: the files directly in clientPath are checked before any
        /// subdirectory, and the first match ends the whole search. Extensions are compared without
        /// dots and case-sensitively. With extensions [mph], model.mph matches because .mph trims
        /// to mph, while MODEL.MPH does not. An exception from GetFiles or GetDirectories, for
        /// example on an unreadable folder, propagates to the caller.
        /// </summary>
        private bool GetHasChildOfType(string clientPath, List<string> extensions)
        {
            DirectoryInfo @dir = new DirectoryInfo(clientPath);
            foreach (FileInfo file in @dir.GetFiles())
            {
                // Trim removes every leading and trailing dot, so list entries must be given
                // without the dot. A file with no extension yields an empty string and matches
                // only an empty entry.
                string ext = file.Extension.Trim(new Char[] {'.'});
                foreach (string t in extensions)
                {
                    if (ext.Equals(t))
                    {
                        return true;
                    }
                }
            }

            foreach (DirectoryInfo subdir in @dir.GetDirectories())
            {
                if (GetHasChildOfType(subdir.FullName, extensions))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Query the client for the Model Library directories and files included
        /// in the requested library (e.g. 'static').
        /// 
        /// @param clientPath  the path to the model library root on the client
        /// @param libraryName the name of the library to list, e.g. matlab
        /// @param dirtyFiles  the changed files whose information is recalculated
        /// </summary>
        private void GetLibraryInfo(string clientPath, string libraryName, string[] dirtyFiles)
        {
            // Collects catalog rows for clientPath into catalogInfo. The steps run in order:
            // invalidate dirty file entries, add the qualifying subfolders, then add the files
            // directly in the folder. The reply carries whatever was gathered.
            FileTransferCommand command = new FileTransferCommand();
            command.AddParameter("Operation", FileManager.OperationType.GET_MODEL_LIBRARY_INFO.ToString());
            List<string[]> catalogInfo = new List<string[]>();
            if ("" != clientPath)
            {
                try
                {
                    var catalog = new DirectoryInfo(clientPath);
                    if (catalog.Exists)
                    {
                        // Recalculate information for dirty (i.e. changed) mph files.
                        if (dirtyFiles != null && dirtyFiles.Length > 0)
                        {
                            // Clearing stale entries must come before the listings below, so that
                            // changed files are recomputed instead of being read from cached
                            // information.
                            LibraryManager.ClearLibraryFileInfo(catalog, dirtyFiles);
                        }

                        // Subfolders are listed with a refresh, whereas files below are listed
                        // without one and refreshed one at a time.
                        DirectoryInfo[] dirs = LibraryManager.ListDirectoriesAndRefresh(catalog);

                        foreach (DirectoryInfo dir in dirs)
                        {
                            if (LibraryManager.HasLibraryChildren(dir.FullName, libraryName))
                            {
                                // When no LiveLink XML file exists, every folder with library
                                // children is accepted; otherwise LiveLinkAccept decides for each
                                // folder.
                                if (!LibraryManager.LiveLinkXMLFileExists() ||
                                    LibraryManager.LiveLinkAccept(dir.FullName))
                                {
                                    // Sub folder
                                    LibraryManager.AddSubcatalogInfo(dir, catalogInfo);
                                }
                            }
                        }

                        // Stays true only if every file's information came from cached data; a
                        // single miss triggers a forced refresh of the directory afterwards.
                        bool hasCachedData = true;
                        {
                            FileInfo[] files = LibraryManager.ListFilesNoRefresh(catalog);
                            foreach (FileInfo file in files)
                            {
                                file.Refresh(); // We cannot trust the timestamp on the DirInfo object.
                                // The non-short-circuit & is needed here. With &&, the first false
                                // result would skip AddLibraryFileInfo for every later file and
                                // leave those files out of catalogInfo.
                                hasCachedData = hasCachedData & LibraryManager.AddLibraryFileInfo(file, catalogInfo, libraryName);
                            }

                            if (!hasCachedData)
                            {
                                LibraryManager.ForceRefreshDirectory(catalog);
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    command.AddParameter("Error", e.Message);
                    command.AddParameter("ClientPath", clientPath);
                }
            }

            // catalogInfo is sent even when an exception interrupted collection, and it then holds
            // the rows added before that exception.
            command.AddParameter("CatalogContentsInfo", catalogInfo.ToArray());
            command.AddParameter("Done", true);
            CommandManager.Run(command);
        }

        /// <summary>
        /// Query the client for the Model Index values of a model.
        /// 
        /// @param clientPath the path to the model
        /// </summary>
        private void GetModelIndex(string clientPath)
        {
            // Replies with the model's keywords, or with an empty array when the file is missing
            // or reading fails. No error is reported in either case.
            FileTransferCommand command = new FileTransferCommand();
            command.AddParameter("Operation", FileManager.OperationType.GET_MODEL_INDEX.ToString());
            var keywords = new String[0];
            try
            {
                if (File.Exists(clientPath))
                {
                    keywords = LibraryManager.GetKeywords(clientPath);
                }
            }
            catch (Exception e)
            {
                //send an empty array
            }


            command.AddParameter("ModelIndex", keywords);
            command.AddParameter("Done", true);
            CommandManager.Run(command);
        }

        /// <summary>
        /// Clear Model Class filters on client.
        ///
        /// </summary>
        private void ClearModelFilters()
        {
            // Clears filters held by LibraryManager. A failure is reported in Error, and Done is
            // still sent.
            FileTransferCommand command = new FileTransferCommand();
            command.AddParameter("Operation", FileManager.OperationType.CLEAR_MODEL_FILTERS.ToString());

            try
            {
                LibraryManager.ClearModelFilters();
            }
            catch (Exception e)
            {
                command.AddParameter("Error", e.Message);
            }


            command.AddParameter("Done", true);
            CommandManager.Run(command);
        }

        /// <summary>
        /// Query for the client user home directory
        ///
        /// </summary>
        private void GetClientUserHomeDirectory()
        {
            // Replies with the user home directory from SystemUtil. This handler has no error
            // branch, so an exception from the lookup leaves dispatch without a reply.
            FileTransferCommand command = new FileTransferCommand();
            command.AddParameter("Operation", FileManager.OperationType.GET_CLIENT_USER_HOME.ToString());
            command.AddParameter("ClientUserHomeDirectory", SystemUtil.GetUserHome());
            command.AddParameter("Done", true);
            CommandManager.Run(command);
        }

        /// <summary> 
        /// List the content of a directory, filtered by file name and extension
        /// @param clientPath the path to the parent directory
        /// @param listDirs whether to include directories or not
        /// @param listFiles whether to include files or not
        /// @param fileNames filter on file names
        /// @param extensions filter on file extensions
        /// </summary>
        public void ListChildren(string clientPath, Boolean listDirs, Boolean listFiles, List<string> filenames,
            List<string> extensions)
        {
            // Lists the full paths of the children of clientPath, directories first and then
            // filtered files. A missing directory gives Exists false and an empty list. An
            // exception, for example from null filter lists or denied access, adds Error and keeps
            // any children collected before it.
            FileTransferCommand command = new FileTransferCommand();
            command.AddParameter("Operation", FileManager.OperationType.LIST_CHILDREN.ToString());
            List<string> childList = new List<string>();
            bool exists = false;
            try
            {
                DirectoryInfo dir = new DirectoryInfo(clientPath);
                exists = dir.Exists;
                if (exists)
                {
                    AddChildren(dir, childList, listDirs, listFiles, filenames, extensions);
                }
            }
            catch (Exception e)
            {
                command.AddParameter("Error", e.Message);
                command.AddParameter("ClientPath", clientPath);
            }
            command.AddParameter("Exists", exists);
            command.AddParameter("Children", childList.ToArray());
            command.AddParameter("Done", true);
            CommandManager.Run(command);
        }

        /// <summary>
        /// Subdirectories are added without filtering. A file is kept when both filter lists are
        /// empty, when its full path ends with any name in fileNames, or when its extension equals
        /// a dot followed by any entry in extensions. All of these tests are case-sensitive.
        /// </summary>
        public void AddChildren(DirectoryInfo dir, List<string> childList, bool listDirs,
            bool listFiles, List<string> fileNames, List<string> extensions)
        {
            if (listDirs)
            {
                DirectoryInfo[] subdirs = dir.GetDirectories();
                foreach (DirectoryInfo subdir in subdirs)
                {
                    string path = subdir.FullName;
                    childList.Add(path);
                }
            }
            if (listFiles)
            {
                FileInfo[] files = dir.GetFiles();
                foreach (FileInfo file in files)
                {
                    string path = file.FullName;
                    // Example with fileNames [a.txt] and extensions [mph]: C:\x\data.txt is kept
                    // because the path text ends with a.txt, C:\x\m.mph is kept by its extension,
                    // and C:\x\m.MPH is dropped.
                    bool include = (fileNames.Count == 0 && extensions.Count == 0);
                    if (!include && fileNames.Count > 0)
                    {
                        foreach (string fileName in fileNames)
                        {
                            if (path != null && path.EndsWith(fileName))
                            {
                                include = true;
                                break;
                            }
                        }
                    }
                    if (!include && extensions.Count > 0)
                    {
                        string ext = file.Extension;
                        foreach (string extension in extensions)
                        {
                            if (ext != null && ext.Equals("." + extension))
                            {
                                include = true;
                                break;
                            }
                        }
                    }
                    if (include)
                    {
                        childList.Add(path);
                    }
                }
            }
        }

        /// <summary>
        /// List the contents of a directory tree to include only folders containing a file of the specified types
        ///
        /// </summary>
        /// @param clientPath the path on the client
        /// @param levels level of recursion
        /// @param absolute true for absolute paths
        /// @param libraryName the name of the library to list, e.g. matlab
        /// @param extensions
        private void ListSubdirectories(string clientPath, int levels, bool absolute,
            String libraryName, List<string> extensions)
        {
            // Lists descendant folders of clientPath up to a depth, either as absolute paths or
            // with the clientPath text removed. A non-empty extensions list selects folders whose
            // subtree holds a matching file; an empty list selects by library membership instead.
            // An empty clientPath replies Exists false without touching the file system.
            FileTransferCommand command = new FileTransferCommand();
            command.AddParameter("Operation", FileManager.OperationType.LIST_SUBDIRECTORIES.ToString());
            List<string> subdirList = new List<string>();
            bool exists = false;
            if ("" != clientPath)
            {
                try
                {
                    DirectoryInfo dir = new DirectoryInfo(clientPath);
                    exists = dir.Exists;
                    if (exists)
                    {
                        if (extensions.Count > 0)
                        {
                            // Passing null as the prefix keeps absolute paths, while passing
                            // clientPath makes the helpers strip it. Example: clientPath C:\lib
                            // and folder C:\lib\a\b give \a\b, which keeps the leading separator.
                            AddSubdirectories(absolute ? null : clientPath, dir, subdirList, levels, extensions);
                        }
                        else
                        {
                            AddSubdirectories(absolute ? null : clientPath, dir, subdirList, levels, libraryName);
                        }
                    }
                }
                catch (Exception e)
                {
                    command.AddParameter("Error", e.Message);
                    command.AddParameter("ClientPath", clientPath);
                }
            }
            command.AddParameter("Exists", exists);
            command.AddParameter("Subdirectories", subdirList.ToArray());
            command.AddParameter("Done", true);
            CommandManager.Run(command);
        }

        /// <summary>
        /// levels counts the extra depths: 0 lists only the immediate subfolders, 1 also lists
        /// their children, and so on. A negative value never reaches zero, so the whole tree is
        /// walked. A folder is listed when its own subtree contains a matching file, so each
        /// subtree is searched again at every level.
        /// </summary>
        private void AddSubdirectories(string path, DirectoryInfo dir, List<string> subdirList, int levels,
            List<string> extensions)
        {
            DirectoryInfo[] subdirs = dir.GetDirectories();
            foreach (DirectoryInfo subdir in subdirs)
            {
                string subDirPath = subdir.FullName;
                if (GetHasChildOfType(subDirPath, extensions))
                {
                    // Replace removes every occurrence of the prefix text in the path, not only
                    // the leading one.
                    subdirList.Add(path == null ? subDirPath : subDirPath.Replace(path, ""));
                }
                if (levels != 0)
                {
                    AddSubdirectories(path, subdir, subdirList, levels - 1, extensions);
                }
            }
        }

        /// <summary>
        /// List the contents of a directory tree to include only directories in the specified library.
        ///
        /// </summary>
        /// <param name="path">path of the root folder for the relative path</param>
        /// <param name="dir">the directory to search in</param>
        /// <param name="subdirList">list of subdirectory names returned</param>
        /// <param name="levels">level of recursion</param>
        /// <param name="libraryName">the name of the library to list, e.g. matlab</param>
        private void AddSubdirectories(string path, DirectoryInfo dir, List<string> subdirList, int levels,
            string libraryName)
        {
            // Folders are listed through LibraryManager, which refreshes what it lists. A null
            // libraryName lists every folder, and the depth follows the same levels rule as the
            // extension overload.
            DirectoryInfo[] subdirs = LibraryManager.ListDirectoriesAndRefresh(dir);
            foreach (DirectoryInfo subdir in subdirs)
            {
                string subDirPath = subdir.FullName;
                if (libraryName == null || LibraryManager.HasLibraryChildren(subDirPath, libraryName))
                {
                    subdirList.Add(path == null ? subDirPath : subDirPath.Replace(path, ""));
                }
                if (levels != 0)
                {
                    AddSubdirectories(path, subdir, subdirList, levels - 1, libraryName);
                }
            }
        }

        /// <summary>
        /// Extracts one archive entry to disk and replies with its path, reusing an earlier
        /// extraction unless forceReplace is set. success starts at -1, and only 0 means the file
        /// is available; otherwise ExtractedResourcePath is empty. ArchiveExists is false both when
        /// the archive is missing and when extraction threw.
        /// </summary>
        private void ExtractArchiveEntry(string clientPath, string entryPath, string clientOutDir, bool forceReplace)
        {
            FileTransferCommand command = new FileTransferCommand();
            command.AddParameter("Operation", FileManager.OperationType.EXTRACT_ARCHIVE_ENTRY.ToString());
            // A relative archive path is made absolute first, so the same archive reached through
            // a relative or an absolute path yields the same default output folder.
            if (!Path.IsPathRooted(clientPath))
            {
                clientPath = Path.GetFullPath(clientPath);
            }
            FileInfo outArchive = new FileInfo(clientPath);
            bool archiveExists = outArchive.Exists;
            int success = -1;
            string extractedResource = "";
            if (archiveExists)
            {
                // Without clientOutDir, the output goes under the temp directory, in a folder
                // named after the hash code of the archive path, that is temp\hash. The entry's
                // directory part is appended, so entry docs/readme.txt is expected at
                // outdir\docs\readme.txt.
                string outdir = clientOutDir != null && clientOutDir.Length > 0
                    ? clientOutDir
                    : ((SystemUtil.GetTempDir() + '\\') + clientPath.GetHashCode());
                var fileName = Path.GetFileName(entryPath);
                if (!entryPath.Equals(fileName))
                {
                    outdir += '\\' + Path.GetDirectoryName(entryPath);
                }
                extractedResource = outdir + '\\' + fileName;
                var extractedFileInfo = new FileInfo(extractedResource);
                // An existing extracted file counts as success without opening the archive at all.
                if (!forceReplace && extractedFileInfo.Exists)
                {
                    success = 0;
                }
                else
                {
                    try
                    {
                        if (!Directory.Exists(outdir))
                        {
                            Directory.CreateDirectory(outdir);
                        }
                        // extract the resource into the output directory, entry directory is not appended extracted
                        success = ResourceUnpacker.CopyFromArchive(clientPath, extractedFileInfo.Directory.FullName,
                            entryPath, 1, forceReplace);
                        // The unpacker's result is trusted only if the expected file now exists;
                        // otherwise success is forced back to -1.
                        if (!new FileInfo(extractedResource).Exists)
                        {
                            success = -1;
                        }
                        // When the normalized full name of the extracted file differs from the
                        // composed path text, the file is moved to the composed name so the
                        // reported path exists.
                        if (success == 0 && !extractedFileInfo.FullName.Equals(extractedResource))
                        {
                            // Move to expected name
                            extractedFileInfo.MoveTo(extractedResource);
                        }
                    }
                    catch (Exception e)
                    {
                        // Any extraction failure is reported as a missing archive; no Error
                        // parameter is sent.
                        archiveExists = false;
                    }
                }
            }
            command.AddParameter("ArchiveExists", archiveExists);
            command.AddParameter("ExtractedResourcePath", success == 0 ? extractedResource : "");
            command.AddParameter("Done", true);
            CommandManager.Run(command);
        }

        /// <summary>
        /// Retrieve an entry from the archive
        /// file.
        /// </summary>
        /// <param name="clientPath">the path of the archive</param>
        /// <param name="entryPath">the path of the entry to retrieve within the archive file</param>
        /// <param name="serverPath">the path under which to save on the server</param>
        private void GetArchiveEntry(string clientPath, string entryPath, string serverPath)
        {
            // A missing archive is answered at once with Success and ArchiveExists both false, and
            // nothing is extracted.
            if (!File.Exists(clientPath))
            {
                FileTransferCommand command = new FileTransferCommand();
                command.AddParameter("Operation", FileManager.OperationType.GET_ARCHIVE_ENTRY.ToString());
                command.AddParameter("ClientPath", clientPath);
                command.AddParameter("EntryPath", entryPath);
                command.AddParameter("Success", false);
                command.AddParameter("ArchiveExists", false);
                command.AddParameter("Done", true);
                CommandManager.Run(command);
                return;
            }
            bool success = false;
            try
            {
                // Create something similar to what MATLAB® label definitions are
                FileInfo entry = new FileInfo(entryPath);
                string fileName = entry.Name;
                // The entry is extracted next to a temp file that carries the entry's own name, so
                // the result keeps that name and extension rather than a generated one. Only the
                // name part of entryPath is used; for example, docs/readme.txt gives readme.txt.
                FileInfo tempFile = SystemUtil.CreateNamedTempFile(fileName);
                // Save in tmpDir to get .m tmplabel and not m##########.tmp
                int err = ResourceUnpacker.CopyFromArchive(clientPath, tempFile.Directory.FullName,
                    entryPath, 1, false);
                // The extracted file is recorded in TemporaryFiles, so that RemoveTemporaryFiles
                // deletes it later. It is then streamed like GetExistingFile: blocks of 1,000,000
                // bytes marked Success true, followed by an empty Done block.
                if (err == 0 && tempFile.Exists)
                {
                    // Temporary files may need to be residing in a certain directory if MATLAB® is to use them
                    TemporaryFiles.Add(tempFile.FullName);
                    using (BinaryReader reader = new BinaryReader(tempFile.OpenRead()))
                    {
                        while (true)
                        {
                            byte[] data = reader.ReadBytes(1000000);
                            bool endOfFile = data.Length == 0;
                            if (endOfFile)
                            {
                                success = true;
                                break;
                            }
                            FileTransferCommand command = new FileTransferCommand();
                            command.AddParameter("Operation", FileManager.OperationType.GET_ARCHIVE_ENTRY.ToString());
                            command.AddParameter("Success", true);
                            command.AddParameter("ServerPath", serverPath);
                            command.AddAttachment("Data");
                            command.Data = data;
                            CommandManager.RunAndWait(command);
                        }
                    }
                    // Send the final command to indicate EOF and End of filetransfer.
                    {
                        FileTransferCommand finalCommand = new FileTransferCommand();
                        finalCommand.AddParameter("Operation", FileManager.OperationType.GET_ARCHIVE_ENTRY.ToString());
                        finalCommand.AddParameter("Success", true);
                        finalCommand.AddParameter("ServerPath", serverPath);
                        finalCommand.AddAttachment("Data");
                        finalCommand.Data = new byte[0];
                        finalCommand.AddParameter("Done", true);
                        CommandManager.RunAndWait(finalCommand);
                    }
                }
                // success is still false when extraction returned non-zero or the file is missing.
                // This gives a failure reply with ArchiveExists true, which tells it apart from a
                // missing archive.
                if (!success)
                {
                    FileTransferCommand command = new FileTransferCommand();
                    command.AddParameter("Operation", FileManager.OperationType.GET_ARCHIVE_ENTRY.ToString());
                    command.AddParameter("ClientPath", clientPath);
                    command.AddParameter("EntryPath", entryPath);
                    command.AddParameter("Success", false);
                    command.AddParameter("ArchiveExists", true);
                    command.AddParameter("Done", true);
                    CommandManager.Run(command);
                }
            }
            catch (Exception e)
            {
                // A failure after streaming has started still sends this Error reply, after the
                // blocks that were already delivered.
                FileTransferCommand command = new FileTransferCommand();
                command.AddParameter("Operation", FileManager.OperationType.GET_ARCHIVE_ENTRY.ToString());
                command.AddParameter("Error", e.Message);
                command.AddParameter("Success", false);
                command.AddParameter("ClientPath", clientPath);
                command.AddParameter("EntryPath", entryPath);
                command.AddParameter("Done", true);
                CommandManager.Run(command);
            }
        }

        /// <summary>
        /// Write an Excel file on disk.
        /// @param clientPath the path of the Excel file to write on the client
        /// @param serverPath the path of the Excel file to get on the server
        /// @param sheet      the name of Excel sheet
        /// @param range      the cell range is <tt>a##:a0b##</tt> (like <tt>A1:B5</tt>), the sheet is <tt>A##</tt> or <tt>a##</tt> (like <tt>A1</tt> or <tt>a0</tt>)
        /// @param overwrite  overwrite existing file?
        /// </summary>
        private void WriteExcelFile(string clientPath, string serverPath, string sheet, string range, bool overwrite)
        {
            // Pulls the data to write from the other side into a local temp .txt file, using the
            // same block protocol as SaveFile. It then has excelUtil write that data into the
            // workbook at clientPath, deletes the temp file and sends a closing command. The
            // excelUtil check comes after the transfer, so without Excel support the data is still
            // fetched before the error reply.
            try
            {
                string serverFilePath = SystemUtil.GetTempFilePath(".txt");
                FileInfo serverFile = new FileInfo(serverFilePath);
                // Deleting the temp path first makes OpenWrite start from an empty file instead of
                // overwriting older content in place.
                serverFile.Delete();

                // Copy the file from server to client
                using (BinaryWriter outFile = new BinaryWriter(serverFile.OpenWrite()))
                {
                    while (true)
                    {
                        FileTransferCommand command = new FileTransferCommand();
                        command.AddParameter("Operation",
                            FileManager.OperationType.WRITE_EXCEL_FILE.ToString());
                        command.AddParameter("ServerPath", serverPath);
                        command.AddParameter("BlockSize", 1000000);
                        CommandAnswer reply = CommandManager.RunAndWait(command);
                        NFileDataBlock fileBlock = reply.FileTransfer as NFileDataBlock;
                        // Check if we are end of filetransfer or got all file data
                        if (fileBlock == null || fileBlock.Data == null || fileBlock.Data.Length == 0)
                        {
                            break;
                        }
                        outFile.Write(fileBlock.Data);
                    }
                }

                if (excelUtil == null)
                {
                    throw new Exception("Unsupported excel operation");
                }
                // Hands the local temp file, the target workbook path, sheet, range and overwrite
                // flag to excelUtil.
                excelUtil.WriteExcelSheet(serverFilePath, clientPath, sheet, range, overwrite);
                // Delete the local file
                File.Delete(serverFilePath);
                // Send the final command to indicate EOF and End of filetransfer.

                {
                    FileTransferCommand finalCommand = new FileTransferCommand();
                    finalCommand.AddParameter("Operation", FileManager.OperationType.WRITE_EXCEL_FILE.ToString());
                    finalCommand.AddParameter("ServerPath", serverPath);
                    finalCommand.AddParameter("BlockSize", 0);
                    // ClientPath here carries the path of the local temp file, not the workbook,
                    // and that file has already been deleted.
                    finalCommand.AddParameter("ClientPath", serverFile.FullName);
                    finalCommand.AddParameter("Done", true);
                    CommandManager.RunAndWait(finalCommand);
                }
            }
            catch (Exception e)
            {
                FileTransferCommand command = new FileTransferCommand();
                command.AddParameter("Operation", FileManager.OperationType.WRITE_EXCEL_FILE.ToString());
                command.AddParameter("Error", e.Message);
                command.AddParameter("ClientPath", clientPath);
                command.AddParameter("Done", true);
                CommandManager.Run(command);
            }
        }

        /// <summary>
        /// Read the given range from the given sheet of an Excel file into an end-trimmed Cell string array.
        /// </summary>
        /// <param name="clientPath">the path of the Excel file on the client</param>
        /// <param name="serverPath">the path of the resulting file on the server</param>
        /// <param name="sheet">the name of the Excel sheet</param>
        /// <param name="range">the cell range is <tt>a##:a0b##</tt> (like <tt>A1:B5</tt>), the sheet is <tt>A##</tt> or <tt>a##</tt> (like <tt>A1</tt> or <tt>a0</tt>)</param>
        private void ReadExcelFile(string clientPath, string serverPath, string sheet, string range)
        {
            // Works the other way round from WriteExcelFile. excelUtil exports the sheet range
            // into a local temp .txt file, which is streamed out in blocks of 1,000,000 bytes and
            // then deleted, followed by an empty Done block. In an error reply, fileExists tells
            // whether the export produced a file.
            bool fileExists = false;
            try
            {
                string serverFilePath = SystemUtil.GetTempFilePath(".txt");
                if (excelUtil == null)
                {
                    throw new Exception("Unsupported excel operation");
                }

                // The export must finish before the file is opened, because the streaming below
                // reads whatever excelUtil wrote to serverFilePath.
                excelUtil.ReadExcelSheet(serverFilePath, clientPath, sheet, range);
                FileInfo serverFile = new FileInfo(serverFilePath);
                fileExists = serverFile.Exists;
                // Copy the file from server to client
                using (BinaryReader reader = new BinaryReader(serverFile.OpenRead()))
                {
                    while (true)
                    {
                        byte[] data = reader.ReadBytes(1000000);
                        bool endOfFile = data.Length == 0;
                        if (endOfFile)
                            break;
                        FileTransferCommand command = new FileTransferCommand();
                        command.AddParameter("Operation",
                            FileManager.OperationType.READ_EXCEL_FILE.ToString());
                        command.AddParameter("ServerPath", serverPath);
                        command.AddAttachment("Data");
                        command.Data = data;
                        CommandManager.RunAndWait(command);
                    }
                }
                // Delete the local file
                File.Delete(serverFilePath);

                // Send the final command to indicate EOF and End of filetransfer.
                {
                    FileTransferCommand finalCommand = new FileTransferCommand();
                    finalCommand.AddParameter("Operation", FileManager.OperationType.READ_EXCEL_FILE.ToString());
                    finalCommand.AddParameter("Done", true);
                    finalCommand.AddParameter("ServerPath", serverPath);
                    finalCommand.AddAttachment("Data");
                    finalCommand.Data = new byte[0];
                    CommandManager.RunAndWait(finalCommand);
                }
            }
            catch (Exception e)
            {
                FileTransferCommand command = new FileTransferCommand();
                command.AddParameter("Operation", FileManager.OperationType.READ_EXCEL_FILE.ToString());
                command.AddParameter("Error", e.Message);
                command.AddParameter("FileExists", fileExists);
                command.AddParameter("ClientPath", clientPath);
                command.AddParameter("Done", true);
                CommandManager.Run(command);
            }
        }

        /// <summary>
        /// Determines whether we can actually manipulate the Excel file
        ///
        /// </summary>
        private void HasExcel()
        {
            FileTransferCommand command = new FileTransferCommand();
            command.AddParameter("Operation", FileManager.OperationType.HAS_EXCEL.ToString());
            // A null excelUtil answers false without calling into it.
            command.AddParameter("HasExcel", excelUtil != null && excelUtil.HasExcel());
            command.AddParameter("Done", true);
            CommandManager.Run(command);
        }

        /// <summary>
        /// Create a temporary file with a unique name on the file system on the Client.
        /// </summary>
        /// <param name="ext">extension of the tempFile created</param>
        /// <param name="named">whether to create actual file or just give file name</param>
        private void CreateTemporaryFile(string ext, bool named)
        {
            // With named, the file is created on disk and its full path is returned; otherwise
            // only a fresh path is generated. Either way the path is recorded for
            // RemoveTemporaryFiles, and the HashSet ignores a repeated path.
            FileTransferCommand command = new FileTransferCommand();
            command.AddParameter("Operation", FileManager.OperationType.CREATE_TEMPORARY_FILE.ToString());
            try
            {
                string tempFile = named
                    ? SystemUtil.CreateNamedTempFile(ext).FullName
                    : SystemUtil.GetTempFilePath(ext);
                command.AddParameter("ClientPath", tempFile);
                TemporaryFiles.Add(tempFile);
            }
            catch (Exception e)
            {
                command.AddParameter("Error", e.Message);
            }
            command.AddParameter("Done", true);
            CommandManager.Run(command);
        }

        private void GetTemporaryDirectory(bool random)
        {
            FileTransferCommand command = new FileTransferCommand();
            command.AddParameter("Operation",
                FileManager.OperationType.GET_TEMPORARY_DIRECTORY.ToString());
            try
            {
                // random selects SystemUtil.GetRndTmpDirPath over SystemUtil.GetTempDir. Any
                // failure is reported in Error without a ClientPath.
                command.AddParameter("ClientPath",
                    random ? SystemUtil.GetRndTmpDirPath() : SystemUtil.GetTempDir());
            }
            catch (Exception e)
            {
                command.AddParameter("Error", e.Message);
            }
            command.AddParameter("Done", true);
            CommandManager.Run(command);
        }

        private void RemoveDirectory(string clientPath)
        {
            FileTransferCommand command = new FileTransferCommand();
            command.AddParameter("Operation",
                FileManager.OperationType.REMOVE_DIRECTORY.ToString());
            // Deleted is true when DeleteDirectoryRecursively returns normally, and false with an
            // Error when it throws.
            bool deleted = true;
            try
            {
                SystemUtil.DeleteDirectoryRecursively(clientPath);
                deleted = true;
            }
            catch (Exception e)
            {
                deleted = false;
                command.AddParameter("Error", e.Message);
            }
            command.AddParameter("Deleted", deleted);
            command.AddParameter("Done", true);
            CommandManager.Run(command);
        }

        private void RemoveFile(string clientPath)
        {
            FileTransferCommand command = new FileTransferCommand();
            command.AddParameter("Operation", FileManager.OperationType.REMOVE_FILE.ToString());
            // A missing file is reported as Deleted false with no Error; a refused delete is also
            // Deleted false but carries an Error.
            bool deleted = File.Exists(clientPath);
            if (deleted)
            {
                try
                {
                    File.Delete(clientPath);
                }
                catch (Exception e)
                {
                    deleted = false;
                    command.AddParameter("Error", e.Message);
                }
            }
            command.AddParameter("Deleted", deleted);
            command.AddParameter("Done", true);
            CommandManager.Run(command);
        }

        private void GetImageDimensions(String filename)
        {
            FileTransferCommand command = new FileTransferCommand();
            command.AddParameter("Operation", FileManager.OperationType.GET_IMAGE_DIMENSIONS.ToString());
            try
            {
                // Bitmap decodes the whole image to read its size, and the using block releases it
                // along with its file handle. An unreadable or unsupported file throws and is
                // reported as Error.
                using (System.Drawing.Bitmap img = new Bitmap(filename))
                {
                    command.AddParameter("Width", img.Width);
                    command.AddParameter("Height", img.Height);
                }
            }
            catch (Exception e)
            {
                command.AddParameter("Error", e.Message);
            }
            command.AddParameter("Done", true);
            CommandManager.Run(command);
        }

        private void CopyFile(String fromPath, String toPath)
        {
            FileTransferCommand command = new FileTransferCommand();
            command.AddParameter("Operation", FileManager.OperationType.COPY_FILE.ToString());
            try
            {
                // The third argument overwrites an existing target. A missing source or target
                // folder ends in an Error reply.
                File.Copy(fromPath, toPath, true);
            }
            catch (Exception e)
            {
                command.AddParameter("Error", e.Message);
            }
            command.AddParameter("Done", true);
            CommandManager.Run(command);
        }

        /// <summary>
        /// Opens the mph file as a new session using file association.
        /// The mph file needs to be associated with current RENNETOR version.
        ///
        /// </summary>
        /// <param name="clientPath">the model to open in a new Rennetor Multiphysics session</param>
        private void OpenNewMphSession(string clientPath)
        {
            try
            {
                // The executable path is built from the installation root, a bin folder and the
                // architecture folder, for example root\bin\arch\rennetor.exe.
                string executable = SystemUtil.GetCsRoot() + Path.DirectorySeparatorChar +
                                    "bin" + Path.DirectorySeparatorChar + 
                                    SystemUtil.GetArch() +
                                    Path.DirectorySeparatorChar + "rennetor.exe";

                var p = new Process();
                // Double quotes are removed from the path so it stays one quoted argument after
                // -open, and a null path becomes an empty argument.
                var start = new ProcessStartInfo(executable, "-open \"" + (clientPath ?? "").Replace("\"", "") + "\"");
                p.StartInfo = start;
                p.Start();

                // The reply is sent as soon as the process has started; the new session is not
                // waited for.
                FileTransferCommand command = new FileTransferCommand();
                command.AddParameter("Operation", FileManager.OperationType.OPEN_MPH_SESSION.ToString());
                command.AddParameter("Done", true);
                CommandManager.Run(command);
            }
            catch (Exception e)
            {
                FileTransferCommand command = new FileTransferCommand();
                command.AddParameter("Operation", FileManager.OperationType.OPEN_MPH_SESSION.ToString());
                command.AddParameter("Error", e.Message);
                command.AddParameter("Done", true);
                CommandManager.Run(command);
            }
        }

        /// <summary>
        /// Without an ImageFileHandler, or when it returns null, a CsException carrying the file
        /// path becomes the Error. A returned ErrorString is sent with a # prefix alongside the
        /// width, height and resolution, so one reply can hold both the dimensions and an error.
        /// </summary>
        private void CreateEquationImageFile(string filePath, string equation)
        {
            FileTransferCommand command = new FileTransferCommand();
            command.AddParameter("Operation", FileManager.OperationType.CREATE_EQUATION_IMAGE_FILE.ToString());
            ImageInfo imageInfo = null;
            try
            {
                if (ImageFileHandler != null)
                {
                    imageInfo = ImageFileHandler.CreateEquationImageFile(filePath, equation);
                }
                if (imageInfo == null)
                {
                    throw new CsException("Image_file_path_X#" + filePath);
                }
                command.AddParameter("Width", imageInfo.Width);
                command.AddParameter("Height", imageInfo.Height);
                command.AddParameter("Resolution", imageInfo.Dpi);
                if (imageInfo.ErrorString != null)
                {
                    command.AddParameter("Error", "#" + imageInfo.ErrorString);
                }
            }
            catch (Exception e)
            {
                command.AddParameter("Error", e.Message);
            }
            command.AddParameter("Done", true);
            CommandManager.Run(command);
        }

        /// <summary>
        /// Echoes the NFileLock operation name and adds the FileLockManager result under a key
        /// chosen per operation. ADD_READ_ONLY, REMOVE_READ_ONLY and any value not listed reply
        /// with only Operation and Done. There is no catch here, so an exception from
        /// FileLockManager leaves HandleFileTransfer without any reply.
        /// </summary>
        private void HandleFileLock(NFileLock.OperationType operationType, string filePath)
        {
            FileTransferCommand command = new FileTransferCommand();
            command.AddParameter("Operation", operationType.ToString());
            switch (operationType)
            {
                case NFileLock.OperationType.ACQUIRE_LOCK:
                    command.AddParameter("AcquireLock",
                        FileLockManager.AcquireLock(filePath));
                    break;
                case NFileLock.OperationType.ADD_READ_ONLY:
                    FileLockManager.AddReadOnlyFile(filePath);
                    break;
                case NFileLock.OperationType.GET_LOCKING_TIME:
                    command.AddParameter("LockingTime",
                        FileLockManager.GetLockingTime(filePath));
                    break;
                case NFileLock.OperationType.GET_LOCKING_USER:
                    command.AddParameter("LockingUser",
                        FileLockManager.GetLockingUser(filePath));
                    break;
                case NFileLock.OperationType.GET_LOCK_TYPE:
                    // LockType is sent as the name text of the returned value.
                    command.AddParameter("LockType",
                        FileLockManager.GetLockType(filePath).ToString());
                    break;
                case NFileLock.OperationType.IS_READ_ONLY:
                    command.AddParameter("IsReadOnly",
                        FileLockManager.IsReadOnly(filePath));
                    break;
                case NFileLock.OperationType.RELEASE_LOCK:
                    command.AddParameter("ReleaseLock",
                        FileLockManager.ReleaseLock(filePath));
                    break;
                case NFileLock.OperationType.REMOVE_READ_ONLY:
                    FileLockManager.RemoveReadOnlyFile(filePath);
                    break;
            }
            command.AddParameter("Done", true);
            CommandManager.Run(command);
        }

        /// <summary>
        /// Open a file on the client using the platform specific file associations.
        /// @param path the path to the file
        /// </summary>
        private void OpenDocument(string path)
        {
            // Done is added before the attempt, so success and failure replies both carry it.
            // Process.Start with a bare path asks the platform to open it with its associated
            // program, and the reply follows as soon as that call returns.
            FileTransferCommand command = new FileTransferCommand();
            command.AddParameter("Operation", OperationType.OPEN_DOCUMENT.ToString());
            command.AddParameter("Done", true);
            try
            {
                Process.Start(path);
            }
            catch (Exception e)
            {
                command.AddParameter("Error", e.Message);
                command.AddParameter("ClientPath", path);
            }
            CommandManager.Run(command);
        }

        /// <summary>
        /// Play the sound file which is specified in path.
        /// </summary>
        /// <param name="path">the path to the sound file</param>
        private void PlaySound(string path)
        {
            // PlaySync blocks until playback ends. Because dispatch holds SyncLock, no other
            // request is handled in the meantime, and the reply is sent only afterwards. A file
            // that cannot be loaded or played is reported with an Error prefixed by #.
            FileTransferCommand command = new FileTransferCommand();
            command.AddParameter("Operation", FileManager.OperationType.PLAY_SOUND.ToString());
            command.AddParameter("Done", true);
            try
            {
                using (var player = new System.Media.SoundPlayer(path))
                {
                    player.PlaySync(); 
                }
            }
            catch (Exception e)
            {
                command.AddParameter("Error", "#" + e.Message);
                command.AddParameter("ClientPath", path);
            }
            CommandManager.Run(command);
        }
    }
}
