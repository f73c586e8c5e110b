/*
 * Reads a file path stored in the model cell's comment. It finds the cell through the Excel
 * helper, parses the comment text as properties and returns the "filename" entry, but only if that
 * path exists on disk; otherwise it returns an empty string.
 */
using System;
using System.IO;
using Rennetor.LiveLink.Excel.Core.Interfaces;
using Microsoft.Office.Interop.Excel;

namespace Rennetor.LiveLink.Excel.Core
{
    public class FileNameCommentResolver : IFileNameCommentResolver
    {
        private readonly IExcelUtil _ExcelUtil;
        private readonly IPropertiesUtil _PropertiesUtil;

        /// <summary>
        /// Set on every GetFilenameFromComment call, so it reflects only the latest lookup; it
        /// stays false before the first call.
        /// </summary>
        public bool ModelCellFound { get; private set; }

        public FileNameCommentResolver(IExcelUtil excelUtil, IPropertiesUtil propertiesUtil)
        {
            if(excelUtil == null)
            {
                throw new ArgumentNullException("excelUtil");
            }
            if (propertiesUtil == null)
            {
                throw new ArgumentNullException("propertiesUtil");
            }

            _ExcelUtil = excelUtil;
            _PropertiesUtil = propertiesUtil;
        }

        /// <summary>
        /// Loads comment string from modelcell in Excel, extracts filename property,
        /// and returns result as string. Returns empty string if not found.
        /// </summary>
        /// <returns>Filename in excelutil properties comment. Empty if not found.</returns>
        public string GetFilenameFromComment()
        {
            string result = String.Empty;

            Range modelcell = _ExcelUtil.FindModelCell(true);
            ModelCellFound = (modelcell != null);

            IPropertiesUtil filenameUtil = null;
            if (modelcell != null) 
            {
                string comment = _ExcelUtil.GetComment(modelcell);
                // The comment is parsed by a new PropertiesUtil built from that text.
                filenameUtil = new PropertiesUtil(comment);
                result = filenameUtil.Get("filename");
                // File.Exists is false for a null or nonexistent path, so either case ends as the
                // empty string.
                if (!File.Exists(result))
                {
                    result = String.Empty;
                }
            }

            return result;
        }
    }
}
