/*
 * Queries results from a model service for derived values, evaluation points, interpolation,
 * particles and tables. Every Get method returns void, so the only members this contract exposes
 * for reading results are the Data rows and the Headers strings.
 */
using Microsoft.Office.Interop.Excel;

namespace Rennetor.LiveLink.Excel.Core.Interfaces
{
    public interface IResultsActionCore
    {
        double[][] Data { get; }
        string[] Headers { get; }
        void GetDerivedData(IRennetorModelService rennetorModelService, string tag);
        void GetEvalPoint(IRennetorModelService rennetorModelService, string expr, string dataset, int[] idxp1);

        void GetInterpolation(
            double[][] coord, IRennetorModelService rennetorModelService, string datasettag,
            string text_expr, int paramidx);

        void GetParticle(
            IRennetorModelService rennetorModelService, string datasettag, int position, int velocity, string expr,
            int number);

        void GetTableData(IRennetorModelService rennetorModelService, string tag);
    }
}
