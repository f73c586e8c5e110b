/*
 * Declares material data operations on the workbook. These check name and property ranges, read
 * sheet data, and create material files anew, in append mode or from several data files. They also
 * export constant and field data and write the cell comments that link ranges to names, properties
 * and model inputs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Office = Microsoft.Office.Core;
using Excel = Microsoft.Office.Interop.Excel;

namespace ExcelAddIn1
{
    public interface IMaterialUtil
    {
        bool CheckRennetor();
        bool CheckNames(Excel.Range range);
        void Create(bool append);
        void CreateBatch(string[] dataFilenames);
        void ExportConstantData();
        void ExportData();
        void ExportFieldData();
        string GetMaterialFilesPath();
        void MaterialCreate(bool append);
        bool ReadSheetData();
        /// <summary>
        /// Both comment writers take the cell content and an IDialogProperties entry, the same type
        /// listed in Properties.
        /// </summary>
        void SetCommentModelInput(Excel.Range range, string cellContent, IDialogProperties dialogProperties);
        void SetCommentName(Excel.Range range, string val, string name);
        void SetCommentProp(Excel.Range range, string cellContent, IDialogProperties dialogProperties);
        void SetMaterialFilename(string fileName);
        IList<IDialogProperties> Properties { get; set; }
        void MaterialMultiCreate(string[] dataFilenames);
        bool CheckProps(Excel.Range range);
    }

}
