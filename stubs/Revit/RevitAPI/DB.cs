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
    public enum ViewType { FloorPlan, ThreeD }
    public enum ViewDetailLevel { Coarse, Medium, Fine }
    public enum BuiltInCategory { INVALID, OST_Cameras, OST_Ceilings, OST_DoorTags, OST_Doors, OST_Floors, OST_Levels, OST_LightingFixtures, OST_Mass, OST_MassFloor, OST_MassZone, OST_RoofSoffit, OST_Roofs, OST_Stairs, OST_StructuralColumns, OST_Views, OST_Walls, OST_Windows, OST_Rooms, OST_MEPSpaces, OST_CurtainWallPanels, OST_CurtainWallMullions, OST_GenericModel }
    public enum BuiltInParameter { INVALID, ELEM_NAME_PARAM, IMPORT_SYMBOL_NAME, ROOM_PHASE }
    public enum BuiltInParameterGroup { INVALID, PG_IDENTITY_DATA, PG_GEOMETRY, PG_DATA }
    public enum SpatialElementBoundaryLocation { Finish, Center, CoreBoundary, CoreCenter }
    public enum UnitSymbolType { UST_NONE, UST_M, UST_FT, UST_DEGREE_SYMBOL }
    public enum UnitType { UT_Length, UT_Angle, UT_Area, UT_Volume }
    public enum DisplayUnitType { DUT_GENERAL, DUT_METERS, DUT_CENTIMETERS, DUT_MILLIMETERS, DUT_METERS_CENTIMETERS, DUT_DECIMAL_FEET, DUT_FEET_FRACTIONAL_INCHES, DUT_DECIMAL_INCHES, DUT_FRACTIONAL_INCHES, DUT_DECIMAL_DEGREES, DUT_RADIANS }
    public enum StorageType { None, Integer, Double, String, ElementId }
    public enum ParameterType { Invalid, Text, Integer, Number, Length, Area, Volume, Angle, YesNo }
    public enum SubfaceType { Top, Bottom, Side }
    public enum FailureProcessingResult { Continue, ProceedWithCommit, ProceedWithRollBack }
    public enum BooleanOperationsType { Union, Difference, Intersect }
    public enum ShellLayerType { Exterior, Interior }
}

namespace Autodesk.Revit.DB.Analysis
{
    using Autodesk.Revit.DB;
    public class EnergyAnalysisDetailModel : Element { }
    public class EnergyAnalysisDetailModelOptions { }
    public class EnergyAnalysisSpace : Element { }
    public class EnergyAnalysisSurface : Element { }
    public enum EnergyAnalysisSurfaceType { Roof, ExteriorWall, InteriorWall, Ceiling, InteriorFloor, SlabOnGrade, Underground, Air, Shading }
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
    public enum AccessLevel { Public, Vendor, Application }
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
    public enum RevitAPIEventStatus { Succeeded, Failed, Cancelled }
}

namespace Autodesk.Revit.ApplicationServices
{
    using Autodesk.Revit.DB;
    public class ControlledApplication { }
    public class Application { }
    public enum LanguageType { Unknown, English_USA, German, Spanish, French, Italian, Dutch, Chinese_Simplified, Chinese_Traditional, Japanese, Korean, Russian, Czech, Polish, Hungarian, Brazilian_Portuguese, English_GB }
    public enum ProductType { Unknown, Revit, LT }
}

namespace Autodesk.Revit.Attributes
{
    using Autodesk.Revit.DB;
    public class TransactionAttribute : System.Attribute { public TransactionAttribute(TransactionMode mode) { Mode = mode; } public TransactionMode Mode { get; } }
    public class RegenerationAttribute : System.Attribute { public RegenerationAttribute(RegenerationOption option) { Option = option; } public RegenerationOption Option { get; } }
    public enum TransactionMode { Manual, ReadOnly }
    public enum RegenerationOption { Manual }
}
namespace Autodesk.Revit.Exceptions { public class ArgumentException : System.ArgumentException { } }
