/*
 * Fixed settings are exposed as get-only properties, so callers can read them but not change them
 * through this interface, and ICoreServiceBuilder.CreateConstants is the factory that returns an
 * instance. Four members are ints: BitmapDefaultHeight, BitmapDefaultWidth, NameRangePadding and
 * SolverSweepMaxElements. Every other member is a string.
 */
namespace Rennetor.LiveLink.Excel.Core.Interfaces
{
    public interface IConstants
    {
        int BitmapDefaultHeight { get; }
        int BitmapDefaultWidth { get; }
        string RennetorConnectString { get; }
        string RennetorHelpdeskHelpFile { get; }
        string RennetorInstalledRoot { get; }
        string RennetorServerProcessName { get; }
        string RennetorV { get; }
        string RennetorVersionRegistry { get; }
        string ExcelCustomUIXMLSchema { get; }
        string LiveLinkForExcelHtmlHelpIndex { get; }
        string LiveLinkVersion { get; }
        string RibbonTabText { get; }
        string MeshTag { get; }
        /// <summary>
        /// Format and Properties members come in pairs sharing a suffix: Tables, Derived,
        /// Evalpoint, Interpolation and Particle.
        /// </summary>
        string FormatTables { get; }
        string PropertiesTables { get; }
        string FormatDerived { get; }
        string PropertiesDerived { get; }
        string FormatEvalpoint { get; }
        string PropertiesEvalpoint { get; }
        string FormatInterpolation { get; }
        string PropertiesInterpolation { get; }
        string FormatParticle { get; }
        string PropertiesParticle { get; }
        /// <summary>
        /// The Material members pair the same way, MaterialFormatX with MaterialPropertiesX, for
        /// Name, Property, Property2 and ModelInput.
        /// </summary>
        string MaterialPropertiesName { get; }
        string MaterialFormatProperty { get; }
        string MaterialFormatName { get; }
        string MaterialFormatProperty2 { get; }
        string MaterialPropertiesProperty { get; }
        string MaterialPropertiesProperty2 { get; }
        string MaterialFormatModelInput { get; }
        string MaterialPropertiesModelInput { get; }
        int NameRangePadding { get; }
        string NameRangePrefix { get; }
        int SolverSweepMaxElements { get; }
        string ParameterExpressionError { get; }
        string ModelInputsFile { get; }
        string MaterialPropertiesDataFile { get; }
        string RennetorModelComment { get; }
        string RennetorModelAndRangeComment { get; }
        string RennetorOnlineDocumentation { get; }
    }
}
