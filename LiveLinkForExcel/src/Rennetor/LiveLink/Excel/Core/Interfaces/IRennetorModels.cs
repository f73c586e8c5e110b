using Microsoft.Office.Interop.Excel;
using Worksheet = Microsoft.Office.Interop.Excel.Worksheet;

namespace Rennetor.LiveLink.Excel.Core.Interfaces
{
    public interface IRennetorModels
    {
        IRennetorModelInfo Add(IRennetorModelService rennetorModelService, Workbook workBook,Worksheet workSheet);
        void ClearModels();
        IRennetorModelService GetCurrentModel();
        IRennetorModelInfo GetCurrentModelInfo();
        IRennetorModelInfo GetModel(Workbook workBook);
        IRennetorModelInfo GetModel(Worksheet workSheet);
        void Remove(IRennetorModelService model);
        /// <summary>
        /// Takes the concrete RennetorModelInfo rather than the interface, so no other
        /// IRennetorModelInfo implementation can be made current.
        /// </summary>
        void SetCurrentModelInfo(RennetorModelInfo modelInfo);
        string GetUniqueModelTag(string tag);
    }
}
