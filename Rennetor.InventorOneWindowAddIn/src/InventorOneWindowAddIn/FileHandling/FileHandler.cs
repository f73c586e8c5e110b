/*
 * Links an Inventor part or assembly to an .mph model file. It decides where both files are saved,
 * writes an info.xml record of the CAD file into the .mph, opens an .mph and picks the Inventor
 * file that goes with it, and imports exported geometry back into Inventor parts. Inventor save
 * and Save As events flow into ApplicationEnventsOnSaveDocument and
 * FileUIEventsOnFileSaveAsDialog, which call GetSaveModelSelection to choose paths and
 * SaveMphForModel to write the .mph. The before and after phases of one save share
 * m_saveModelSelection and m_saveAs, so the before call has to come first. Static state (the
 * modeling document, the application, CacheFolder and LogHandler) is shared with static helpers
 * such as OpenMphFile, and linked .mph paths are also kept as XML in a custom property set on the
 * Inventor document.
 */
namespace Rennetor.InventorOneWindowAddIn.FileHandling
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.Schema;

    using Rennetor.ComAddIn.AddIn;
    using Rennetor.ComAddIn.AddIn.DesktopHostHandling;
    using Rennetor.ComAddIn.AddIn.DesktopHostHandling.SessionStartHandling;
    using Rennetor.InventorOneWindowAddIn.Common;
    using Rennetor.InventorOneWindowAddIn.FileHandling;
    using Rennetor.InventorOneWindowAddIn.Forms;
    using Rennetor.InventorOneWindowAddIn.Graphics;
    using Rennetor.LiveLink.Inventor.BidirectionalOneWindowShared.Logging;
    using global::Inventor;

    using Application = global::Inventor.Application;
    using FileDialog = global::Inventor.FileDialog;
    using Path = System.IO.Path;
    using File = System.IO.File;
    
    internal partial class FileHandler
    {
        //// Knows how to interface with Inventor part file.
        // Needs to know a COM add-in interface to start RENNETOR, open models etc.
        // Responsible for handling any geometry changes requested and passing them back to Inventor.

        private static readonly string LinkedModelsPropertySetName = "owinvdata";
        /// <summary>
        /// Same text as LinkedModelsPropertySetName but a different use: the folder name inside the
        /// .mph that holds the save data, and the prefix of stored entry names such as
        /// owinvdata/info.xml.
        /// </summary>
        private static readonly string MphSaveDataName = "owinvdata";
        /// <summary>
        /// Name of the CAD record file: written to CacheFolder before each .mph save and looked up
        /// inside the .mph on open. It is also reused as the property name that holds the
        /// linked-models XML in the Inventor property set.
        /// </summary>
        private static readonly string InfoXmlFileName = "info.xml";
        private readonly CsResources m_csResources;
        /// <summary>
        /// Open/save filter text built in the constructor from a localized label followed by the
        /// *.mph pattern.
        /// </summary>
        private static string mphFileType;
        private Application m_inventorApplication;
        /// <summary>
        /// Path of the .mph currently tied to this handler; empty means no file yet, which makes
        /// GetSaveModelSelection ask for a path just as for Save As.
        /// </summary>
        private string m_mphFileName = "";
        /// <summary>
        /// Selection made in the before phase of an Inventor save and consumed in the after phase;
        /// set back to null once the .mph has been written.
        /// </summary>
        private SaveModelSelection m_saveModelSelection;
        private readonly RibbonHandler m_ribbonHandler;
        /// <summary>
        /// Must be assigned before any method here runs into an error, since every catch block
        /// calls it without a null check.
        /// </summary>
        internal static ILogHandler LogHandler { get; set; }
        /// <summary>
        /// Static copy of the application set by the constructor, so static methods like
        /// OpenMphFile can list and open documents; it stays null until a FileHandler exists.
        /// </summary>
        private static Application InventorApplication;
        /// <summary>
        /// Held statically together with its InternalName, so a lost COM reference can be looked up
        /// again by name in the ModelingDocument getter.
        /// </summary>
        private static Document m_modelingDocument = null;
        private static string m_modelingDocumentInternalName;
        /// <summary>
        /// When true, OpenMphFile takes the Inventor file found for the .mph without showing the
        /// selection dialog.
        /// </summary>
        internal static bool m_openMphSilent = false;
        /// <summary>
        /// When non-empty, CreateAndSavePartDoc skips the file dialog and saves the new part to
        /// this path.
        /// </summary>
        internal static string m_testPartFilename = "";
        /// <summary>
        /// Three states: null outside a save, and true when the before-save handler canceled.
        /// SaveAndContinue reads it after Save2 returns.
        /// </summary>
        private static bool? m_saveAndContinueAborted = null;
        public Document ModelingDocument
        {
            get
            {
                // Locks on this instance while probing and possibly replacing the shared document.
                lock (this)
                {
                    try
                    {
                        if (m_modelingDocument != null)
                        {
                            // Reading InternalName checks that the COM object still answers and
                            // keeps the cached name current, so the catch below has a name to look
                            // it up by.
                            m_modelingDocumentInternalName = m_modelingDocument.InternalName;
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHandler.LogException(ex, "Failed to retrieve InternalName on ModelingDocument. Reseting the modeling document.");
                        // Re-resolves the document among the open Inventor documents by the last
                        // internal name that was read successfully.
                        m_modelingDocument = Utils.GetInventorDocument(m_inventorApplication, m_modelingDocumentInternalName);
                    }
                }
                return m_modelingDocument;
            }
            set
            {
                // The value must not be null, since its InternalName is read first; the name is
                // cached so the getter can recover the document later.
                m_modelingDocumentInternalName = value.InternalName;
                m_modelingDocument = value;
            }
        }
        /// <summary>
        /// Set by the Save As dialog event from its SaveCopyAs flag and read by the save event,
        /// both to skip Save Copy As and to pass the copy flag on to SaveMphForModel.
        /// </summary>
        private bool m_isSaveAsCopyCalled;
        /// <summary>
        /// True when, in the before phase of a save, the copy-as name differs from the top-level
        /// name; kept in the field for the after phase.
        /// </summary>
        private bool m_saveAs;
        /// <summary>
        /// Optional callback; the Save As dialog handler calls it with true before Inventor writes
        /// the file and with false after the .mph is saved.
        /// </summary>
        internal Action<bool> ChangeGeometryVisibilityAction
        {
            get; set;
        }
        internal Func<GraphicsHandler.RenderMode> GetCurrentRenderModeAction
        {
            get; set;
        }

        /// <summary>
        /// Immutable result of GetSaveModelSelection. Only Ok results carry paths there; Cancel and
        /// Error keep the empty default strings, so Length checks on them never meet null.
        /// </summary>
        public class SaveModelSelection
        {
            public string InventorFileName { get; private set; }
            public string MphFileName { get; private set; }
            public SaveModelResult SaveModelResult { get; private set; }
            public SaveModelSelection(SaveModelResult saveModelResult, string inventorFileName = "", string mphFileName = "")
            {
                this.SaveModelResult = saveModelResult;
                this.InventorFileName = inventorFileName;
                this.MphFileName = mphFileName;
            }
        }

        public FileDialog FileDialog { get; set; }
        private readonly Inventor.FileUIEvents m_FileUIEvents;
        private readonly Inventor.ApplicationEvents m_ApplicationEvents;

        /// <summary>
        /// Stores the Inventor handles and the ribbon, sets the static application and CacheFolder,
        /// builds the .mph filter text and creates one Inventor file dialog for reuse.
        /// </summary>
        public FileHandler(Application inventorApplication, CsResources csResources, RibbonHandler ribbonHandler, FileUIEvents mFileUiEvents, ApplicationEvents mApplicationEvents)
        {
            m_csResources = csResources;
            m_ApplicationEvents = mApplicationEvents;
            m_FileUIEvents = mFileUiEvents;
            m_inventorApplication = inventorApplication;
            InventorApplication = inventorApplication;
            m_ribbonHandler = ribbonHandler;

            // CacheFolder is static, so every new FileHandler overwrites it. The path ends in a
            // backslash and holds info.xml during saves and a temporary folder during opens.
            CacheFolder = Path.Combine(m_csResources.ExtractFolder, @"Cache\");
            mphFileType = LocalizationHelper.LocalizeAndCapitalizeAll("RENNETOR_Multiphysics_model_file") + @" (*.mph)|*.mph";
            FileDialog invFileDialog;
            m_inventorApplication.CreateFileDialog(out invFileDialog);
            FileDialog = invFileDialog;
        }

        /// <summary>
        /// Set only by the constructor; static methods such as OpenMphFile read it, so a
        /// FileHandler has to be built before they run.
        /// </summary>
        public static string CacheFolder { get; private set; }

        /// <summary>
        /// Asks whether to save a dirty CAD document before going on, and returns false if the user
        /// cancels or the save was aborted. Save2 raises Inventor's save events, and
        /// ApplicationEnventsOnSaveDocument sets m_saveAndContinueAborted when its own save choice
        /// is canceled. The flag is reset on entry and in finally, so a later call never sees an
        /// old value.
        /// </summary>
        internal static bool SaveAndContinue(Document cadFile)
        {
            try
            {
                m_saveAndContinueAborted = null;
                var dialogResult = MphDoc.CheckAndPromptSaveChangesIfDirty(cadFile.Dirty);
                if (dialogResult == DialogResult.Cancel)
                {
                    return false;
                }
                // Choosing No skips saving but still clears the model's dirty flag and returns
                // true.
                if (dialogResult == DialogResult.Yes)
                {
                    cadFile.Save2(true);
                }
                if (m_saveAndContinueAborted.GetValueOrDefault() && m_saveAndContinueAborted.HasValue)
                {
                    return false;
                }
                CsCommands.SetDirty.Invoke(false);
            }
            finally
            {
                m_saveAndContinueAborted = null;
            }
            return true;
        }

        /// <summary>
        /// Chooses the .mph path and, when enabled, the Inventor path for a save. The .mph path
        /// comes from a save dialog on Save As or when no .mph is known yet, otherwise from
        /// m_mphFileName. The Inventor path is filled only when SaveInvFile is on and
        /// disableSaveInventorFileOption is false: an explicit inventorDocument wins, then a Save
        /// As dialog, then the current file name. A canceled dialog gives Cancel; any exception is
        /// logged and gives Error.
        /// </summary>
        public SaveModelSelection GetSaveModelSelection(bool saveAs = false, string inventorDocument = null, bool disableSaveInventorFileOption = false)
        {
            try
            {
                // ModelingDocument has to be set here; if it is null, the resulting exception is
                // caught below and Error is returned.
                SaveOptionsForm saveOptions = new SaveOptionsForm(!string.IsNullOrEmpty(ModelingDocument.FullDocumentName), LogHandler);
                if (disableSaveInventorFileOption)
                {
                    saveOptions.DisableSaveInventorFileOption();
                }
                // With ShowSaveOptionsDialog off, the form is never shown and the stored settings
                // read below decide what gets saved.
                if (Properties.Settings.Default.ShowSaveOptionsDialog)
                {
                    if (saveOptions.ShowDialog() == DialogResult.Cancel)
                    {
                        return new SaveModelSelection(SaveModelResult.Cancel);
                    }
                }

                FileInfo mphFileInfo;
                string mphFilePath;
                // Example: with m_mphFileName empty and saveAs false, the dialog still opens and
                // proposes Untitled.mph.
                if (saveAs || m_mphFileName.CompareTo("") == 0)
                {
                    // An empty returned path is treated as a cancel.
                    mphFilePath = SaveMphAsFileDialog("Untitled.mph");
                    if (mphFilePath.CompareTo("") == 0)
                    {
                        return new SaveModelSelection(SaveModelResult.Cancel);
                    }
                    mphFileInfo = new FileInfo(mphFilePath);
                }
                else
                {
                    // A plain save reuses the remembered .mph path without asking.
                    mphFileInfo = new FileInfo(m_mphFileName);
                }

                string inventorFilePath = "";
                if (!disableSaveInventorFileOption && Properties.Settings.Default.SaveInvFile)
                {
                    // A caller-supplied Inventor path, such as the file name from an Inventor save
                    // event, takes priority over any dialog.
                    if (inventorDocument != null)
                    {
                        inventorFilePath = inventorDocument;
                    }
                    else if (saveAs)
                    {
                        inventorFilePath = SaveAsFileDialog(ModelingDocument.FullFileName);
                        if (inventorFilePath.Length == 0)
                        {
                            return new SaveModelSelection(SaveModelResult.Cancel);
                        }
                    }
                    else
                    {
                        inventorFilePath = ModelingDocument.FullFileName;
                    }
                }
                if (mphFileInfo.FullName.CompareTo("") == 0)
                {
                    return new SaveModelSelection(SaveModelResult.Error);
                }

                return new SaveModelSelection(SaveModelResult.Ok, inventorFilePath, mphFileInfo.FullName);
            }
            catch (Exception ex)
            {
                LogHandler.LogException(ex);
                return new SaveModelSelection(SaveModelResult.Error);
            }
        }

        /// <summary>
        /// Writes the .mph for a selection. It clears a stale .lock file or asks to override it,
        /// writes info.xml naming the linked CAD file into CacheFolder, and collects that record
        /// plus, if EmbedInvFileInMph is set, the Inventor file and its referenced files as save
        /// data. It then saves the .mph under the selected name. Returns false on a non-Ok
        /// selection, a refused lock reset or any exception, and true otherwise.
        /// </summary>
        public bool SaveMphForModel(SaveModelSelection saveModelSelection, string inventorFile = null, bool saveCopyAs = false)
        {
            try
            {
                // The lock file sits next to the .mph with .lock appended. A cleanup command is
                // tried first, and the user is asked only if the lock is still there afterwards.
                if (saveModelSelection.MphFileName.Length > 0 && File.Exists(saveModelSelection.MphFileName + ".lock"))
                {
                    CsCommands.CleanUpFileLock.Invoke();
                }
                if (saveModelSelection.MphFileName.Length > 0 && File.Exists(saveModelSelection.MphFileName + ".lock"))
                {
                    string lockText = File.ReadAllText(saveModelSelection.MphFileName + ".lock");
                    var fileTime = File.GetLastAccessTime(saveModelSelection.MphFileName + ".lock");
                    // The lock file's text fills #0 and its last access time fills #1, in the
                    // yyyy:M:d HH:mm:ss form.
                    string message = LocalizationHelper.Localize("The_file_was_locked_by_user_user_at_time").Replace("#0", lockText).Replace("#1", fileTime.ToString("yyyy:M:d HH:mm:ss"));
                    string caption = LocalizationHelper.LocalizeAndCapitalize("Reset_lock_and_save");
                    MessageBoxButtons buttons = MessageBoxButtons.OKCancel;
                    DialogResult result;
                    result = MessageBox.Show(message, caption, buttons);
                    // OK deletes the lock so the save can go on; Cancel leaves it in place and
                    // returns false.
                    if (result == DialogResult.OK)
                    {
                        File.Delete(saveModelSelection.MphFileName + ".lock");
                    }
                    else
                    {
                        return false;
                    }
                }

                if (saveModelSelection.SaveModelResult != SaveModelResult.Ok)
                {
                    return false;
                }

                if (saveModelSelection.MphFileName.Length > 0)
                {
                    var modelingDocument = ModelingDocument;
                    string linkedFile;
                    string linkedFilePath;
                    if (inventorFile != null)
                    {
                        linkedFilePath = inventorFile;
                        linkedFile = inventorFile;
                    }
                    else
                    {
                        linkedFilePath = modelingDocument.FullFileName; // The information of the Inventor file to be saved in XML.
                        linkedFile = modelingDocument.FullDocumentName; // The information of the Inventor file to be saved in XML.
                    }
                    // Name holds FullDocumentName and FullPath holds FullFileName; for an explicit
                    // inventorFile both are that same path.
                    var xmlDoc = CreateMphSaveDataXml(linkedFile, linkedFilePath);
                    // Written to a fixed path in CacheFolder and deleted again in the finally
                    // block.
                    xmlDoc.Save(Path.Combine(CacheFolder, InfoXmlFileName));

                    List<FileInfo> saveData = new List<FileInfo>();
                    saveData.Add(new FileInfo(Path.Combine(CacheFolder, InfoXmlFileName)));
                    // Embedding copies the linked file plus every referenced file that currently
                    // exists on disk; referenced files missing from disk are left out without
                    // notice.
                    if (Properties.Settings.Default.EmbedInvFileInMph)
                    {
                        if ((ModelingDocument.DocumentType == DocumentTypeEnum.kAssemblyDocumentObject) || (ModelingDocument.DocumentType == DocumentTypeEnum.kPartDocumentObject))
                        {
                            saveData.Add(new FileInfo(linkedFilePath));
                            saveData.AddRange(from Inventor.File file in modelingDocument.File.AllReferencedFiles where System.IO.File.Exists(file.FullFileName) select new FileInfo(file.FullFileName));
                        }
                    }
                    // The save data goes under the owinvdata folder, the same entry that
                    // OpenMphFile later looks for as owinvdata/info.xml.
                    MphDoc.SetExternalSaveDataFolder(MphSaveDataName);
                    MphDoc.SetSaveData(saveData);
                    MphDoc.SaveAs(saveModelSelection.MphFileName);
                    // When dialogs must be handled in the default domain, a background thread
                    // closes any dialogs still open after the save.
                    if (WindowsHandling.DialogsNeedToBeHandledInDefaultDomain)
                    {
                        CloseAllDialogs();
                    }
                    // Remembers the saved path so the next plain save reuses it without a dialog.
                    m_mphFileName = saveModelSelection.MphFileName;
                }
                return true;
            }
            catch (Exception ex)
            {
                LogHandler.LogException(ex);
                return false;
            }
            finally
            {
                // Runs on every exit, including early returns and exceptions. With an Ok selection
                // it takes the lock on the file name and adds the path to recent files; it always
                // removes the cached info.xml.
                if (saveModelSelection.SaveModelResult == SaveModelResult.Ok)
                {
                    CsCommands.AcquireLock.Invoke(Path.GetFileName(saveModelSelection.MphFileName));
                    m_ribbonHandler.m_recentFilesHandler.AddToRecentFiles(saveModelSelection.MphFileName);
                }
                File.Delete(Path.Combine(CacheFolder, InfoXmlFileName));
            }
        }

        /// <summary>
        /// Waits one second on a new thread, then queues WindowsHandling.CloseAllDialogs on the
        /// progress container's UI thread with BeginInvoke. The caller is not blocked, and the
        /// closing runs on the thread that owns the windows; with no progress container nothing is
        /// closed.
        /// </summary>
        public void CloseAllDialogs()
        {
            ThreadStart closeDialogs = () =>
            {
                Trace.WriteLine("Closing all dialog after saving");
                Thread.Sleep(1000);
                if (EmbeddedControlsHandler.ProgressContainer != null)
                {
                    EmbeddedControlsHandler.ProgressContainer.BeginInvoke(new MethodInvoker(WindowsHandling.CloseAllDialogs));
                }
            };
            var closeThread = new Thread(closeDialogs);
            closeThread.Start();
        }

        /// <summary>
        /// Points the handler at a new .mph and clears the previous model's save data, so the next
        /// save starts from a fresh owinvdata folder.
        /// </summary>
        public void SetNewModel(string mphFileName)
        {
            m_mphFileName = mphFileName;
            MphDoc.SetExternalSaveDataFolder(MphSaveDataName);
            MphDoc.ResetSaveData();
        }

        /// <summary>
        /// Exports the finalized geometry, imports it as a temporary part and copies its bodies
        /// into the modeling document, naming them after the imported part's display name without
        /// extension. With no modeling document the transfer has no destination and returns false,
        /// and the imported part itself becomes the modeling document. Otherwise the temporary part
        /// is closed without saving.
        /// </summary>
        internal void ConvertMphGeometryToRennetorModelDoc()
        {
            var geometryInMphDocument = CreatePartDocumentFromMphGeometry(m_inventorApplication);
            if (geometryInMphDocument != null)
            {
                var geometryName = Path.GetFileNameWithoutExtension(geometryInMphDocument.DisplayName);
                TransferGeometryToPartDocument(m_inventorApplication, geometryInMphDocument, ModelingDocument as PartDocument, geometryName, true);
                if (ModelingDocument == null)
                {
                    ModelingDocument = geometryInMphDocument as Document;
                }
                else
                {
                    geometryInMphDocument.Close(SkipSave: true);
                }
            }
        }

        /// <summary>
        /// Creates a visible part and saves it at once so it has a file name. With
        /// m_testPartFilename set it saves there without a dialog; otherwise it asks for a location
        /// in an Inventor save dialog. Any failure, including a canceled dialog, returns null.
        /// </summary>
        internal static Document CreateAndSavePartDoc(Application inventorApplication, string proposedFileNameWithoutExt)
        {
            if (m_testPartFilename.Length > 0)
            {
                try
                {
                    var tempdoc = inventorApplication.Documents.Add(DocumentTypeEnum.kPartDocumentObject, "", true);
                    tempdoc.SaveAs(m_testPartFilename, false);
                    return tempdoc;
                }
                catch (Exception)
                {
                    return null;
                }
            }
            // Strips any directory and extension, so a proposal of models\beam gives beam and the
            // dialog proposes beam.ipt.
            var userFileNameWithoutExt = Path.GetFileNameWithoutExtension(proposedFileNameWithoutExt);
            FileDialog fileDlg;
            inventorApplication.CreateFileDialog(out fileDlg);
            if (fileDlg != null)
            {
                fileDlg.DialogTitle = LocalizationHelper.Localize("Save_document_for_model_geometry");
                fileDlg.Filter = "Inventor Part File (*.ipt)|*.ipt";
                fileDlg.FileName = userFileNameWithoutExt + ".ipt";
                // With CancelError set, the document below is created only when the dialog returns
                // normally.
                fileDlg.CancelError = true;
                try
                {
                    fileDlg.ShowSave(); // presumably this raises an exception if user clicks Cancel in the dialog
                    var doc = inventorApplication.Documents.Add(DocumentTypeEnum.kPartDocumentObject, "", true);
                    doc.SaveAs(fileDlg.FileName, false);
                    return doc;
                }
                catch (Exception)
                {
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// Checks an .mph for compatibility, asks for a password if needed, decides which Inventor
        /// file goes with it, and hands the result to CommandsHandler.NewModelSessionDel. With
        /// linkedFromInventorDoc the load option is MphFromCadDoc and no Inventor file is chosen
        /// here. Otherwise, for models with Inventor-linked geometry, the file comes from the model
        /// library folder, from the info.xml stored in the .mph, or from the user. Returns false
        /// when the model is incompatible, the password is missing or a dialog is canceled.
        /// </summary>
        public static bool OpenMphFile(string mphFilePath, bool linkedFromInventorDoc = false, bool loadingFromModelLibrary = false)
        {
            bool readError;
            // The newer reader comes first; when it returns null, the older reader and its older
            // compatibility check are used instead.
            var modelInfo = CsMphModels.ReadMphModelInfo2(new FileInfo(mphFilePath), out readError);
            var compatibility = CsMphModels.ModelCompatibility.Compatible;
            if (modelInfo != null)
            {
                compatibility = CsMphModels.CheckMphCompatibility2(modelInfo, "llinventor");
            }
            else
            {
                var modelInfoOld = CsMphModels.ReadMphModelInfo(new FileInfo(mphFilePath));
                compatibility = CsMphModels.CheckMphCompatibility(modelInfoOld);
            }
            bool ok = true;
            // Every result other than Compatible shows a message, but only TooManyModelNodes lets
            // the open go on afterwards.
            if (compatibility != CsMphModels.ModelCompatibility.Compatible)
            {
                ok = false;
                string message;
                switch (compatibility)
                {
                    case CsMphModels.ModelCompatibility.LaterVersion:
                        message = "Model_created_by_a_later_version_of_RENNETOR_Multiphysics";
                        break;
                    case CsMphModels.ModelCompatibility.NoGeometryNodes:
                        message = "Model_does_not_contain_any_geometry";
                        break;
                    case CsMphModels.ModelCompatibility.NotSpaceDimThree:
                        message = "Model_contains_a_non-3D_geometry";
                        break;
                    case CsMphModels.ModelCompatibility.TooManyGeometryNodes:
                        message = "Model_contains_more_than_one_geometry_node";
                        break;
                    case CsMphModels.ModelCompatibility.TooManyModelNodes:
                        message = "Mph-file_contains_more_than_one_model";
                        ok = true;
                        break;
                    case CsMphModels.ModelCompatibility.UnsupportedGeometryNodeFeatures:
                        message = "Model_contains_unsupported_geometry_features";
                        break;
                    case CsMphModels.ModelCompatibility.UnknownCompatibilityIssues:
                        message = "Model_contains_unknown_compatibility_issues";
                        break;
                    default:
                        message = "Unknown ERROR";
                        break;
                }
                new InfoDialog { Message = LocalizationHelper.LocalizeError(message) }.ShowDialog();
            }

            if (!ok)
            {
                return false;
            }
            var password = String.Empty;
            // Check if the file is password protected before attempting to open it
            if (EmbeddedControlsHandler.IsRennetorStarted)
            {
                // The password is asked for only while the application is started; otherwise the
                // session starts with an empty password.
                if (modelInfo != null && modelInfo.isPasswordProtected)
                {
                    using (var passwordDialog = new Rennetor.ComAddIn.AddIn.Forms.EnterPasswordDialog())
                    {
                        passwordDialog.Icon = ResourceHandler.GetIconFromImageName("rennetor_medium.png");
                        passwordDialog.ShowDialog();
                        if (passwordDialog.DialogResult == DialogResult.OK)
                        {
                            password = passwordDialog.Password;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                // Reached when OK was pressed with an empty or whitespace-only password.
                if (modelInfo != null && modelInfo.isPasswordProtected && String.IsNullOrWhiteSpace(password))
                {
                    MessageBox.Show(LocalizationHelper.Localize("The_file_is_protected_and_a_password_is_required_etc"));
                    return false;
                }
            }

            NewModelSessionSelection newModelSessionSelection = null;
            if (linkedFromInventorDoc)
            {
                newModelSessionSelection = new NewModelSessionSelection(ModelLoadOption.MphFromCadDoc, mphFilePath, password);
            }
            else
            {
                newModelSessionSelection = new NewModelSessionSelection(ModelLoadOption.Mph, mphFilePath, password);
                // Only models whose .mph reports Inventor-linked geometry go through the Inventor
                // file search below; others open with no Inventor file.
                var hasGeometryFromInventor = CsMphModels.HasModelLiveLinkForInventorFeature(new FileInfo(mphFilePath));
                if (hasGeometryFromInventor)
                {
                    // Temporary extraction folder under CacheFolder. The finally block deletes it
                    // with its contents on every exit, including the early returns.
                    string infoXmlDirPath = Path.Combine(CacheFolder, @"RENNETOR_Model_stored_files\");
                    try
                    {
                        Directory.CreateDirectory(infoXmlDirPath);
                        string infoXmlFileName = "info.xml";
                        // Entry name of the CAD record inside the .mph, matching the folder that
                        // SaveMphForModel sets.
                        var inventorFileRef = MphSaveDataName + "/" + infoXmlFileName;
                        IMphFile mphFile = CsMphModels.CreateMphFileReader(mphFilePath, MphSaveDataName);
                        // Full names of the documents already open in Inventor, passed to the
                        // dialog as choices.
                        var inventorApplicationDocuments = new List<string>();
                        if (InventorApplication != null)
                        {
                            foreach (Document invDocument in InventorApplication.Documents)
                            {
                                inventorApplicationDocuments.Add(invDocument.FullFileName);
                            }
                        }
                        // The library search runs even when the .mph holds no CAD record.
                        if (mphFile.GetStoredFileNames().Contains(inventorFileRef) || loadingFromModelLibrary)
                        {
                            var selectedInvFile = "";
                            if (loadingFromModelLibrary)
                            {
                                // Check the model library for the mph file using <filename>_assembly.iam or <filename>.ipt
                                foreach (var iamFile in Directory.EnumerateFiles(Path.GetDirectoryName(mphFile.FilePath), "*.iam"))
                                {
                                    // Matches when the .iam name, with _assembly removed, occurs
                                    // anywhere in the .mph path, and later matches overwrite
                                    // earlier ones. Example: C:\lib\pump.mph matches
                                    // pump_assembly.iam because pump occurs in the path.
                                    if (mphFile.FilePath.Contains(Path.GetFileNameWithoutExtension(iamFile).Replace("_assembly", "")))
                                    {
                                        selectedInvFile = iamFile;
                                    }
                                }
                                // Part files are tried only when no assembly matched, using the
                                // same substring test on the .ipt name.
                                if (selectedInvFile == "")
                                {
                                    foreach (var iptFile in Directory.EnumerateFiles(Path.GetDirectoryName(mphFile.FilePath), "*.ipt"))
                                    {
                                        if (mphFile.FilePath.Contains(Path.GetFileNameWithoutExtension(iptFile)))
                                        {
                                            selectedInvFile = iptFile;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Otherwise the stored info.xml is extracted and its FullPath
                                // read; ReadReferencedCadFile gives an empty string on any
                                // problem.
                                mphFile.ExtractFile(inventorFileRef, infoXmlDirPath);
                                selectedInvFile = ReadReferencedCadFile(Path.Combine(infoXmlDirPath, infoXmlFileName));
                            }
                            if (selectedInvFile.Length > 0)
                            {
                                // A recorded path that no longer exists, or one without a
                                // directory, is replaced by the same file name in the .mph's own
                                // folder when such a file exists there; otherwise it is kept.
                                // Example: with C:\old\gear.ipt gone and gear.ipt next to the
                                // .mph, the local copy is used.
                                if (!System.IO.File.Exists(selectedInvFile) || Path.GetDirectoryName(selectedInvFile).Length == 0)
                                {
                                    if (mphFilePath != null && System.IO.File.Exists(Path.Combine(Path.GetDirectoryName(mphFilePath), Path.GetFileName(selectedInvFile))))
                                    {
                                        selectedInvFile = Path.Combine(Path.GetDirectoryName(mphFilePath), Path.GetFileName(selectedInvFile));
                                    }
                                }
                            }
                            if (loadingFromModelLibrary || m_openMphSilent) // Force "Open from model" when loading from model library or other via mtph2mca
                            {
                                // With no file found, the session keeps the plain Mph selection
                                // without an Inventor file.
                                if (selectedInvFile.Length > 0)
                                {
                                    newModelSessionSelection = new NewModelSessionSelection(ModelLoadOption.Mph, mphFilePath, password, selectedInvFile);
                                }
                            }
                            else
                            {
                                // The recorded file is passed as the suggestion, together with the
                                // open documents and the .mph reader.
                                OpenFromMphDialog openFromMphDlg = new OpenFromMphDialog(selectedInvFile, infoXmlDirPath, inventorApplicationDocuments.ToArray(), mphFile);
                                openFromMphDlg.HideNoFileOption();
                                if (openFromMphDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                                {
                                    var inventorFile = openFromMphDlg.SelectedInventorFile;
                                    // OK with an empty selection keeps the session without an
                                    // Inventor file.
                                    if (inventorFile.Length > 0)
                                    {
                                        newModelSessionSelection = new NewModelSessionSelection(ModelLoadOption.Mph, mphFilePath, password, inventorFile);
                                    }
                                }
                                else
                                {
                                    return false; //open from mph-file did not succeed, return
                                }
                            }
                        }
                        else
                        {
                            // Without a stored CAD record, the dialog starts with no suggested
                            // file.
                            OpenFromMphDialog openFromMphDlg = new OpenFromMphDialog("", infoXmlDirPath, inventorApplicationDocuments.ToArray(), mphFile);
                            openFromMphDlg.HideNoFileOption();
                            if (openFromMphDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                var inventorFile = openFromMphDlg.SelectedInventorFile;
                                if (inventorFile.Length > 0)
                                {
                                    newModelSessionSelection = new NewModelSessionSelection(ModelLoadOption.Mph, mphFilePath, password, inventorFile);
                                }
                            }
                            else
                            {
                                return false; //open from mph-file did not succeed, return
                            }
                        }
                    }
                    finally
                    {
                        Directory.Delete(infoXmlDirPath, true);
                    }
                }
            }
            // Both branches above assign a selection, so it is never null here. When no Inventor
            // document is open and a file was chosen for an Mph load, that file is opened visibly
            // before the session starts.
            if (newModelSessionSelection.LoadOption == ModelLoadOption.Mph && InventorApplication.Documents.Count == 0 &&
                !string.IsNullOrWhiteSpace(newModelSessionSelection.OptionalInventorFilePath))
            {
                InventorApplication.Documents.Open(newModelSessionSelection.OptionalInventorFilePath, true);
            }
            // The session itself is started by the delegate; this method returns true once it has
            // handed the selection over.
            CommandsHandler.NewModelSessionDel(newModelSessionSelection);
            return true;
        }

        /// <summary>
        /// Dispatches on the file ending: .x_b and .x_t go to CreateParasolidPartDocument, .sat and
        /// .sab to CreateSatPartDocument. The test is case-sensitive, so any other ending,
        /// upper-case ones included, gives null.
        /// </summary>
        internal static object CreatePartDocument(Application inventorApplication, string geometryFilePath)
        {
            object geomInvDoc = null;
            if (geometryFilePath.EndsWith(".x_b") || geometryFilePath.EndsWith(".x_t"))
            {
                geomInvDoc = CreateParasolidPartDocument(inventorApplication, geometryFilePath);
            }
            if (geometryFilePath.EndsWith(".sat") || geometryFilePath.EndsWith(".sab"))
            {
                geomInvDoc = CreateSatPartDocument(inventorApplication, geometryFilePath);
            }
            return geomInvDoc;
        }

        /// <summary>
        /// Imports a .sat file through a translator add-in looked up by its class id and activated
        /// first. The options ask for solids, surfaces and wires, with units as stored in the file.
        /// The result is cast to PartDocument, giving null if the translator returns something
        /// else.
        /// </summary>
        private static PartDocument ImportSAT(Application inventorApplication, string geometryFilePath)
        {
            String byClassId = "{89162634-02B6-11D5-8E80-0010B541CD80}";
            ApplicationAddIns appAddIns = inventorApplication.ApplicationAddIns;
            var appAddIn = appAddIns.get_ItemById(byClassId) as TranslatorAddIn;
            if (!appAddIn.TranslatorAvailable)
            {
                // no sat import add-in to translate the sat file.
                LogHandler.Log("Cannot export/import SAT file because the SAT translator add-in is not available.");
            }
            if (appAddIn != null)
            {
                appAddIn.Activate();
            }
            var context = inventorApplication.TransientObjects.CreateTranslationContext();
            var options = inventorApplication.TransientObjects.CreateNameValueMap();
            var medium = inventorApplication.TransientObjects.CreateDataMedium();
            medium.FileName = geometryFilePath;

            context = null;
            context = inventorApplication.TransientObjects.CreateTranslationContext();
            // With the file browse mechanism, the translator reads from the file name set on the
            // data medium.
            context.Type = IOMechanismEnum.kFileBrowseIOMechanism;

            // Get the default import option settings
            options = null;
            options = inventorApplication.TransientObjects.CreateNameValueMap();
            options.set_Value("SaveLocationIndex", 0);  // 0 for Current Directory
            options.set_Value("ComponentDestFolder", ""); // Current Directory specified
            options.set_Value("SaveAssemSeperateFolder", false);
            options.set_Value("AssemDestFolder", "");
            options.set_Value("ImportSolid", true);
            options.set_Value("ImportSurface", true);
            options.set_Value("ImportWire", true);
            options.set_Value("ImportAASP", true);
            options.set_Value("ImportAASPIndex", 0); // 0 for Use"AASP"
            options.set_Value("CreateSurfIndex", 1);
            options.set_Value("GroupNameIndex", 0); // 0 for Current Assm Name
            options.set_Value("GroupName", "");
            options.set_Value("ExplodeMSB2Assm", false);
            options.set_Value("DefaultNames", true);
            options.set_Value("ImportUnit", 0);  // 0 for "As Specified in File"
            options.set_Value("CheckDuringLoad", true);
            options.set_Value("AutoStitchAndPromote", true);
            options.set_Value("AdvanceHealing", false);
            object oTrans;

            // Import the data.
            appAddIn.Open(medium, context, options, out oTrans);
            var invDoc = oTrans as PartDocument;
            return invDoc;
        }

        /// <summary>
        /// Builds one hidden part from a set of transient bodies. Each solid is first placed in its
        /// own hidden temporary part as a base feature; the bodies of each temporary part are then
        /// added to the result as one solid-output feature. Non-solid bodies are added to the
        /// result directly. Errors are logged, the temporary parts are closed without saving
        /// afterwards, and the result is returned even if only partly filled.
        /// </summary>
        private static PartDocument ImportAcisBodies(Application inventorApplication, SurfaceBodies surfaceBodies)
        {
            List<PartDocument> listOfPartDocumentsToImport = new List<PartDocument>(surfaceBodies.Count);
            // The third argument false creates the document hidden.
            PartDocument importedPart = inventorApplication.Documents.Add(DocumentTypeEnum.kPartDocumentObject, "", false) as PartDocument;
            List<SurfaceBody> listSurfaceBodies = new List<SurfaceBody>();
            try
            {
                foreach (SurfaceBody inputProxy in surfaceBodies)
                {
                    // Non-solid bodies skip the temporary part and are kept for the last loop.
                    if (!inputProxy.IsSolid)
                    {
                        listSurfaceBodies.Add(inputProxy);
                        continue;
                    }
                    PartDocument tmpPart = inventorApplication.Documents.Add(DocumentTypeEnum.kPartDocumentObject, "", false) as PartDocument;
                    if (tmpPart != null)
                    {
                        tmpPart.ComponentDefinition.Features.NonParametricBaseFeatures.Add(inputProxy);
                        listOfPartDocumentsToImport.Add(tmpPart);
                    }
                }
                //Add all the copied SurfaceBodies to a collection
                ObjectCollection inputSBList = null;
                PartComponentDefinition oPartCompDef = importedPart.ComponentDefinition;
                PartFeatures oPartFeatures = oPartCompDef.Features;
                foreach (PartDocument inputPart in listOfPartDocumentsToImport)
                {
                    // A fresh collection for each temporary part, so each becomes its own feature
                    // in the result.
                    inputSBList = inventorApplication.TransientObjects.CreateObjectCollection();
                    foreach (SurfaceBody sb in inputPart.ComponentDefinition.SurfaceBodies)
                    {
                        inputSBList.Add(sb);
                    }
                    //Create a non-parametric feature
                    NonParametricBaseFeatureDefinition oNPBFDef = oPartFeatures.NonParametricBaseFeatures.CreateDefinition();
                    oNPBFDef.BRepEntities = inputSBList;
                    oNPBFDef.OutputType = BaseFeatureOutputTypeEnum.kSolidOutputType;
                    oPartCompDef.Features.NonParametricBaseFeatures.AddByDefinition(oNPBFDef);
                }
                foreach (SurfaceBody surfaceBody in listSurfaceBodies)
                {
                    oPartFeatures.NonParametricBaseFeatures.Add(surfaceBody);
                }
            }
            catch (Exception ex)
            {
                LogHandler.LogException(ex);
            }
            foreach (PartDocument invPartDocument in listOfPartDocumentsToImport)
            {
                invPartDocument.Close(SkipSave: true);
            }
            return importedPart;
        }

        /// <summary>
        /// A .sat ending, in any letter case, goes through the translator. Anything else, such as
        /// .sab, is read with TransientBRep.ReadFromFile and rebuilt by ImportAcisBodies. Both
        /// results are updated before being returned.
        /// </summary>
        internal static object CreateSatPartDocument(Application inventorApplication, string satFilePath)
        {
            if (satFilePath.EndsWith(".sat", true, CultureInfo.InvariantCulture))
            {
                var invPart = ImportSAT(inventorApplication, satFilePath);
                invPart.Update();
                return invPart;
            }
            var surfaceBodies = inventorApplication.TransientBRep.ReadFromFile(satFilePath);
            var partDoc = ImportAcisBodies(inventorApplication, surfaceBodies);
            partDoc.Update();
            return partDoc;
        }

        /// <summary>
        /// Picks one of two translator class ids by the .x_b ending, with any other path using the
        /// second, then activates the add-in and imports with solids, surfaces, wires and points
        /// enabled. When the translator reports it is unavailable, it logs and returns an empty
        /// string instead of a document; the cast in CreatePartDocumentFromMphGeometry turns that
        /// into null.
        /// </summary>
        internal static object CreateParasolidPartDocument(Application inventorApplication, string parasolidFilePath)
        {
            string nativeClassId;
            if (parasolidFilePath.EndsWith(".x_b"))
            {
                nativeClassId = "{A8F8F8E5-BBAB-4F74-8B1B-AC011251F8AC}";
            }
            else
            {
                nativeClassId = "{8F9D3571-3CB8-42F7-8AFF-2DB2779C8465}";
            }
            var appAddIns = inventorApplication.ApplicationAddIns;
            TranslatorAddIn parasolidTranslator = appAddIns.get_ItemById(nativeClassId) as TranslatorAddIn;
            if (parasolidTranslator.TranslatorAvailable == false)
            {
                LogHandler.Log("Cannot import binary parasolid file because the Parasolid Binary Import translator add-in isn't available.");
                return "";
            }
            if (parasolidTranslator != null)
            {
                parasolidTranslator.Activate();
            }
            var transObj = inventorApplication.TransientObjects;

            // data medium
            var medium = transObj.CreateDataMedium();
            medium.FileName = parasolidFilePath;

            // options
            var context = transObj.CreateTranslationContext();
            context.Type = IOMechanismEnum.kFileBrowseIOMechanism;
            var options = transObj.CreateNameValueMap();
            options.set_Value("SaveComponentDuringLoad", false);
            options.set_Value("SaveLocationIndex", 0);
            options.set_Value("ComponentDestFolder", "");
            options.set_Value("SaveAssemSeperateFolder", false);
            options.set_Value("AssemDestFolder", "");
            options.set_Value("EmbedInDocument", true);
            options.set_Value("SaveToDisk", true);
            options.set_Value("ImportSolid", true);
            options.set_Value("ImportSurface", true);
            options.set_Value("ImportWire", true);
            options.set_Value("ImportPoint", true);
            options.set_Value("ImportAASP", true);
            options.set_Value("ImportAASPIndex", 0);
            options.set_Value("CreateSurfIndex", 1);
            options.set_Value("GroupNameIndex", 0);
            options.set_Value("GroupName", "");
            options.set_Value("ExplodeMSB2Assm", false);
            options.set_Value("ImportUnit", 0);
            options.set_Value("CheckDuringLoad", true);
            options.set_Value("AutoStitchAndPromote", true);
            options.set_Value("AdvanceHealing", false);

            // Now import the part.
            object invGeometry = null;
            if (parasolidTranslator != null)
            {
                parasolidTranslator.Open(medium, context, options, out invGeometry);
            }
            return invGeometry;
        }

        /// <summary>
        /// Has the model export its finalized geometry to a file and imports that file into
        /// Inventor. A returned text starting with error, in any case, counts as failure and gives
        /// null. A result that is not a PartDocument, such as the empty string from an unavailable
        /// translator, also ends as null through the cast.
        /// </summary>
        public static PartDocument CreatePartDocumentFromMphGeometry(Application inventorApplication)
        {
            PartDocument partDocument = null;
            var geometryFilePath = CsCommands.ConvertFinalizedGeometry.Invoke(true);
            if (geometryFilePath.ToLower().StartsWith("error"))
            {
                return null;
            }
            var invGeometry = CreatePartDocument(inventorApplication, geometryFilePath);
       
            if (invGeometry != null)
            {
                if(typeof(PartDocument).Equals(invGeometry.GetType()))
                {
                    return null; // for some reason the translation crashed
                }
                partDocument = invGeometry as PartDocument;
            }
            return partDocument;
        }

        /// <summary>
        /// Copies the bodies of sourceDocument into destinationDocument as non-parametric base
        /// features, optionally deleting all destination features first. Both parts are placed in a
        /// hidden temporary assembly, so source bodies can become geometry proxies that are
        /// re-targeted to the destination occurrence. Work surfaces come over as surface features
        /// and solids as solid features named after destinationGeomId. Returns false when either
        /// document is null.
        /// </summary>
        public static bool TransferGeometryToPartDocument(Application inventorApplication, PartDocument sourceDocument, PartDocument destinationDocument, string destinationGeomId, bool clearDestination)
        {
            if ((sourceDocument != null) && (destinationDocument != null))
            {
                if (typeof(PartDocument).Equals(sourceDocument.GetType()))
                {
                    return false; // for some reason the translation crashed
                }
                var sourceCompDef = sourceDocument.ComponentDefinition;
                if (clearDestination)
                {
                    try
                    {
                        // Deletes features without their children or reconnecting consumers. A
                        // failure stops the loop and is logged, and the transfer goes on with
                        // whatever is left.
                        foreach (PartFeature feature in destinationDocument.ComponentDefinition.Features)
                        {
                            feature.Delete(DeleteChildren: false, ConnectConsumingFeatures: false, RefreshFeature: false);
                        }
                    }
                    catch (Exception ex)
                    {
                        LogHandler.LogException(ex, "Error while emptying destination document.");
                    }
                }

                // The temporary assembly is hidden and gets a random .iam name in the temp folder;
                // it is closed without saving at the end.
                var tempDoc = inventorApplication.Documents.Add(DocumentTypeEnum.kAssemblyDocumentObject, "", false);

                AssemblyDocument assemblyDocument;
                assemblyDocument = tempDoc as AssemblyDocument;
                assemblyDocument.FullFileName = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".iam");
                TransientGeometry transientGeometry = inventorApplication.TransientGeometry;
                Matrix matrix = transientGeometry.CreateMatrix();
                // Both occurrences get this same matrix, so the source sits exactly where the
                // destination does and the copied bodies keep their positions relative to the
                // destination part.
                matrix.Translation.AddVector(transientGeometry.CreateVector(2, 3, 4));
                matrix.SetToRotation(0.5, transientGeometry.CreateVector(1, 0, 0), transientGeometry.CreatePoint(2, 3, 4));
                // Occurrence 1 is the source and occurrence 2 the destination; Inventor's
                // Occurrences collection is indexed from 1.
                assemblyDocument.ComponentDefinition.Occurrences.AddByComponentDefinition(sourceDocument.ComponentDefinition as ComponentDefinition, matrix);
                assemblyDocument.ComponentDefinition.Occurrences.AddByComponentDefinition(destinationDocument.ComponentDefinition as ComponentDefinition, matrix);
                // One definition is reused for every body; its entities, output type and target
                // are set again before each add.
                NonParametricBaseFeatureDefinition createDefinition = destinationDocument.ComponentDefinition.Features.NonParametricBaseFeatures.CreateDefinition();
                ObjectCollection BRepEntities = null;
                object invCopyProxy = null;
                if (sourceCompDef.WorkSurfaces.Count != 0)
                {
                    foreach (WorkSurface workSurface in sourceCompDef.WorkSurfaces)
                    {
                        BRepEntities = inventorApplication.TransientObjects.CreateObjectCollection();
                        invCopyProxy = null;
                        // Only the first body of each work surface is copied, as a surface
                        // feature. Add failures are ignored, so one bad surface does not stop the
                        // rest.
                        assemblyDocument.ComponentDefinition.Occurrences[1].CreateGeometryProxy(workSurface.SurfaceBodies[1], out invCopyProxy);
                        BRepEntities.Add(invCopyProxy);
                        createDefinition.OutputType = BaseFeatureOutputTypeEnum.kSurfaceOutputType;
                        createDefinition.TargetOccurrence = assemblyDocument.ComponentDefinition.Occurrences[2];
                        createDefinition.BRepEntities = BRepEntities;
                        try
                        {
                            destinationDocument.ComponentDefinition.Features.NonParametricBaseFeatures.AddByDefinition(createDefinition);
                        }
                        catch (Exception)
                        {
                            //ignored - Problems when having multiple wires...
                        }
                    }
                }
                BRepEntities = null;
                // Create List of solids to reimport
                int num = 0;
                List<SurfaceBody> solidBodies = new List<SurfaceBody>();
                if (sourceCompDef.SurfaceBodies.Count != 0)
                {
                    foreach (SurfaceBody surfaceBody in sourceCompDef.SurfaceBodies)
                    {
                        // Keeps only solid bodies and skips duplicates.
                        if (surfaceBody.IsSolid && !solidBodies.Contains(surfaceBody))
                        {
                            solidBodies.Add(surfaceBody);
                        }
                    }
                }
                foreach (SurfaceBody surfaceBody in solidBodies)
                {
                    //Create Copy of Source Solids
                    invCopyProxy = null;
                    assemblyDocument.ComponentDefinition.Occurrences[1].CreateGeometryProxy(surfaceBody, out invCopyProxy);
                    //Create Collection of Source Solids to Reimport
                    BRepEntities = inventorApplication.TransientObjects.CreateObjectCollection();
                    BRepEntities.Add(invCopyProxy);
                    createDefinition.BRepEntities = BRepEntities;
                    createDefinition.OutputType = BaseFeatureOutputTypeEnum.kSolidOutputType;
                    createDefinition.TargetOccurrence = assemblyDocument.ComponentDefinition.Occurrences[2];
                    //Reimport Complete Solids
                    NonParametricBaseFeature createFeature = destinationDocument.ComponentDefinition.Features.NonParametricBaseFeatures.AddByDefinition(createDefinition);
                    // Names count from 0 in import order, so with destinationGeomId bracket two
                    // solids become bracket_0 and bracket_1.
                    createFeature.SurfaceBody.Name = string.Format("{0}_{1}", destinationGeomId, num);
                    num++;
                }
                // The argument true closes the temporary assembly without saving it.
                assemblyDocument.Close(true);

                // The camera is copied from the source, so the destination shows the geometry from
                // the same viewpoint.
                SynchronizeView(sourceCompDef.Document as Document, destinationDocument as Document);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Copies target, eye, projection, up vector and extents from the first view of source to
        /// the first view of destination and applies them. Any error is swallowed, so a document
        /// without an open view is simply skipped.
        /// </summary>
        internal static void SynchronizeView(Document source, Document destination)
        {
            // Make views the same in both documents. 
            try
            {
                // Get Camera from one.
                Camera sourceCamera = source.Views[1].Camera;

                // Get camera from the other.
                Camera destinationCamera = destination.Views[1].Camera;

                // Copy appropriate settings from one to the other and call Apply().
                destinationCamera.Target = sourceCamera.Target;
                destinationCamera.Eye = sourceCamera.Eye;
                destinationCamera.Perspective = sourceCamera.Perspective;
                destinationCamera.PerspectiveAngle = sourceCamera.PerspectiveAngle;
                destinationCamera.UpVector = sourceCamera.UpVector;

                double height;
                double width;
                // GetExtents returns height then width, and SetExtents takes them in the same
                // order.
                sourceCamera.GetExtents(out height, out width);
                destinationCamera.SetExtents(height, width);
                destinationCamera.Apply();

                // This update seems to be needed.
                destination.Views[1].Update();
            }
            catch (Exception)
            {
                // Skipping everything in case of error
            }
        }

        /// <summary>
        /// Shows the save options form for a file dialog's options request and reports the event as
        /// handled; the form's dialog result is not checked.
        /// </summary>
        private void FileDialogEvents_OnOptions(NameValueMap Context, out HandlingCodeEnum HandlingCode)
        {
            HandlingCode = HandlingCodeEnum.kEventHandled;

            SaveOptionsForm saveOptions = new SaveOptionsForm(!string.IsNullOrEmpty(ModelingDocument.FullDocumentName), LogHandler);
            saveOptions.ShowDialog();
        }

        //// Helper methods

        internal static void FileUIEventsOnPopulateFileMetadata(ObjectsEnumerator FileMetadataObjects, string Formulae, NameValueMap Context, out HandlingCodeEnum HandlingCode)
        {
            // Claims the metadata event without filling in any metadata.
            HandlingCode = HandlingCodeEnum.kEventHandled;
        }

        /// <summary>
        /// Event raised when the Save option is executed but before the file name dialog is presented to the user.
        /// This event allows Add-Ins to complete pre-processing tasks,
        /// and to redirect to customized file save name dialogs  
        /// </summary>
        /// <param name="FileTypes">The supported file type extensions and file type description strings for the specific file type dialog to appear</param>
        /// <param name="SaveCopyAs">True if event triggered while executing the inventor.Document.SaveCopyAs method, False otherwise</param>
        /// <param name="ParentHWND">Parent Window Handle to suggest as parent window for the file save dialog</param>
        /// <param name="FileName">Name of the file to be saved</param>
        /// <param name="Context">Context for this event and is NULL if the event was raised by user actions.</param>
        /// <param name="HandlingCode">Code indicating if Autodesk Inventor should take action after this method is called.</param>
        internal void FileUIEventsOnFileSaveAsDialog(ref string[] FileTypes, bool SaveCopyAs, int ParentHWND, out string FileName, NameValueMap Context, out HandlingCodeEnum HandlingCode)
        {
            // Handled is the default; the branch below turns it into canceled once it has saved
            // both files itself.
            HandlingCode = HandlingCodeEnum.kEventHandled;
            // Stored for ApplicationEnventsOnSaveDocument, which leaves Save Copy As to Inventor.
            m_isSaveAsCopyCalled = SaveCopyAs;
            FileName = "";
            try
            {

                // Only a plain Save As of the active modeling document is taken over; Save Copy As
                // and other documents fall through with Handled.
                if (!SaveCopyAs && ModelingDocument != null && m_inventorApplication.ActiveDocument.Equals(ModelingDocument))
                {
                    SaveModelSelection saveModelSelection = GetSaveModelSelection(true);
                    if (saveModelSelection.SaveModelResult != SaveModelResult.Ok)
                    {
                        HandlingCode = HandlingCodeEnum.kEventCanceled;
                        return;
                    }
                    // A .mph reported as readonly stops the whole Save As with a message.
                    if (CsCommands.GetFileStatus(saveModelSelection.MphFileName) == "readonly")
                    {
                        new InfoDialog
                        {
                            ShowIcon = true,
                            messageIcon = SystemIcons.Information.ToBitmap(),
                            Message = LocalizationHelper.Localize("The_model_was_opened_in_read-only_mode_and_must_be_saved_using_a_new_name") 
                        }.ShowDialog();
                        HandlingCode = HandlingCodeEnum.kEventCanceled;
                        return;
                    }
                    // With an Inventor file chosen, the .mph path is optionally written into the
                    // document's link property before Inventor saves it, so the link ends up in
                    // the file.
                    if (Properties.Settings.Default.SaveInvFile && saveModelSelection.InventorFileName.Length > 0)
                    {
                        if (Properties.Settings.Default.EmbedPathInInvFile)
                        {
                            AddModelLink(ModelingDocument, new FileInfo(saveModelSelection.MphFileName));
                        }
                    }
                    else
                    {
                        // Without an Inventor file only the .mph is saved, and Inventor's own Save
                        // As is canceled.
                        SaveMphForModel(saveModelSelection);
                        HandlingCode = HandlingCodeEnum.kEventCanceled;
                        return;
                    }
                    if (ChangeGeometryVisibilityAction != null)
                    {
                        ChangeGeometryVisibilityAction(true);
                    }
                    // Events are detached so the SaveAs below does not re-enter these save
                    // handlers, and reattached in finally even if it throws.
                    DettachFileEvents();
                    try
                    {
                        // false saves the document itself under the new name instead of writing a
                        // copy.
                        ModelingDocument.SaveAs(saveModelSelection.InventorFileName, false);
                    }
                    finally
                    {
                        AttachFileEvents();
                    }
                    // The .mph is written after the Inventor file, so its info.xml records the new
                    // Inventor name.
                    SaveMphForModel(saveModelSelection);
                    if (ChangeGeometryVisibilityAction != null)
                    {
                        ChangeGeometryVisibilityAction(false);
                    }
                    m_saveModelSelection = null;

                    // Canceled tells Inventor not to run its own Save As, since both files are
                    // already saved.
                    HandlingCode = HandlingCodeEnum.kEventCanceled;
                }
            }
            catch (Exception ex)
            {
                LogHandler.LogException(ex);
            }
            FileName = "";
        }
        /// <summary>
        /// Runs in Inventor's before and after phases of a save of the active modeling document.
        /// Before, it picks the save selection, may cancel the Inventor save (user cancel,
        /// read-only .mph or .mph-only save) and deactivates the analyze environment. After, it
        /// rebinds the modeling document, writes the .mph and reactivates the environment. The
        /// selection and m_saveAs carry over from the before call to the after call in fields.
        /// </summary>
        public void ApplicationEnventsOnSaveDocument(_Document documentobject, EventTimingEnum beforeorafter, NameValueMap context, out HandlingCodeEnum handlingcode)
        {
            handlingcode = HandlingCodeEnum.kEventHandled;
            if (beforeorafter == EventTimingEnum.kAbort)
            {
                return;
            }
            // Saves of other documents, or saves made while another document is active, are left
            // to Inventor.
            if (ModelingDocument == null)
            {
                return;
            }
            if (!m_inventorApplication.ActiveDocument.Equals(ModelingDocument))
            {
                return;
            }
            if (documentobject.InternalName.CompareTo(ModelingDocument.InternalName) != 0)
            {
                return;
            }
            if (beforeorafter == EventTimingEnum.kBefore)
            {
                m_saveAs = false;
            }
            string saveFileName = null;
            string topLevelSaveFileName = null;
            try
            {
                // Each context value is read in its own try, so a value that cannot be read only
                // leaves its variable null.
                topLevelSaveFileName = context.get_Value("TopLevelSaveFileName").ToString();
            }
            catch (Exception) { }
            try
            {
                saveFileName = context.get_Value("SaveCopyAsFileName").ToString();
                // Example: SaveCopyAsFileName new.ipt with TopLevelSaveFileName old.ipt sets
                // m_saveAs; equal names clear it.
                if (beforeorafter == EventTimingEnum.kBefore) // Used to set a variable used after a successful save.
                {
                    if (saveFileName.CompareTo(topLevelSaveFileName) != 0)
                    {
                        m_saveAs = true;
                    }
                    else
                    {
                        m_saveAs = false;
                    }
                }
            }
            catch (Exception) { }
            // Without a copy-as name, the plain save file name is used.
            if (saveFileName == null)
            {
                try
                {
                    saveFileName = context.get_Value("SaveFileName").ToString();
                }
                catch (Exception) { }
            }
            // Save Copy As, marked by the Save As dialog event, is left entirely to Inventor.
            if (m_saveAs && m_isSaveAsCopyCalled)
            {
                return;
            }

            if (beforeorafter == EventTimingEnum.kBefore)
            {
                handlingcode = HandlingCodeEnum.kEventHandled;
                // The save file name is passed as the Inventor path, so GetSaveModelSelection
                // shows no Inventor file dialog.
                m_saveModelSelection = GetSaveModelSelection(m_saveAs, saveFileName);
                if (m_saveModelSelection.SaveModelResult != SaveModelResult.Ok)
                {
                    handlingcode = HandlingCodeEnum.kEventCanceled;
                    // Lets SaveAndContinue, which started this save through Save2, see that the
                    // user canceled.
                    m_saveAndContinueAborted = true;
                    return;
                }
                if (CsCommands.GetFileStatus(m_saveModelSelection.MphFileName) == "readonly")
                {
                    new InfoDialog
                    {
                        ShowIcon = true,
                        messageIcon = SystemIcons.Information.ToBitmap(),
                        Message = LocalizationHelper.Localize("The_model_was_opened_in_read-only_mode_and_must_be_saved_using_a_new_name")
                    }.ShowDialog();
                    handlingcode = HandlingCodeEnum.kEventCanceled;
                    return;
                }
                if (Properties.Settings.Default.SaveInvFile && m_saveModelSelection.InventorFileName.Length > 0)
                {
                    if (Properties.Settings.Default.EmbedPathInInvFile)
                    {
                        AddModelLink(ModelingDocument, new FileInfo(m_saveModelSelection.MphFileName));
                    }
                }
                else
                {
                    if (m_saveAs)
                    {
                        SaveMphForModel(m_saveModelSelection);
                    }
                    else
                    {
                        SaveMphForModel(m_saveModelSelection);
                    }
                    // Only the .mph was wanted, so Inventor's save is canceled.
                    handlingcode = HandlingCodeEnum.kEventCanceled;
                    return;
                }
                // The analyze environment stays off while Inventor writes the file and is turned
                // back on in the after phase.
                m_ribbonHandler.DeactivateAnalyzeEnvironment();
            }
            if (beforeorafter == EventTimingEnum.kAfter)
            {
                // Rebinds to the saved document object, whose names may have changed with Save As.
                ModelingDocument = documentobject as Document;
                if (m_saveAs)
                {
                    // For Save As, the new file name and the copy flag are passed, so info.xml
                    // records the new Inventor file.
                    SaveMphForModel(m_saveModelSelection, saveFileName, m_isSaveAsCopyCalled);
                }
                else
                {
                    SaveMphForModel(m_saveModelSelection);
                }
                m_ribbonHandler.ActivateAnalyzeEnvironment();
                m_saveModelSelection = null;
            }
        }

        /// <summary>
        /// Runs the lock cleanup command and logs any failure instead of throwing.
        /// </summary>
        internal static void CleanUpFileLock(string mphFilePath = null)
        {
            try
            {
                CsCommands.CleanUpFileLock.Invoke();
            }
            catch (Exception ex)
            {
                LogHandler.LogException(ex);
            }
        }
        
        /// <summary>
        /// Asks whether to save the .mph when the modeling document is closed without saving.
        /// Returns false if the user cancels here or in the save choices, or if the .mph is
        /// read-only. Returns true after No, after a save, and also after a save that threw, since
        /// exceptions are only logged. An active analyze environment is deactivated and turned back
        /// on only on the later paths that return false.
        /// </summary>
        public bool AskIfSaveMphWhenClosingModelingDocumentWithoutSaving()
        {
            bool wasAnalyzeEnvironmentActivated = false;
            string fileName = m_mphFileName;
            if (string.IsNullOrEmpty(fileName))
            {
                // Example: with no .mph yet, the prompt names Untitled.mph.
                fileName = "Untitled.mph";
            }

            var dialogResult = MessageBox.Show(LocalizationHelper.Localize("Do_you_want_to_save_changes_to_x").Replace("#", fileName), "RENNETOR", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (dialogResult == DialogResult.Cancel)
            {
                return false;
            }
            if (m_inventorApplication.UserInterfaceManager.ActiveEnvironment.InternalName == m_ribbonHandler.RennetorMultiphysicsAnalyzeEnvironment.InternalName)
            {
                wasAnalyzeEnvironmentActivated = true;
                m_ribbonHandler.DeactivateAnalyzeEnvironment();
            }
            if (dialogResult == DialogResult.No)
            {
                return true;
            }
            try
            {
                // Detached for the whole save and reattached in finally on every path.
                DettachFileEvents();
                bool saveAs = false;
                string saveFileName = null;
                // Saving the Inventor file is disabled here, so only the .mph path is chosen, by
                // dialog if none is known yet.
                m_saveModelSelection = GetSaveModelSelection(saveAs, saveFileName, true);
                if (m_saveModelSelection.SaveModelResult != SaveModelResult.Ok)
                {
                    if (wasAnalyzeEnvironmentActivated)
                    {
                        m_ribbonHandler.ActivateAnalyzeEnvironment();
                    }
                    return false;
                }
                if (CsCommands.GetFileStatus(m_saveModelSelection.MphFileName) == "readonly")
                {
                    new InfoDialog 
                    { 
                        ShowIcon = true, 
                        messageIcon = SystemIcons.Information.ToBitmap(), 
                        Message = LocalizationHelper.Localize("The_model_was_opened_in_read-only_mode_and_must_be_saved_using_a_new_name") 
                    }.ShowDialog();
                    if (wasAnalyzeEnvironmentActivated)
                    {
                        m_ribbonHandler.ActivateAnalyzeEnvironment();
                    }
                    return false;
                }

                if (saveAs)
                {
                    SaveMphForModel(m_saveModelSelection, saveFileName);
                }
                else
                {
                    SaveMphForModel(m_saveModelSelection);
                }
                m_saveModelSelection = null;
            }
            catch (Exception ex)
            {
                LogHandler.LogException(ex);
            }
            finally
            {
                AttachFileEvents();
            }

            return true;
        }

        /// <summary>
        /// Returns the Inventor document for an .mph load. A given file is opened visibly; with no
        /// file given, a new part named after the .mph is created and saved while file events are
        /// detached. Returns null when creating the part is canceled.
        /// </summary>
        internal Document GetInventorDocForMphLoad(NewModelSessionSelection modelSessionSelection)
        {
            Document invDoc = null;
            if (modelSessionSelection.OptionalInventorFilePath.Length == 0)
            {
                string mphFileNameWithoutExt = Path.GetFileNameWithoutExtension(modelSessionSelection.OptionalMphFilePath);
                try
                {
                    DettachFileEvents();
                    invDoc = CreateAndSavePartDoc(m_inventorApplication, mphFileNameWithoutExt);
                }
                finally
                {
                    AttachFileEvents();
                }
            }
            else
            {
                invDoc = m_inventorApplication.Documents.Open(modelSessionSelection.OptionalInventorFilePath, true);
            }
            return invDoc;
        }

        /// <summary>
        /// Loads the embedded .xsd for a schema type into a new schema set under its target
        /// namespace. Every manifest resource whose name ends with the schema file name is added;
        /// if none is found the set is empty, which ValidateXml rejects. An unknown type throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        internal static XmlSchemaSet GetXmlSchemas(SchemaType schemaType)
        {
            string schemaFilename = ".xsd";
            string schemaUri = string.Empty;
            switch (schemaType)
            {
                case SchemaType.LinkedModels:
                    schemaFilename = "XMLLinkedModelsSchema.xsd";
                    schemaUri = "http://tempuri.org/XMLLinkedModelsSchema.xsd";
                    break;
                case SchemaType.MphSaveData:
                    schemaFilename = "XMLMphSaveInfoSchema.xsd";
                    schemaUri = "http://tempuri.org/XMLMphSaveInfoSchema.xsd";
                    break;
                default:
                    throw new ArgumentOutOfRangeException("schemaType");
            }
            XmlSchemaSet schemaSet = new XmlSchemaSet();
            foreach (string resource in Assembly.GetExecutingAssembly().GetManifestResourceNames())
            {
                if (resource.EndsWith(schemaFilename))
                {
                    using (var resourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resource))
                    {
                        if (resourceStream != null)
                        {
                            schemaSet.Add(schemaUri, XmlReader.Create(resourceStream));
                        }
                    }
                }
            }
            return schemaSet;
        }

        /// <summary>
        /// Validates a document against the schemas for its type. Each error is logged, and the
        /// last one is thrown once validation ends: with two errors, both are logged and the second
        /// is thrown. With no errors it returns false, and an empty schema set throws before
        /// validating.
        /// </summary>
        internal static bool ValidateXml(XDocument xDocument, SchemaType schemaType)
        {
            bool validationErrors = false;
            XmlSchemaSet schemaSet = GetXmlSchemas(schemaType);
            if (schemaSet.Count == 0)
            {
                throw new Exception("XSD schema could not be loaded.");
            }
            XmlSchemaException thrownException = null;
            xDocument.Validate(schemaSet, (o, e) =>
            {
                LogHandler.LogException(e.Exception);
                thrownException = e.Exception;
                validationErrors = true;
            });
            if (validationErrors)
            {
                validationErrors = true;
                throw thrownException;
            }
            return validationErrors;
        }

        /// <summary>
        /// Builds an empty linked-models document, a Root holding Info/SaveDataInfo with the
        /// current local time and an empty LinkedModels, and validates it; a schema error throws
        /// out of ValidateXml.
        /// </summary>
        private static XDocument CreateLinkedModelsXml()
        {
            XDocument invLinkedModels =
                new XDocument(
                    new XElement("Root",
                        new XElement("Info",
                            new XElement("SaveDataInfo", DateTime.Now.ToString())),
                        new XElement("LinkedModels")));
            bool isValid = ValidateXml(invLinkedModels, SchemaType.LinkedModels);
            if (isValid)
            {
                LogHandler.Log(string.Format("{0} is not valid as {1}", "linkedModels", SchemaType.LinkedModels));
            }
            return invLinkedModels;
        }
        
        /// <summary>
        /// Builds the info.xml written into the .mph: the save time under
        /// Info/SaveDataInfo/LastUpdate, and the CAD file's document name and full path under
        /// Model/CadFile. ReadReferencedCadFile later reads back only FullPath.
        /// </summary>
        private static XDocument CreateMphSaveDataXml(string fullDocumentName, string fullFileName)
        {
            DateTime dateTime = DateTime.Now;
            // The time uses the current culture's default format, so the text can differ between
            // machines.
            var lastUpdate = dateTime.ToString();
            XDocument invSaveData =
                new XDocument(
                    new XElement("Root",
                        new XElement("Info",
                            new XElement("SaveDataInfo",
                                new XElement("LastUpdate", lastUpdate))),
                        new XElement("Model",
                            new XElement("CadFile",
                                new XElement("Name", fullDocumentName),
                                new XElement("FullPath", fullFileName)))));
            bool isValid = ValidateXml(invSaveData, SchemaType.MphSaveData);
            if (isValid)
            {
                LogHandler.Log(string.Format("{0} is not valid as {1}", "mphSaveInfo", SchemaType.MphSaveData));
            }
            return invSaveData;
        }

        /// <summary>
        /// Returns the FullPath of the first Model/CadFile in an extracted info.xml. A missing file
        /// gives an empty string; any other failure, such as a record without CadFile, is logged
        /// and also gives an empty string.
        /// </summary>
        private static string ReadReferencedCadFile(string infoXmlFile)
        {
            string referencedCadFullPath = "";
            try
            {
                if (!System.IO.File.Exists(infoXmlFile))
                {
                    return referencedCadFullPath;
                }
                var descendants = XDocument.Parse(System.IO.File.ReadAllText(Path.Combine(infoXmlFile))).Descendants("Model");
                var fileElements = from modelElement in descendants select modelElement.Element("CadFile");
                referencedCadFullPath = fileElements.FirstOrDefault().Element("FullPath").Value;
            }
            catch (Exception ex)
            {
                LogHandler.LogException(ex);
            }
            return referencedCadFullPath;
        }

        /// <summary>
        /// Records an .mph path in the document's owinvdata property set, under a property named
        /// info.xml that holds the linked-models XML as text. An existing set is reused and its XML
        /// parsed; otherwise the set is created and an empty document built. The path is added by
        /// AddLinkedModel and the XML text written back, and the property is added if setting it
        /// fails.
        /// </summary>
        internal static bool AddModelLink(Document document, FileInfo mphFile)
        {
            bool added = false;
            PropertySet invPropertySet = null;
            XDocument invLinkedModels = null;
            object oModelLinkPropertySet;
            var invPropertiesExists = document.PropertySets.PropertySetExists(LinkedModelsPropertySetName, out oModelLinkPropertySet);
            if (invPropertiesExists)
            {
                invPropertySet = oModelLinkPropertySet as PropertySet;
                if (invPropertySet[InfoXmlFileName] != null)
                {
                    invLinkedModels = XDocument.Parse(invPropertySet[InfoXmlFileName].Value.ToString());
                }
            }
            else
            {
                invPropertySet = document.PropertySets.Add(LinkedModelsPropertySetName);
            }

            if (invLinkedModels == null)
            {
                invLinkedModels = CreateLinkedModelsXml();
            }

            added = AddLinkedModel(invLinkedModels, mphFile);

            try
            {
                invPropertySet[InfoXmlFileName].Value = invLinkedModels.ToString();
            }
            catch (Exception)
            {
                // Add takes the value first and the property name second.
                invPropertySet.Add(invLinkedModels.ToString(), InfoXmlFileName);
            }

            return added;
        }

        /// <summary>
        /// Returns the .mph files listed in the document's link property that exist on disk now.
        /// Files missing from disk are dropped, and a document without the property gives an empty
        /// list.
        /// </summary>
        internal static List<FileInfo> ReadLinkedModels(Document document)
        {
            var linkedFiles = new List<FileInfo>();
            PropertySet invProperties = null;
            XDocument invLinkedModels = null;
            object oModelLinkPropertySet;
            var invPropertiesExists = document.PropertySets.PropertySetExists(LinkedModelsPropertySetName, out oModelLinkPropertySet);
            if (invPropertiesExists)
            {
                invProperties = oModelLinkPropertySet as PropertySet;
                if (invProperties != null && invProperties[InfoXmlFileName] != null)
                {
                    invLinkedModels = XDocument.Parse(invProperties[InfoXmlFileName].Value.ToString());
                }
            }

            if (invLinkedModels != null)
            {
                var mphFilePaths = from el in invLinkedModels.Descendants("MphFile") select el.Value;
                foreach (string mphFilePath in mphFilePaths)
                {
                    if (System.IO.File.Exists(mphFilePath))
                    {
                        linkedFiles.Add(new FileInfo(mphFilePath));
                    }
                }
            }
            return linkedFiles;
        }

        /// <summary>
        /// Deletes the link property set, then checks again and returns true when it is gone, which
        /// includes when it never existed.
        /// </summary>
        internal static bool RemoveLinkedModels(Document document)
        {
            bool deleted = false;
            object oModelLinkPropertySet;
            var invPropertiesExists = document.PropertySets.PropertySetExists(LinkedModelsPropertySetName, out oModelLinkPropertySet);
            if (invPropertiesExists)
            {
                PropertySet invProperties = oModelLinkPropertySet as PropertySet;
                invProperties.Delete();
            }
            invPropertiesExists = document.PropertySets.PropertySetExists(LinkedModelsPropertySetName, out oModelLinkPropertySet);
            if (!invPropertiesExists)
            {
                deleted = true;
            }

            return deleted;
        }

        /// <summary>
        /// Adds a LinkedModel entry with the current time and the .mph full path under
        /// LinkedModels, first removing entries with the same path, so each .mph appears once and
        /// the newest is last. ValidateXml returns false for a valid document, so this returns true
        /// on success, and a schema error throws.
        /// </summary>
        private static bool AddLinkedModel(XDocument linkedModels, FileInfo mphFile)
        {
            var newLink =
                new XElement("LinkedModel",
                    new XElement("Added", DateTime.Now.ToString()),
                    new XElement("MphFile", mphFile.FullName));
            if (linkedModels.Descendants("LinkedModels").Count() == 0)
            {
                linkedModels.Add(new XElement("LinkedModels"));
            }
            if (linkedModels.Descendants("LinkedModels").FirstOrDefault().Descendants("LinkedModel").Count() > 0)
            {
                // Full paths are compared as exact strings, so the same file spelled with
                // different letter case counts as a different entry.
                var oldLink = linkedModels.Descendants("LinkedModels").Elements("LinkedModel").Where(el => el.Descendants("MphFile").FirstOrDefault().Value == mphFile.FullName);
                if (oldLink.Count() > 0)
                {
                    oldLink.Remove();
                }
            }
            linkedModels.Descendants("LinkedModels").FirstOrDefault().Add(newLink);
            bool isValid = ValidateXml(linkedModels, SchemaType.LinkedModels);
            return !isValid;
        }
    }
}
