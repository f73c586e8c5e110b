/*
 * Builds the add-in's dialogs in code: an information message, the choice among model files linked
 * to the Inventor document, the save options, and the choice of Inventor file to open a model file
 * with. Each form takes its starting state from constructor arguments or the stored settings and
 * exposes the user's choice through a property; only SaveOptionsForm writes anything back, through
 * the preference handler when it closes with OK. All controls are docked, and WinForms docks the
 * last control in a collection first, so the order of each AddRange sets the layout.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Rennetor.ComAddIn.AddIn;
using Rennetor.InventorOneWindowAddIn.Properties;
using Rennetor.LiveLink.Inventor.BidirectionalOneWindowShared.Logging;

namespace Rennetor.InventorOneWindowAddIn.Forms
{
    /// <summary>A message with an OK button, and an icon when one is given.</summary>
    internal class InfoDialog : Form
    {
        private readonly Label messageLabel = new Label { Name = "messageLabel", Dock = DockStyle.Fill };
        private readonly PictureBox iconBox = new PictureBox { Dock = DockStyle.Left, Width = 40, SizeMode = PictureBoxSizeMode.CenterImage };

        public InfoDialog()
        {
            Name = "InfoDialog";
            Text = Addin.ProductName;
            ShowIcon = false;
            // Setting DialogResult on the button makes a click close the form with OK, with no
            // click handler needed.
            var ok = new Button { Name = "okButton", Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            // The filling label comes first so that it takes the space left after the icon strip
            // and the button are docked.
            Controls.AddRange(new Control[] { messageLabel, iconBox, ok });
            AcceptButton = ok;
            Size = new Size(400, 160);
        }

        public string Message { get { return messageLabel.Text; } set { messageLabel.Text = value; } }

        public string Caption { get { return Text; } set { Text = value; } }

        /// <summary>
        /// A null icon leaves the 40 pixel strip empty; the getter casts back the Bitmap the setter
        /// stored.
        /// </summary>
        public Bitmap messageIcon { get { return (Bitmap)iconBox.Image; } set { iconBox.Image = value; } }
    }

    /// <summary>The model files linked to the Inventor document, one to open chosen.</summary>
    internal class OpenLinkedForm : Form
    {
        private readonly ListBox modelList = new ListBox { Name = "modelList", Dock = DockStyle.Fill };

        public OpenLinkedForm(List<FileInfo> rennetorModels)
        {
            Name = "OpenLinkedForm";
            Text = "Open_linked_model".LocalizeAndCapitalize();
            // Items are the full paths as strings, which is what SelectedMphFile casts back.
            modelList.Items.AddRange(rennetorModels.Select(m => (object)m.FullName).ToArray());
            // With an empty list nothing is selected and SelectedMphFile returns null.
            if (rennetorModels.Count != 0)
                modelList.SelectedIndex = 0;
            var open = new Button { Name = "openButton", Text = "Open".Localize(), DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            var cancel = new Button { Name = "cancelButton", Text = "Cancel".Localize(), DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            Controls.AddRange(new Control[] { modelList, open, cancel });
            AcceptButton = open;
            CancelButton = cancel;
        }

        public string SelectedMphFile { get { return (string)modelList.SelectedItem; } }
    }

    /// <summary>
    /// The save options, kept in the settings and the desktop's preferences: save the Inventor file,
    /// store the model file's path in it, store the Inventor file in the model file, show this dialog
    /// when saving.
    /// </summary>
    internal class SaveOptionsForm : Form
    {
        private readonly ILogHandler m_logHandler;
        private readonly CheckBox saveInvFileBox = new CheckBox { Name = "saveInvFileBox", Dock = DockStyle.Top, AutoSize = true };
        private readonly CheckBox embedPathBox = new CheckBox { Name = "embedPathBox", Dock = DockStyle.Top, AutoSize = true };
        private readonly CheckBox embedInvFileBox = new CheckBox { Name = "embedInvFileBox", Dock = DockStyle.Top, AutoSize = true };
        private readonly CheckBox showDialogBox = new CheckBox { Name = "showDialogBox", Dock = DockStyle.Top, AutoSize = true };

        /// <summary>The path can be stored in a document that has its file, or will have it once saved.</summary>
        public SaveOptionsForm(bool documentHasFile, ILogHandler logHandler)
        {
            m_logHandler = logHandler;
            Name = "SaveOptionsForm";
            Text = "Save_options".LocalizeAndCapitalize();
            saveInvFileBox.Text = "Save_Inventor_file".Localize();
            embedPathBox.Text = "Store_the_model_path_in_the_Inventor_file".Localize();
            embedInvFileBox.Text = "Store_the_Inventor_file_in_the_model".Localize();
            showDialogBox.Text = "Show_this_dialog_when_saving".Localize();
            saveInvFileBox.Checked = Settings.Default.SaveInvFile;
            embedPathBox.Checked = Settings.Default.EmbedPathInInvFile;
            embedInvFileBox.Checked = Settings.Default.EmbedInvFileInMph;
            showDialogBox.Checked = Settings.Default.ShowSaveOptionsDialog;
            // The path option is usable when the document already has a file or the Inventor file
            // is to be saved; for a new unsaved document with saving off it is greyed out.
            embedPathBox.Enabled = documentHasFile || saveInvFileBox.Checked;
            // Keeps that rule as the save box is toggled, including when
            // DisableSaveInventorFileOption unchecks it.
            saveInvFileBox.CheckedChanged += (sender, e) => embedPathBox.Enabled = documentHasFile || saveInvFileBox.Checked;
            var ok = new Button { Name = "okButton", Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            var cancel = new Button { Name = "cancelButton", Text = "Cancel".Localize(), DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            // Top-docked boxes are listed in reverse, so saveInvFileBox ends up at the top and
            // showDialogBox lowest; cancel ends up below OK.
            Controls.AddRange(new Control[] { showDialogBox, embedInvFileBox, embedPathBox, saveInvFileBox, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            FormClosed += (sender, e) =>
            {
                // Settings are written only when the form closes with OK; a checked but greyed-out
                // path box is stored as off.
                if (DialogResult == DialogResult.OK)
                    new PreferenceHandler(m_logHandler).UpdateSettings(saveInvFileBox.Checked, embedPathBox.Checked && embedPathBox.Enabled,
                        embedInvFileBox.Checked, showDialogBox.Checked);
            };
        }

        /// <summary>Only the model file is saved: the Inventor file option is off.</summary>
        public void DisableSaveInventorFileOption()
        {
            // Unchecking raises CheckedChanged, so for a document without a file the path option
            // is greyed out as well; the box is then disabled so saving cannot be turned back on.
            saveInvFileBox.Checked = false;
            saveInvFileBox.Enabled = false;
        }
    }

    /// <summary>
    /// The Inventor file to open a model file with: the file the model refers to, an open document,
    /// or a file stored in the model file (written beside it); or none.
    /// </summary>
    internal class OpenFromMphDialog : Form
    {
        private readonly string m_referencedFile;
        private readonly IMphFile m_mphFile;
        private readonly RadioButton referencedButton = new RadioButton { Name = "referencedButton", Dock = DockStyle.Top, AutoSize = true };
        private readonly RadioButton openDocumentButton = new RadioButton { Name = "openDocumentButton", Dock = DockStyle.Top, AutoSize = true };
        private readonly ComboBox openDocuments = new ComboBox { Name = "openDocuments", Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly RadioButton storedButton = new RadioButton { Name = "storedButton", Dock = DockStyle.Top, AutoSize = true };
        private readonly ComboBox storedFiles = new ComboBox { Name = "storedFiles", Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly RadioButton noFileButton = new RadioButton { Name = "noFileButton", Dock = DockStyle.Top, AutoSize = true };

        public OpenFromMphDialog(string referencedFile, string infoXmlFolder, string[] inventorDocuments, IMphFile mphFile)
        {
            m_referencedFile = referencedFile;
            m_mphFile = mphFile;
            Name = "OpenFromMphDialog";
            Text = "Open_model_with_Inventor_file".LocalizeAndCapitalize();
            referencedButton.Text = referencedFile;
            // Offered only when the model names a file and that file exists on disk.
            referencedButton.Enabled = referencedFile.Length != 0 && System.IO.File.Exists(referencedFile);
            openDocumentButton.Text = "Open_document".Localize();
            // Empty document names are left out of the list.
            openDocuments.Items.AddRange(inventorDocuments.Where(d => d.Length != 0).Cast<object>().ToArray());
            openDocumentButton.Enabled = openDocuments.Items.Count != 0;
            storedButton.Text = "Inventor_file_stored_in_the_model".Localize();
            // Only stored names ending in .ipt or .iam are offered, matched case-sensitively.
            storedFiles.Items.AddRange(mphFile.GetStoredFileNames().Where(f => f.EndsWith(".ipt") || f.EndsWith(".iam")).Cast<object>().ToArray());
            storedButton.Enabled = storedFiles.Items.Count != 0;
            noFileButton.Text = "No_Inventor_file".Localize();
            // Selecting the first item means an enabled option always has a SelectedItem for the
            // getter to cast.
            foreach (ComboBox box in new[] { openDocuments, storedFiles })
                if (box.Items.Count != 0)
                    box.SelectedIndex = 0;
            // The first enabled option is checked, in the order referenced file, open document,
            // stored file, else no file; e.g. a model whose referenced file is gone but with two
            // open documents starts on the first open document.
            RadioButton first = new[] { referencedButton, openDocumentButton, storedButton }.FirstOrDefault(b => b.Enabled) ?? noFileButton;
            first.Checked = true;
            var ok = new Button { Name = "okButton", Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            var cancel = new Button { Name = "cancelButton", Text = "Cancel".Localize(), DialogResult = DialogResult.Cancel, Dock = DockStyle.Bottom };
            // Listed in reverse of the top-to-bottom order, from noFileButton at the bottom up to
            // referencedButton at the top, with each combo box under its button.
            Controls.AddRange(new Control[] { noFileButton, storedFiles, storedButton, openDocuments, openDocumentButton, referencedButton, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
            Height = 300;
        }

        /// <summary>
        /// Hiding does not uncheck the option: if no other option was enabled it stays checked and
        /// SelectedInventorFile returns an empty string.
        /// </summary>
        public void HideNoFileOption()
        {
            noFileButton.Visible = false;
        }

        /// <summary>The chosen file's path; a stored file is first written beside the model file.</summary>
        public string SelectedInventorFile
        {
            get
            {
                if (referencedButton.Checked)
                    return m_referencedFile;
                if (openDocumentButton.Checked)
                    return (string)openDocuments.SelectedItem;
                // An empty string means no Inventor file was chosen.
                if (!storedButton.Checked)
                    return "";
                string folder = Path.GetDirectoryName(m_mphFile.FilePath);
                // Every read of the property with the stored option checked writes the file out
                // again into the model file's folder.
                m_mphFile.ExtractFile((string)storedFiles.SelectedItem, folder);
                // Only the stored name's file part is kept, so a stored name with folders still
                // yields a path directly beside the model file.
                return Path.Combine(folder, Path.GetFileName((string)storedFiles.SelectedItem));
            }
        }
    }
}
