/*
 * Connects the batch material export form to a MaterialBatch command. Bind copies the command's
 * localized labels, icon, file list, grid rows and template names into the view. The click and
 * text-changed handlers pass the user's input back to the command and act on it. Every member
 * method casts the command to MaterialBatch, so the controller relies on receiving that concrete
 * type. The constructor calls Bind, so the view is filled as soon as the controller exists.
 */
namespace Rennetor.LiveLink.Excel.Ribbon
{
    using System.Diagnostics;
    using System.IO;

    using System.Reflection;
    using Microsoft.Office.Interop.Excel;

    using Rennetor.LiveLink.Excel.Core.Interfaces;

    /// <summary>
    /// Materials multiple controller.
    /// </summary>
    public class MaterialsMultipleController
        : IMaterialsMultipleController
    {

        /// <summary>
        /// The command.
        /// </summary>
        private readonly ICommand _Command;

        /// <summary>
        /// The view.
        /// </summary>
        private readonly IMaterialsMultipleView _View;
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="Rennetor.LiveLink.Excel.Ribbon.MaterialsMultipleController"/> class.
        /// </summary>
        /// <param name='view'>
        /// View.
        /// </param>
        /// <param name='command'>
        /// Command.
        /// </param>
        public MaterialsMultipleController(IMaterialsMultipleView view, ICommand command)
        {
            // Validate
            if (view == null)
            {
                throw new System.ArgumentNullException("view");
            }

            if (command == null)
            {
                throw new System.ArgumentNullException("command");
            }

            // Assign
            _View = view;
            _Command = command;

            // Bind runs only after both fields are assigned, because it reads _View and _Command.
            Bind();
        }

        #endregion

        #region Member functions
        /// <summary>
        /// Bind data to view.
        /// </summary>
        public void Bind()
        {
            var mb = _Command as MaterialBatch;
            _View.Title = mb.Title;
            _View.AppendRadioButton = mb.AppendRadioButton;
            _View.CloseButton = mb.CloseButton;
            _View.DirectoryLabel = mb.DirectoryLabel;
            _View.FilesLabel = mb.FilesLabel;
            _View.FormIcon = mb.FormIcon;
            _View.KeepDataGridViewColumnHeader = mb.KeepDataGridViewColumnHeader;
            _View.NameDataGridViewColumnHeader = mb.NameDataGridViewColumnHeader;
            _View.NewRadioButton = mb.NewRadioButton;
            _View.OpenButton = mb.OpenButton;
            _View.OutputGroupBox = mb.OutputGroupBox;
            _View.PropertiesLabel = mb.PropertiesLabel;
            _View.RangeDataGridViewColumnHeader = mb.RangeDataGridViewColumnHeader;
            _View.RunButton = mb.RunButton;
            _View.SheetLabel = mb.SheetLabel;
            _View.SubdirectoryCheckBox = mb.SubdirectoryCheckBox;
            _View.TemplateGroupBox = mb.TemplateGroupBox;
            _View.UpdateFilesButton = mb.UpdateFilesButton;
            _View.WorkBookLabel = mb.WorkBookLabel;

            _View.FilesList = mb.FilesList;
            _View.FilesListSelected = mb.FilesListSelected;
            _View.SourceGroupBox = mb.SourceGroupBox;
            // DataGridRows is null when MaterialBatch.Execute found no active workbook, since only
            // its GetMaterialData fills the rows.
            _View.DataGridRows = mb.DataGridRows;
            _View.TemplateTextBox = mb.TemplateTextBox;
            _View.SheetTextBox = mb.SheetTextBox;


        }

        /// <summary>
        /// Raises the open button click event.
        /// </summary>
        public void OnOpenButtonClick()
        {
            // A negative index means nothing is selected in the file list, so the handler does
            // nothing.
            if(_View.FilesListSelected < 0)
            {
                return;
            }

            var mb = _Command as MaterialBatch;
            // The view's selected index is applied to the command's FilesList, so both lists must
            // keep the same order. OnDirectoryTextBoxTextChanged fills both from the same array.
            var rennetorModelFile = mb.FilesList [_View.FilesListSelected];

            Debug.WriteLine(rennetorModelFile);

            // A listed file that no longer exists on disk is skipped silently instead of being
            // passed to Excel.
            if (!File.Exists(rennetorModelFile))
            {
                return;
            }

            var ex = Globals.ThisAddIn.Application;
            // Workbooks.Open takes the path plus fourteen optional COM arguments, and
            // Missing.Value leaves each one at Excel's default.
            ex.Workbooks.Open(
                rennetorModelFile,
                    Missing.Value, Missing.Value, 
                    Missing.Value, Missing.Value, 
                    Missing.Value, Missing.Value, 
                    Missing.Value, Missing.Value, 
                    Missing.Value, Missing.Value, 
                    Missing.Value, Missing.Value, 
                    Missing.Value, Missing.Value);
                    
        }

        /// <summary>
        /// Raises the browse button click event.
        /// </summary>
        public void OnBrowseButtonClick()
        {
            var mb = _Command as MaterialBatch;
            // The typed directory is copied to the command first, because Browse reads it both to
            // decide whether to show the folder browser and to seed its starting path.
            mb.DirectoryTextBox = _View.DirectoryTextBox;
            mb.Browse();
            // Browse sets UpdateDirectoryTextBox only after the user confirms a folder, so a
            // cancelled or skipped dialog leaves the view's text unchanged.
            if (mb.UpdateDirectoryTextBox)
            {
		_View.DirectoryTextBox = mb.DirectoryTextBox;
            }
        }

        /// <summary>
        /// Raises the new button click event.
        /// </summary>
        public void OnNewButtonClick()
        {
            var mb = _Command as MaterialBatch;
            mb.MaterialMultiCreate();
        }

        /// <summary>
        /// Raises the directory text box text changed event.
        /// </summary>
        public void OnDirectoryTextBoxTextChanged()
        {
            var directry = _View.DirectoryTextBox;
            // This runs on each text change, so partial or nonexistent paths return early and keep
            // the previous file list.
            if (!System.IO.Directory.Exists(directry))
            {
                return;
            }

            SearchOption subdirectory =
                _View.SubdirectoryCheckBoxChecked ?
                    SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
            string[] files;
            try
            {
                // "*.xls*" matches .xls, .xlsx, .xlsm and similar extensions. A folder that cannot
                // be read aborts the refresh and leaves the old list in place.
                files = System.IO.Directory.GetFiles(directry, "*.xls*", subdirectory);
            }
            catch (System.UnauthorizedAccessException)
            {
                return;
            }

            var mb = _Command as MaterialBatch;
            // ClearFilesList nulls the field directly; the FilesList setter ignores only null
            // values, so the next line stores the new array.
            mb.ClearFilesList();
            mb.FilesList = files;
            _View.FilesListClear = mb.FilesList;
        }
        #endregion
    }
}
