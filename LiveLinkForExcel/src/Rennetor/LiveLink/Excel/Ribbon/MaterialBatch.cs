namespace Rennetor.LiveLink.Excel.Ribbon
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Microsoft.Office.Interop.Excel;

    using Rennetor.LiveLink.Excel.Core.Interfaces;
    using Rennetor.LiveLink.Excel.Ribbon.Properties;
    using Rennetor.LiveLink.Excel.Core.Util;

    /// <summary>
    /// Material batch.
    /// </summary>
    public class MaterialBatch : ICommand
    {
        /// <summary>
        /// File list.
        /// </summary>
        private string[] _FilesList;

        /// <summary>
        /// The ribbon service builder.
        /// </summary>
        private readonly ICoreServiceBuilder _Builder;

        /// <summary>
        /// The localisation.
        /// </summary>
        private readonly ILocalisationResolver _Localisation;

        /// <summary>
        /// Material util.
        /// </summary>
        private readonly IMaterialUtil _MaterialUtil;

        /// <summary>
        /// The dialog service.
        /// </summary>
        private IDialogService _Dialog;

        /// <summary>
        /// The excel active.
        /// </summary>
        private readonly IExcelActive _Active;
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="Rennetor.LiveLink.Excel.Ribbon.MaterialBatch"/> class.
        /// </summary>
        /// <param name='commonServiceBuilder'>
        /// Common service builder.
        /// </param>
        /// <param name='materialutil'>
        /// Materialutil.
        /// </param>
        public MaterialBatch(ICoreServiceBuilder commonServiceBuilder, IMaterialUtil materialUtil)
        {
            // Validate
            if (commonServiceBuilder == null)
            {
                throw new System.ArgumentNullException("commonServiceBuilder");
            }

            if (materialUtil == null)
            {
                throw new System.ArgumentNullException("materialutil");
            }

            // Assign
            _Builder = commonServiceBuilder;
            _MaterialUtil = materialUtil;
            _Localisation = _Builder.CreateLocalisationResolver();
            _Dialog = _Builder.CreateDialogService();
            _Active = _Builder.CreateExcelActive();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets form title.
        /// </summary>
        public string Title
        {
            get
            {
                if (_Localisation != null)
                {
                    return string.Format("{0} - {1}", _Localisation.LocalizeAndCapitalize("Material_export", false), _Localisation.LocalizeAndCapitalize("Batch", false));
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets text on template groupbox.
        /// </summary>
        public string TemplateGroupBox
        {
            get
            {
                if (_Localisation != null)
                {
                    return _Localisation.Localize("Template");
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets text on workbook label.
        /// </summary>
        public string WorkBookLabel
        {
            get
            {
                if (_Localisation != null)
                {
                    return string.Format("{0}:", _Localisation.Localize("Workbook"));
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets text on sheet label.
        /// </summary>
        public string SheetLabel
        {
            get
            {
                if (_Localisation != null)
                {
                    return string.Format("{0}:", _Localisation.Localize("Sheet"));
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets text on properties label.
        /// </summary>
        public string PropertiesLabel
        {
            get
            {
                if (_Localisation != null)
                {
                    return string.Format("{0}:", _Localisation.Localize("Properties"));
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets name column header in data grid view.
        /// </summary>
        public string NameDataGridViewColumnHeader
        {
            get
            {
                if (_Localisation != null)
                {
                    return _Localisation.Localize("Name");
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets range column header in data grid view.
        /// </summary>
        public string RangeDataGridViewColumnHeader
        {
            get
            {
                if (_Localisation != null)
                {
                    return _Localisation.Localize("Range");
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets keep column header in data grid view.
        /// </summary>
        public string KeepDataGridViewColumnHeader
        {
            get
            {
                if (_Localisation != null)
                {
                    return _Localisation.Localize("Use_value_from_template");
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets text on source groupbox.
        /// </summary>
        public string SourceGroupBox
        {
            get
            {
                if (_Localisation != null)
                {
                    return _Localisation.Localize("Source");
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets text on directory label.
        /// </summary>
        public string DirectoryLabel
        {
            get
            {
                if (_Localisation != null)
                {
                    return string.Format("{0}:", _Localisation.Localize("Directory"));
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets text on subdirectory checkbox.
        /// </summary>
        public string SubdirectoryCheckBox
        {
            get
            {
                if (_Localisation != null)
                {
                    return _Localisation.Localize("Include_subdirectories");
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets text on files label.
        /// </summary>
        public string FilesLabel
        {
            get
            {
                if (_Localisation != null)
                {
                    return string.Format("{0}:", _Localisation.Localize("Files"));
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets text on update files button.
        /// </summary>
        public string UpdateFilesButton
        {
            get
            {
                if (_Localisation != null)
                {
                    return _Localisation.Localize("Update");
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets text on open button.
        /// </summary>
        public string OpenButton
        {
            get
            {
                if (_Localisation != null)
                {
                    return _Localisation.Localize("Open[file]");
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets text on output groupbox.
        /// </summary>
        public string OutputGroupBox
        {
            get
            {
                if (_Localisation != null)
                {
                    return _Localisation.Localize("Output");
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets text on new radiobutton.
        /// </summary>
        public string NewRadioButton
        {
            get
            {
                if (_Localisation != null)
                {
                    return _Localisation.Localize("New[file]");
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets text on append radiobutton.
        /// </summary>
        public string AppendRadioButton
        {
            get
            {
                if (_Localisation != null)
                {
                    return _Localisation.Localize("Append");
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets text on run button.
        /// </summary>
        public string RunButton
        {
            get
            {
                if (_Localisation != null)
                {
                    return _Localisation.Localize("Run");
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets text on close button.
        /// </summary>
        public string CloseButton
        {
            get
            {
                if (_Localisation != null)
                {
                    return _Localisation.Localize("Close");
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets form icon.
        /// </summary>
        public System.Drawing.Icon FormIcon
        {
            get { return System.Drawing.Icon.FromHandle(Resources.llexcel_dice.GetHicon()); }
        }

        /// <summary>
        /// Gets or sets the files list.
        /// </summary>
        /// <value>
        /// The files list.
        /// </value>
        public string[] FilesList
        {
            get
            {
                return _FilesList;
            }

            // A null assignment is ignored; ClearFilesList is the only way to reset the list to
            // null.
            set
            {
                if (value != null)
                {
                    _FilesList = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets index of the selected filesname.
        /// </summary>
        /// <value>
        /// Index of selected filesname.
        /// </value>
        public int FilesListSelected { get; set;}

        /// <summary>
        /// Gets or sets the data grid rows.
        /// </summary>
        /// <value>
        /// Data grid rows.
        /// </value>
        public List<object[]> DataGridRows { get; set;}

        /// <summary>
        /// Gets or sets the directory text box.
        /// </summary>
        /// <value>
        /// The directory text box.
        /// </value>
        public string DirectoryTextBox { get; set;}

        /// <summary>
        /// Gets or sets a value indicating whether following is toggled:
        /// update directory text box.
        /// </summary>
        /// <value>
        /// <c>true</c> if update directory text box; otherwise, <c>false</c>.
        /// </value>
        public bool UpdateDirectoryTextBox {get;set;}

        /// <summary>
        /// Gets or sets the template text box.
        /// </summary>
        /// <value>
        /// The template text box.
        /// </value>
        public string TemplateTextBox { get; set;}

        /// <summary>
        /// Gets or sets the sheet text box.
        /// </summary>
        /// <value>
        /// The sheet text box.
        /// </value>
        public string SheetTextBox { get; set;}
        #endregion

        #region Member functions
        /// <summary>
        /// Execute this instance.
        /// </summary>
        public void Execute()
        {
            try
            {
                // Without an active workbook the batch form still opens, but with empty template
                // names and no property rows.
                var activeWorkBook = _Active.GetActiveWorkbook();
                if (activeWorkBook != null)
                {
                    SetNames(activeWorkBook);

                    // If the sheet data cannot be read, the command ends before the form is shown;
                    // the finally block still disposes the dialog service.
                    if (!_MaterialUtil.ReadSheetData())
                    {
                        return;
                    }

                    // Rows must be built before the form is created, because the controller copies
                    // DataGridRows into the view while binding.
                    GetMaterialData();
                }

                using (var materialsMultiple = new MaterialsMultiple(this))
                {
                    materialsMultiple.ShowDialog();
                }
            }
            finally
            {
                // The dialog service is disposed when the form closes, so Browse only works while
                // the form is open during this Execute.
                if (_Dialog != null)
                {
                    (_Dialog as IDisposable).Dispose();
                    _Dialog = null;
                }
            }
        }

        /// <summary>
        /// Sets the names.
        /// </summary>
        /// <param name="activeWorkBook">
        /// Active work book.
        /// </param>
        private void SetNames(Workbook activeWorkBook)
        {
            this.TemplateTextBox = activeWorkBook.Name;
            // The cast assumes the active sheet is a worksheet; a chart sheet would fail here.
            this.SheetTextBox = ((Worksheet)activeWorkBook.ActiveSheet).Name;            
        }

        /// <summary>
        /// Gets the material data.
        /// </summary>
        private void GetMaterialData()
        {
            DataGridRows = new List<object[]>();
            // Each row holds the display text "comment, apiname", the range, and false for the
            // use-template column; for example comment "Density" and apiname "rho" give "Density,
            // rho".
            _MaterialUtil.Properties.ToList().ForEach(
                x => DataGridRows.Add(
                    new object[] { string.Format("{0}, {1}", x.GetString("comment"), x.GetString("apiname")), x.GetString("range"), false }));
        }

        /// <summary>
        /// Browse this instance.
        /// </summary>
        public void Browse()
        {
            // The flag starts false so the caller updates the view only after a folder is
            // confirmed.
            this.UpdateDirectoryTextBox = false;
            // Browsing needs a non-empty directory to start from; with blank text nothing opens
            // and UpdateDirectoryTextBox stays false.
            if (!string.IsNullOrEmpty(this.DirectoryTextBox.Trim()))
            {
                _Dialog.ShowFolderBrowserDialog();
                _Dialog.FolderBrowserDialog.SelectedPath = this.DirectoryTextBox.Trim();
                if (_Dialog.FolderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                {
                    return;
                }

                this.DirectoryTextBox = _Dialog.FolderBrowserDialog.SelectedPath;
                this.UpdateDirectoryTextBox = true;
            }
        }

        /// <summary>
        /// Creates materials from the files in the files list.
        /// </summary>
        public void MaterialMultiCreate()
        {
            // A null file list is passed through as is when no directory has been scanned yet.
            _MaterialUtil.MaterialMultiCreate(this.FilesList);
        }

        /// <summary>
        /// Clears the files list.
        /// </summary>
        public void ClearFilesList()
        {
            _FilesList = null;
        }
        #endregion
    }
}
