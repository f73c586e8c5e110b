/*
 * Drives the batch material dialog. It exposes localized captions, the template workbook and sheet
 * names, a grid of material properties and a list of source files, and it performs the folder
 * browsing and batch creation that the dialog's controller requests. Execute reads the active
 * workbook through the material utility, fills the grid rows, then shows MaterialsMultiple modally
 * with this object as its data source. The dialog service and Excel utility are created in the
 * constructor and disposed when Execute ends, so Browse works only while that dialog is open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using LLutil;
using Microsoft.Office.Interop.Excel;

namespace ExcelAddIn1
{
    public class MaterialBatch : ICommand
    {
		private readonly ICommonServiceBuilder _Builder;
		private readonly ILocalisationResolver _Localisation;
        private IExcelUtil _ExcelUtil;
        /// <summary>
        /// Supplied by the caller and not disposed here, unlike the dialog service and Excel
        /// utility.
        /// </summary>
        private readonly IMaterialUtil _MaterialUtil;
        /// <summary>
        /// Disposed and cleared at the end of Execute. Browse dereferences it, so Browse must run
        /// before then.
        /// </summary>
        private IDialogService _Dialog;
        private readonly IExcelActive _Active;
        private string[] _FilesList;

        #region Localised Strings

        /// <summary>
        /// Joins two capitalized localized parts with a dash, so results X and Y give "X - Y"; it
        /// is empty when no resolver is present.
        /// </summary>
        public string Title
        {
            get
            {
                if (_Localisation != null)
                {
                    return string.Format("{0} - {1}", _Localisation.LocalizeAndCapitalize("Material_export"), _Localisation.LocalizeAndCapitalize("Batch"));
                }
                return string.Empty;
            }
        }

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

        #endregion

        /// <summary>
        /// A new Icon is made from a fresh HICON of the embedded bitmap on each read.
        /// </summary>
        public Icon FormIcon
        {
            get
            {
                return Icon.FromHandle(ExcelAddIn1.Properties.Resources.llexcel_dice.GetHicon());
            }
        }

        #region Property Values

        /// <summary>
        /// The setter ignores null, so a null assignment keeps the previous list; ClearFilesList is
        /// the only path that resets it to null.
        /// </summary>
        public string[] FilesList
        {
            get
            {
                return _FilesList;
            }
            set
            {
                if (value != null)
                {
                    _FilesList = value;
                }
            }
        }

        public int FilesListSelected { get; set; }
        public List<object[]> DataGridRows { get; set; }
        public string DirectoryTextBox { get; set; }
        /// <summary>
        /// Output flag of Browse: it is true only when the user confirmed a folder, which tells the
        /// caller to copy DirectoryTextBox back into the view.
        /// </summary>
        public bool UpdateDirectoryTextBox { get; set; }
        public string TemplateTextBox { get; set; }
        public string SheetTextBox { get; set; }

        #endregion


        #region Controller

        /// <summary>
        /// Both arguments are required. Localisation, the Excel utility, the dialog service and
        /// active-workbook access are all created from the builder.
        /// </summary>
        public MaterialBatch(ICommonServiceBuilder commonServiceBuilder, IMaterialUtil materialUtil)
        {
            if (commonServiceBuilder == null) throw new ArgumentNullException("commonServiceBuilder");
            if (materialUtil == null) throw new ArgumentNullException("materialutil");
            _Builder = commonServiceBuilder;
            _MaterialUtil = materialUtil;
            _Localisation = _Builder.CreateLocalisationResolver();
            _ExcelUtil = _Builder.CreateExcelUtil();
            _Dialog = _Builder.CreateDialogService();
            _Active = _Builder.CreateExcelActive();
        }

        #endregion

        public void Execute()
        {
            try
            {
                // With no active workbook, the template names and grid rows are not filled, but
                // the dialog is still shown.
                var workbook = _Active.GetActiveWorkbook();
                if (workbook != null)
                {
                    SetNames(workbook);
                    var success = _MaterialUtil.ReadSheetData();
                    // If the material utility cannot read the sheet, Execute returns without
                    // showing the dialog; the finally block still releases the services.
                    if (!success) return;
                    GetMaterialData();
                }

                // ShowDialog blocks until the form closes, so callbacks made during the dialog,
                // such as Browse, run before the finally block disposes the services.
                using (var materialsMultiple = new MaterialsMultiple(this))
                {
                    materialsMultiple.ShowDialog();
                }
            }
            finally
            {
                if (_Dialog != null)
                {
                    _Dialog.Dispose();
                    _Dialog = null;
                }
                if (_ExcelUtil != null)
                {
                    _ExcelUtil.Dispose();
                    _ExcelUtil = null;
                }
            }
        }

        /// <summary>
        /// Copies the workbook name and its active sheet's name into the template fields; the
        /// active sheet must be a Worksheet for the cast to succeed.
        /// </summary>
        private void SetNames(Workbook activeWorkBook)
        {
            TemplateTextBox = activeWorkBook.Name;
            SheetTextBox = ((Worksheet)activeWorkBook.ActiveSheet).Name;
        }

        /// <summary>
        /// Rebuilds the grid from scratch with one row per material property. Each row holds a name
        /// cell joining comment and API name, the property's range, and false as the third cell.
        /// For comment Density, apiname rho and range B3 the row is {"Density, rho", "B3", false}.
        /// </summary>
        private void GetMaterialData()
        {
            DataGridRows = new List<object[]>();

            _MaterialUtil.Properties.ToList().ForEach(x =>
            {
                DataGridRows.Add(new object[] { string.Format("{0}, {1}", x.GetString("comment"), x.GetString("apiname")), x.GetString("range"), false });
            });
        }

        /// <summary>
        /// Only a non-blank DirectoryTextBox opens the folder browser, preset to that trimmed path.
        /// A blank entry or Cancel leaves UpdateDirectoryTextBox false and the directory unchanged.
        /// </summary>
        public void Browse()
        {
            UpdateDirectoryTextBox = false;
            if (!string.IsNullOrEmpty(DirectoryTextBox.Trim()))
            {
                _Dialog.ShowFolderBrowserDialog();
                _Dialog.FolderBrowserDialog.SelectedPath = DirectoryTextBox.Trim();
                if (_Dialog.FolderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                {
                    return;
                }
                DirectoryTextBox = _Dialog.FolderBrowserDialog.SelectedPath;
                UpdateDirectoryTextBox = true;
            }
        }

        /// <summary>
        /// Hands the current file list to the material utility for batch creation; the list is null
        /// if no files have been loaded.
        /// </summary>
        public void MaterialMultiCreate()
        {
            _MaterialUtil.MaterialMultiCreate(FilesList);
        }

        /// <summary>
        /// Writes the field directly because the property setter ignores null.
        /// </summary>
        public void ClearFilesList()
        {
            _FilesList = null;
        }
    }
}
