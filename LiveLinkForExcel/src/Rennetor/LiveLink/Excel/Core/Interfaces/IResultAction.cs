/*
 * Pairs each result query of IResultsActionCore with an action that also receives the Excel Range
 * to work on, and makes the whole contract IDisposable.
 */
using System;
using Microsoft.Office.Interop.Excel;

namespace Rennetor.LiveLink.Excel.Core.Interfaces
{
    public interface IResultAction : IResultsActionCore, System.IDisposable
    {
        void DerivedAction(
            Range range, IRennetorModelService rennetorModelService, string numericalTag);

        void EvalPointAction(Range range, IRennetorModelService rennetorModelService, string expr, string dataset, int[] idxp1);

        /// <summary>
        /// Takes the coordinates as text_range text, where GetInterpolation takes a numeric
        /// double[][], and adds an includeHeader flag that the core method lacks.
        /// </summary>
        void InterpolationAction(
            Range range, IRennetorModelService rennetorModelService, string text_range,
            String datasetTag, String text_expr, int paramidx, bool includeHeader);

        void ParticleAction(
            Range range, IRennetorModelService rennetorModelService, string datasetTag, int position,
            int velocity, string expr, int number);

        void TableAction(Range range, IRennetorModelService rennetorModelService, string tableTag);
    }
}
