/*
 * Declares material calls over Excel interop. They include bool checks on a Range, creation with
 * an append flag or from an array of data file names, and three export calls. It also declares a
 * sheet read returning bool, comment writers that take an IDialogProperties, and a settable list
 * of IDialogProperties.
 */
using Microsoft.Office.Interop.Excel;
using System.Collections.Generic;

namespace Rennetor.LiveLink.Excel.Core.Interfaces
{
    public interface IMaterialUtil
    {
        bool CheckRennetor();

        bool CheckNames(Range range);

        void Create(bool append);

        void CreateBatch(string[] dataFilenames);

        void ExportConstantData();

        void ExportData();

        void ExportFieldData();

        string GetMaterialFilesPath();

        void MaterialCreate(bool append);

        bool ReadSheetData();

        void SetCommentModelInput(Range range, string cellContent, IDialogProperties dialogProperties);

        void SetCommentName(Range range, string val, string name);

        void SetCommentProp(Range range, string cellContent, IDialogProperties dialogProperties);

        void SetMaterialFilename(string fileName);

        IList<IDialogProperties> Properties { get; set; }

        void MaterialMultiCreate(string[] dataFilenames);

        bool CheckProps(Range range);
    }
}
