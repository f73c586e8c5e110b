/*
 * Connects the MaterialsMultiple view to a MaterialBatch command. The constructor copies each
 * caption and data value from the command into the view once. The event handlers then pass user
 * actions back: they read view fields, call the command and, where needed, write results to the
 * view. Every handler casts the command to MaterialBatch with as, so any other ICommand leads to a
 * NullReferenceException.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace ExcelAddIn1
{
    /// <summary>
    /// Binds the presentation to the logic.
    /// </summary>
    public class MaterialsMultipleController : IMaterialsMultipleController, IFormController
    {
        private readonly ICommand _Command;
        private readonly IMaterialsMultipleView _View;

        #region Controller Implementation

        public MaterialsMultipleController(IMaterialsMultipleView view, ICommand command)
        {
            if (view == null) throw new ArgumentNullException("view");
            if (command == null) throw new ArgumentNullException("command");
            _View = view;
            _Command = command;
            Bind();
        }
        #endregion

        public void Bind()
        {
            MaterialBatch x = _Command as MaterialBatch;

            _View.Title = x.Title;
            _View.AppendRadioButton = x.AppendRadioButton;
            _View.CloseButton = x.CloseButton;
            _View.DirectoryLabel = x.DirectoryLabel;
            _View.FilesLabel = x.FilesLabel;
            _View.FormIcon = x.FormIcon;
            _View.KeepDataGridViewColumnHeader = x.KeepDataGridViewColumnHeader;
            _View.NameDataGridViewColumnHeader = x.NameDataGridViewColumnHeader;
            _View.NewRadioButton = x.NewRadioButton;
            _View.OpenButton = x.OpenButton;
            _View.OutputGroupBox = x.OutputGroupBox;
            _View.PropertiesLabel = x.PropertiesLabel;
            _View.RangeDataGridViewColumnHeader = x.RangeDataGridViewColumnHeader;
            _View.RunButton = x.RunButton;
            _View.SheetLabel = x.SheetLabel;
            _View.SubdirectoryCheckBox = x.SubdirectoryCheckBox;
            _View.TemplateGroupBox = x.TemplateGroupBox;
            _View.UpdateFilesButton = x.UpdateFilesButton;
            _View.WorkBookLabel = x.WorkBookLabel;
            _View.FilesList = x.FilesList;
            _View.FilesListSelected = x.FilesListSelected;
            _View.SourceGroupBox = x.SourceGroupBox;
            _View.DataGridRows = x.DataGridRows;
            _View.TemplateTextBox = x.TemplateTextBox;
            _View.SheetTextBox = x.SheetTextBox;
        }

        public void OnOpenButtonClick()
        {
            // A negative index means no file is selected. Otherwise the file name is taken from
            // the command's list, not from the view.
            if (_View.FilesListSelected < 0)
            {
                return;
            }

            MaterialBatch x = _Command as MaterialBatch; 
            string filename = x.FilesList[_View.FilesListSelected];
            Debug.WriteLine(filename);

            // A file that no longer exists since listing is skipped silently; otherwise Excel
            // opens it through its Workbooks collection.
            if (!File.Exists(filename))
            {
                return;
            }

            Globals.ThisAddIn.Application.Workbooks.Open(filename);
        }

        public void OnBrowseButtonClick()
        {
            MaterialBatch x = _Command as MaterialBatch;
            // The view's text is pushed to the command first because Browse reads DirectoryTextBox
            // as the starting folder. The view is updated only when the user confirmed a choice.
            x.DirectoryTextBox = _View.DirectoryTextBox;
            x.Browse();

            if (x.UpdateDirectoryTextBox)
            {
                _View.DirectoryTextBox = x.DirectoryTextBox;
            }
        }

        public void OnNewButtonClick()
        {
            MaterialBatch x = _Command as MaterialBatch;
            x.MaterialMultiCreate();
        }

        /// <summary>
        /// Runs on each text change. Partial or missing paths, and folders that deny access, leave
        /// the current list untouched. The *.xls* pattern matches extensions such as .xls, .xlsx
        /// and .xlsm, and the subdirectory check box decides whether nested folders are searched.
        /// </summary>
        public void OnDirectoryTextBoxTextChanged()
        {
            var directory = _View.DirectoryTextBox;
            if (!Directory.Exists(directory))
            {
                return;
            }
            var sO = _View.SubdirectoryCheckBoxChecked ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
            string[] filesList;
            try
            {
                filesList = Directory.GetFiles(directory, @"*.xls*", sO);
            }
            catch (UnauthorizedAccessException)
            {
                return;
            }
            MaterialBatch x = _Command as MaterialBatch;
            x.ClearFilesList();
            x.FilesList = filesList;
            _View.FilesListClear = x.FilesList;
        }
    }
}
