/*
 * Pairs a model service with its file name, GUID, tag, and Excel workbook and worksheet.
 * ModelImage is the only settable member.
 */
using Microsoft.Office.Interop.Excel;

namespace Rennetor.LiveLink.Excel.Core.Interfaces
{
    public interface IRennetorModelInfo
    {
        string Filename { get; }
        string Guid { get; }
        IRennetorModelService RennetorModelService { get; }
        string Tag {get;} 
        IImageProxy ModelImage { get; set; } 
        string ToString();
        string WorkbookName { get; }
        string WorksheetName { get; }
        Worksheet WS { get; }
    }
}
