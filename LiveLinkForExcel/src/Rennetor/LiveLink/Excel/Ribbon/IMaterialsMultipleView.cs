/*
 * Presents a batch form in three groups: a template workbook, a sheet and a property grid; a
 * source directory with its file list; and an output choice between new and append. The controller
 * sets the captions and reads or writes the text boxes, the subdirectory check, the file list and
 * the grid rows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    public interface IMaterialsMultipleView
    {
        string Title { get; set; }
        Icon FormIcon { get; set; }

        string TemplateGroupBox { get; set; }
        string WorkBookLabel { get; set; }
        string SheetLabel { get; set; }
        string PropertiesLabel { get; set; }
        string NameDataGridViewColumnHeader { get; set; }
        string RangeDataGridViewColumnHeader { get; set; }
        string KeepDataGridViewColumnHeader { get; set; }

        string SourceGroupBox { get; set; }
        string DirectoryLabel { get; set; }

        string SubdirectoryCheckBox { get; set; }
        bool SubdirectoryCheckBoxChecked { get; set; }
        string FilesLabel { get; set; }
        string UpdateFilesButton { get; set; }
        string OpenButton { get; set; }

        string OutputGroupBox { get; set; }
        string NewRadioButton { get; set; }
        string AppendRadioButton { get; set; }
        string RunButton { get; set; }
        string CloseButton { get; set; }


        Int32 FilesListSelected { get; set; }
        string[] FilesList { get; set; }
        string[] FilesListClear { get; set; }
        /// <summary>
        /// FilesListFont and FilesListWidth are read-only and give the file list's current font and
        /// width.
        /// </summary>
        Font FilesListFont { get; }
        Int32 FilesListWidth{ get; }
        string DirectoryTextBox { get; set; }
        /// <summary>
        /// Grid rows travel as untyped object arrays, one per row, so the cell order must match the
        /// three column headers above.
        /// </summary>
        List<object[]> DataGridRows { get; set; }
        string TemplateTextBox { get; set; }
        string SheetTextBox { get; set; }
    }
}
