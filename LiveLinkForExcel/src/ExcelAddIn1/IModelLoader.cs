/*
 * Declares loading a model file, given whether a model cell was found, and exposes the model
 * service, Row and Column.
 */
using RallaVik;

namespace ExcelAddIn1
{
    public interface IModelLoader
    {
        IRennetorModelService RennetorModelService { get;  }
        bool LoadModel(string filename, bool modelCellFound);
        int Row { get; }
        int Column { get; }
    }
}
