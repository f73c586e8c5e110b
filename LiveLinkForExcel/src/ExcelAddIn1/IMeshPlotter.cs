/*
 * Declares plotting a model service under a given tag, and exposes the plot group tag.
 */
using Util;
using RallaVik;
using Office=Microsoft.Office.Core;
using Excel=Microsoft.Office.Interop.Excel;

namespace ExcelAddIn1
{
    public interface IMeshPlotter
    {
        string PlotGroupTag { get; }
        void Plot(IRennetorModelService rennetorModelService , string tag);
    }
}
