/*
 * Groups the tasks for each result type that fill an Excel Range. Each of the five methods takes
 * the target Range and an IRennetorModelService. Each also takes identifiers for what to fetch,
 * such as a tag, expression, dataset or index. All five return void, so any output has to reach
 * the caller through the Range or the service.
 */
using System;
using Microsoft.Office.Interop.Excel;

namespace ExcelAddIn1
{
    /// <summary>
    /// Interface to encapsulate the tasks related to a result type
    /// </summary>
    public interface IResultAction
    {
        void DerivedAction(Range range, IRennetorModelService rennetorModelService, string numericalTag);

        void EvalPointAction(Range range, IRennetorModelService rennetorModelService, string expr, string dataset, int[] idxp1);

        void InterpolationAction(Range range, IRennetorModelService rennetorModelService, string text_range, string datasetTag, string text_expr, int paramidx, bool includeHeader);

        void ParticleAction(Range range, IRennetorModelService rennetorModelService, string datasetTag, int position, int velocity, string expr, int number);

        void TableAction(Range range, IRennetorModelService rennetorModelService, string tableTag);
    }
}
