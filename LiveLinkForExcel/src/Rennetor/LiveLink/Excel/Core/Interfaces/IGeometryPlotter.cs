 /*
  * Extends ICommand with only a read-only PlotGeomTag string.
  */
 namespace Rennetor.LiveLink.Excel.Core.Interfaces
{
    public interface IGeometryPlotter : ICommand
    {
        string PlotGeomTag { get; }
    }
}
