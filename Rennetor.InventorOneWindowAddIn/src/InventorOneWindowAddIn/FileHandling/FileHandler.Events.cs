namespace Rennetor.InventorOneWindowAddIn.FileHandling
{
    using Rennetor.ComAddIn.AddIn;
    using Rennetor.LiveLink.Inventor.BidirectionalOneWindowShared.FileHandling;
    using global::Inventor;

    /// <summary>
    /// FileHandler's part in Inventor's file events and dialogs: saving goes through the model
    /// file's save, .mph files chosen in the open dialog or the recent files are opened as models.
    /// </summary>
    internal partial class FileHandler
    {
        private SharedFileHandling m_sharedFileHandling;

        internal void AttachFileEvents()
        {
            if (m_sharedFileHandling == null)
                m_sharedFileHandling = new SharedFileHandling(LogHandler, mphFileType, mphFile => OpenMphFile(mphFile), CreateFileDialog);
            m_FileUIEvents.OnFileSaveAsDialog += FileUIEventsOnFileSaveAsDialog;
            m_FileUIEvents.OnFileOpenDialog += m_sharedFileHandling.FileUIEventsOnFileOpenDialog;
            m_FileUIEvents.OnFileOpenFromMRU += m_sharedFileHandling.FileUIEventsOnFileOpenFromMRU;
            m_ApplicationEvents.OnSaveDocument += ApplicationEnventsOnSaveDocument;
        }

        internal void DettachFileEvents()
        {
            m_FileUIEvents.OnFileSaveAsDialog -= FileUIEventsOnFileSaveAsDialog;
            m_FileUIEvents.OnFileOpenDialog -= m_sharedFileHandling.FileUIEventsOnFileOpenDialog;
            m_FileUIEvents.OnFileOpenFromMRU -= m_sharedFileHandling.FileUIEventsOnFileOpenFromMRU;
            m_ApplicationEvents.OnSaveDocument -= ApplicationEnventsOnSaveDocument;
        }

        private FileDialog CreateFileDialog()
        {
            FileDialog fileDialog;
            m_inventorApplication.CreateFileDialog(out fileDialog);
            return fileDialog;
        }

        /// <summary>The model file to save to, or "" when the dialog is cancelled.</summary>
        private string SaveMphAsFileDialog(string proposedFileName)
        {
            return ShowSaveDialog(LocalizationHelper.Localize("Save_model_as"), mphFileType, proposedFileName);
        }

        /// <summary>The Inventor file to save to, or "" when the dialog is cancelled.</summary>
        private string SaveAsFileDialog(string proposedFileName)
        {
            string filter = ModelingDocument.DocumentType == DocumentTypeEnum.kAssemblyDocumentObject
                ? "Inventor Assembly File (*.iam)|*.iam" : "Inventor Part File (*.ipt)|*.ipt";
            return ShowSaveDialog(LocalizationHelper.Localize("Save_document_as"), filter, proposedFileName);
        }

        private string ShowSaveDialog(string title, string filter, string proposedFileName)
        {
            FileDialog.DialogTitle = title;
            FileDialog.Filter = filter;
            FileDialog.FileName = proposedFileName;
            FileDialog.CancelError = true;
            try
            {
                FileDialog.ShowSave();
                return FileDialog.FileName;
            }
            catch (System.Exception)
            {
                return "";
            }
        }
    }
}
