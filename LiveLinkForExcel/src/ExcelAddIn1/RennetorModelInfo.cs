/*
 * Records which workbook and worksheet a RENNETOR model is linked to, along with the model
 * service, its file path, its tag and a guid supplied by the caller. Every value is captured once
 * in the constructor. The workbook and worksheet names are copied as strings, so later renames are
 * not reflected.
 */
using System;
using Microsoft.Office.Interop.Excel;
using Rennetor.LiveLink.Excel.Core.Interfaces;

namespace Rennetor.LiveLink.Excel.Core
{
    public class RennetorModelInfo : IRennetorModelInfo
    {
        /// <summary>
        /// Held weakly so this record does not keep the worksheet object alive. Once the worksheet
        /// has been collected, WS returns null.
        /// </summary>
        private WeakReference ws;

        public IRennetorModelService RennetorModelService { get; private set; }
        public string WorkbookName { get; private set; }
        public string WorksheetName { get; private set; }
        public string Filename { get; private set; }
        public string Tag { get; private set; }
        public string Guid { get; private set; }

        public Worksheet WS
        {
            get
            {
                return (Worksheet)ws.Target;
            }
        }

        public IImageProxy ModelImage {get; set;}

        public RennetorModelInfo(IRennetorModelService rennetorModelService, Workbook workbook, Worksheet worksheet, string guid)
        {
            #region Check Arguments

            if (rennetorModelService == null)
                throw new ArgumentNullException("rennetorModelService");
            if (workbook == null)
                throw new ArgumentNullException("workbook");
            if (worksheet == null)
                throw new ArgumentNullException("worksheet");

            #endregion Check Arguments

            RennetorModelService = rennetorModelService;
            WorkbookName = workbook.Name;
            WorksheetName = worksheet.Name;
            Filename = RennetorModelService.Model.getFilePath();
            ws = new WeakReference(worksheet);
            Tag = RennetorModelService.Model.tag();
            // The guid is stored as given and, unlike the other arguments, is not checked for
            // null.
            Guid = guid;
        }

        #region Public Interface

        public override string ToString()
        {
            // Produces, for example, "Tag=mod1 Book1:Sheet2" followed by the model's file path.
            return String.Format("Tag={0} {1}:{2} {3}", Tag, WorkbookName, WorksheetName, Filename);
        }

        #endregion
    }
}
