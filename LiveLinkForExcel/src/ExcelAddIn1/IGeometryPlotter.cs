/*
 * Declares a command that exposes the tag string of its geometry plot.
 */
namespace ExcelAddIn1
{
    public interface IGeometryPlotter : ICommand
    {
        string PlotGeomTag { get; }
    }
}
