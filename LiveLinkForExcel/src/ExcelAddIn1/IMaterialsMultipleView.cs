/*
 * Declares the multiple-materials dialog as a view. It exposes captions for its template, source
 * and output groups, template workbook and sheet text, and a directory with a subdirectory option.
 * It also has a selectable files list, a row grid, new and append radio captions, and run and
 * close buttons. Controllers read the user's input back through the same properties.
 */
using Microsoft.Win32;
using Office = Microsoft.Office.Core;
using Excel = Microsoft.Office.Interop.Excel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ExcelAddIn1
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
        /// <summary>
        /// FilesListSelected is an int selection for the files list, which is set as a whole array
        /// through FilesList.
        /// </summary>
        int FilesListSelected { get; set; }
        string[] FilesList { get; set; }
        string[] FilesListClear { get; set; }
        /// <summary>
        /// Font and width of the files list are get-only, so they are read from the view and never
        /// assigned by a caller.
        /// </summary>
        Font FilesListFont { get; }
        int FilesListWidth { get; }
        string DirectoryTextBox { get; set; }
        /// <summary>
        /// The grid's rows are passed as one object array per row, for the grid whose Name, Range
        /// and Keep headers are set above.
        /// </summary>
        List<object[]> DataGridRows { get; set; }
        string TemplateTextBox { get; set; }
        string SheetTextBox { get; set; }


    }
}
