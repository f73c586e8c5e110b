using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Rennetor.ComAddIn.AddIn
{
    /// <summary>
    /// The desktop's model file as a CAD add-in saves it: the CAD files stored with it in its
    /// save-data folder, and the save itself.
    /// </summary>
    public static class MphDoc
    {
        private static string externalSaveDataFolder = "";

        public static void SetExternalSaveDataFolder(string folderName)
        {
            externalSaveDataFolder = folderName;
        }

        public static void ResetSaveData()
        {
            CsCommands.ResetSaveData();
        }

        /// <summary>
        /// The files are stored in the model file under the save-data folder when it is next saved.
        /// </summary>
        public static void SetSaveData(List<FileInfo> files)
        {
            CsCommands.ResetSaveData();
            CsCommands.AddSaveData(externalSaveDataFolder, files.Select(f => f.FullName).ToList());
        }

        public static void SaveAs(string mphFileName)
        {
            if (CsCommands.SaveModelCommand != null)
                CsCommands.SaveModelCommand(mphFileName);
        }

        /// <summary>
        /// Asks to save when the model or the CAD document has changes; No when neither has.
        /// </summary>
        public static DialogResult CheckAndPromptSaveChangesIfDirty(bool cadDocumentDirty)
        {
            bool modelDirty = CsCommands.GetDirty != null && CsCommands.GetDirty();
            if (!modelDirty && !cadDocumentDirty)
                return DialogResult.No;
            return MessageBox.Show(LocalizationHelper.Localize("Do_you_want_to_save_changes"), Addin.ProductName,
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }
    }

    /// <summary>
    /// The dialogs of the CAD host's process.
    /// </summary>
    public static class WindowsHandling
    {
        /// <summary>True when the desktop's dialogs are shown in the host's (default) domain.</summary>
        public static bool DialogsNeedToBeHandledInDefaultDomain { get; set; }

        /// <summary>Closes the modal dialogs that are open.</summary>
        public static void CloseAllDialogs()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                form.Close();
        }
    }
}
