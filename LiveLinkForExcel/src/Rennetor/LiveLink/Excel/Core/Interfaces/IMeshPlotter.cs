/*
 * Declares a read-only PlotGroupTag and a Plot call that takes a model service and a tag string.
 */
using Rennetor.LiveLink.Excel.Core;

namespace Rennetor.LiveLink.Excel.Core.Interfaces
{
    public interface IMeshPlotter
    {
        string PlotGroupTag { get; }

        void Plot(IRennetorModelService rennetorModelService, string tag);
    }
}
