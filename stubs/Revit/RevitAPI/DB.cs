// Stand-in for the CAD host's database API: round 1 declarations.

namespace Autodesk.Revit.DB
{
    public class Element { }
    public class ElementId { }
    public class XYZ { }
    public class Document { }
    public class HostObject : Element { }
    public class Wall : HostObject { }
    public class Floor : HostObject { }
    public class Ceiling : HostObject { }
    public class RoofBase : HostObject { }
    public class FamilyInstance : Element { }
    public class SpatialElement : Element { }
    public class Level : Element { }
    public class View : Element { }
    public class View3D : View { }
    public class ElementType : Element { }
    public class ViewFamilyType : ElementType { }
    public class WallType : ElementType { }
    public class FamilySymbol : ElementType { }
    public class Family : Element { }
    public class Phase : Element { }
    public class SelectionFilterElement : Element { }
    public class ModelCurve : Element { }
    public class FreeFormElement : Element { }
    public class Form : Element { }
    public class Opening : Element { }
    public class GeometryObject { }
    public class Solid : GeometryObject { }
    public class Face : GeometryObject { }
    public class PlanarFace : Face { }
    public class Curve : GeometryObject { }
    public class Line : Curve { }
    public class Edge : GeometryObject { }
    public class GeometryElement : GeometryObject { }
    public class GeometryInstance : GeometryObject { }
    public class CurveArray { }
    public class CurveLoop { }
    public class EdgeArray { }
    public class ReferenceArray { }
    public class Reference { }
    public class Options { }
    public class Transaction { }
    public class Parameter { }
    public class Definition { }
    public class Category { }
    public class Categories { }
    public class CategorySet { }
    public class ElementSet { }
    public class BoundingBoxXYZ { }
    public class Transform { }
    public class Plane { }
    public class SketchPlane : Element { }
    public class LocationPoint : Location { }
    public class LocationCurve : Location { }
    public class Location { }
    public class FilteredElementCollector { }
    public class ElementFilter { }
    public class ElementCategoryFilter : ElementFilter { }
    public class LogicalOrFilter : ElementFilter { }
    public class FilterRule { }
    public class FilterCategoryRule : FilterRule { }
    public class SpatialElementBoundaryOptions { }
    public class SpatialElementGeometryCalculator { }
    public class SpatialElementGeometryResults { }
    public class SpatialElementBoundarySubface { }
    public class BoundarySegment { }
    public class FailuresAccessor { }
    public class FailureMessageAccessor { }
    public interface IFailuresPreprocessor { }
    public class Units { }
    public class FormatOptions { }
    public class UnitUtils { }
    public class LabelUtils { }
    public class BooleanOperationsUtils { }
    public class GeometryCreationUtilities { }
    public class SolidUtils { }
    public class HostObjectUtils { }
    public class SaveAsOptions { }
    public class SATExportOptions { }
    public class FamilyManager { }
    public class CurtainGrid { }
    public class ProjectInfo : Element { }
    public enum ViewType { }
    public enum ViewDetailLevel { }
    public enum BuiltInCategory { }
    public enum BuiltInParameter { }
    public enum BuiltInParameterGroup { }
    public enum SpatialElementBoundaryLocation { }
    public enum UnitSymbolType { }
    public enum UnitType { }
    public enum DisplayUnitType { }
    public enum StorageType { }
    public enum ParameterType { }
    public enum SubfaceType { }
    public enum FailureProcessingResult { }
    public enum BooleanOperationsType { }
    public enum ShellLayerType { }
}

namespace Autodesk.Revit.DB.Analysis
{
    using Autodesk.Revit.DB;
    public class EnergyAnalysisDetailModel : Element { }
    public class EnergyAnalysisDetailModelOptions { }
    public class EnergyAnalysisSpace : Element { }
    public class EnergyAnalysisSurface : Element { }
    public enum EnergyAnalysisSurfaceType { }
    public class AnalysisDisplayStyle : Element { }
}

namespace Autodesk.Revit.DB.Architecture
{
    using Autodesk.Revit.DB;
    public class Room : SpatialElement { }
    public class Stairs : Element { }
}

namespace Autodesk.Revit.DB.Mechanical
{
    using Autodesk.Revit.DB;
    public class Space : SpatialElement { }
}

namespace Autodesk.Revit.DB.ExtensibleStorage
{
    using Autodesk.Revit.DB;
    public class Schema { }
    public class SchemaBuilder { }
    public class Entity { }
    public class Field { }
    public class DataStorage : Element { }
    public enum AccessLevel { }
}

namespace Autodesk.Revit.DB.Events
{
    using Autodesk.Revit.DB;
    public class DocumentCreatedEventArgs { }
    public class DocumentOpenedEventArgs { }
    public class DocumentChangedEventArgs { }
    public class DocumentClosedEventArgs { }
    public class DocumentClosingEventArgs { }
    public class DocumentSavedAsEventArgs { }
    public class DocumentSavingAsEventArgs { }
    public enum RevitAPIEventStatus { }
}

namespace Autodesk.Revit.ApplicationServices
{
    using Autodesk.Revit.DB;
    public class ControlledApplication { }
    public class Application { }
    public enum LanguageType { }
    public enum ProductType { }
}

namespace Autodesk.Revit.Attributes
{
    using Autodesk.Revit.DB;
    public class TransactionAttribute : System.Attribute { }
    public class RegenerationAttribute : System.Attribute { }
    public enum TransactionMode { }
    public enum RegenerationOption { }
}
namespace Autodesk.Revit.Exceptions { public class ArgumentException : System.ArgumentException { } }
