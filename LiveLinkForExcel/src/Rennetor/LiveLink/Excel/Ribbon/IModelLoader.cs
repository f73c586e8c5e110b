/*
 * Loads a model either from a filename, with a flag for whether a model cell was found, or from an
 * existing model service, and exposes a model service together with Row and Column.
 */
using System;
using Communication;
using Rennetor.LiveLink.Excel.Core.Interfaces;

namespace Rennetor.LiveLink.Excel.Ribbon
{
    public interface IModelLoader
    {
        IRennetorModelService RennetorModelService { get; }
        Boolean LoadModel(string filename, bool modelCellFound);
        Boolean LoadModel(IRennetorModelService model);
        int Row { get; }
        int Column { get; }
    }
}
