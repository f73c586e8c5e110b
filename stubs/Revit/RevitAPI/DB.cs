// Stand-in for the CAD host API (the types the Revit add-in names). Members are in the other files.

namespace Autodesk.Revit.DB
{
    public partial class Element { }
    public partial class ElementId { }
    public partial class XYZ { }
    public partial class Document { }
    public partial class HostObject : Element { }
    public partial class Wall : HostObject { }
    public partial class Floor : HostObject { }
    public partial class Ceiling : HostObject { }
    public partial class RoofBase : HostObject { }
    public partial class FamilyInstance : Element { }
    public partial class SpatialElement : Element { }
    public partial class Level : Element { }
    public partial class View : Element { }
    public class View3D : View { }
    public partial class ElementType : Element { }
    public partial class ViewFamilyType : ElementType { }
    public partial class WallType : ElementType { }
    public partial class FamilySymbol : ElementType { }
    public partial class Family : Element { }
    public partial class Phase : Element { }
    public partial class SelectionFilterElement : Element { }
    public partial class ModelCurve : Element { }
    public partial class FreeFormElement : Element { }
    public partial class Form : Element { }
    public partial class Opening : Element { }
    public partial class GeometryObject { }
    public partial class Solid : GeometryObject { }
    public partial class Face : GeometryObject { }
    public partial class PlanarFace : Face { }
    public partial class FaceArray { }
    public partial class Curve : GeometryObject { }
    public partial class Line : Curve { }
    public partial class Edge : GeometryObject { }
    public partial class GeometryElement : GeometryObject { }
    public partial class GeometryInstance : GeometryObject { }
    public partial class CurveArray { }
    public partial class CurveLoop { }
    public partial class EdgeArray { }
    public partial class ReferenceArray { }
    public partial class Reference { }
    public partial class Options { }
    public partial class Transaction { }
    public partial class Parameter { }
    public partial class Definition { }
    public partial class Category { }
    public partial class Categories { }
    public partial class CategorySet { }
    public partial class ElementSet { }
    public partial class BoundingBoxXYZ { }
    public partial class Transform { }
    public partial class Plane { }
    public partial class SketchPlane : Element { }
    public partial class LocationPoint : Location { }
    public partial class LocationCurve : Location { }
    public partial class Location { }
    public partial class FilteredElementCollector { }
    public partial class ElementFilter { }
    public partial class ElementCategoryFilter : ElementFilter { }
    public partial class LogicalOrFilter : ElementFilter { }
    public partial class FilterRule { }
    public partial class FilterCategoryRule : FilterRule { }
    public partial class SpatialElementBoundaryOptions { }
    public partial class SpatialElementGeometryCalculator { }
    public partial class SpatialElementGeometryResults { }
    public partial class SpatialElementBoundarySubface { }
    public partial class BoundarySegment { }
    public partial class FailuresAccessor { }
    public partial class FailureMessageAccessor { }
    public partial interface IFailuresPreprocessor { }
    public partial class Units { }
    public partial class FormatOptions { }
    public partial class UnitUtils { }
    public partial class LabelUtils { }
    public partial class BooleanOperationsUtils { }
    public partial class GeometryCreationUtilities { }
    public partial class SolidUtils { }
    public partial class HostObjectUtils { }
    public partial class SaveAsOptions { }
    public partial class SATExportOptions { }
    public partial class FamilyManager { }
    public partial class CurtainGrid { }
    public partial class ProjectInfo : Element { }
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
    public partial class EnergyAnalysisDetailModel : Element { }
    public partial class EnergyAnalysisDetailModelOptions { }
    public partial class EnergyAnalysisSpace : Element { }
    public partial class EnergyAnalysisSurface : Element { }
    public enum EnergyAnalysisSurfaceType { Roof, ExteriorWall, InteriorWall, Ceiling, InteriorFloor, SlabOnGrade, Underground, Air, Shading }
    public partial class AnalysisDisplayStyle : Element { }
}

namespace Autodesk.Revit.DB.Architecture
{
    using Autodesk.Revit.DB;
    public partial class Room : SpatialElement { }
    public partial class Stairs : Element { }
}

namespace Autodesk.Revit.DB.Mechanical
{
    using Autodesk.Revit.DB;
    public partial class Space : SpatialElement { }
}

namespace Autodesk.Revit.DB.ExtensibleStorage
{
    using Autodesk.Revit.DB;
    public partial class Schema { }
    public partial class SchemaBuilder { }
    public partial class Entity { }
    public partial class Field { }
    public partial class DataStorage : Element { }
    public enum AccessLevel { Public, Vendor, Application }
}

namespace Autodesk.Revit.DB.Events
{
    using Autodesk.Revit.DB;







    public enum RevitAPIEventStatus { Succeeded, Failed, Cancelled }
}

namespace Autodesk.Revit.ApplicationServices
{
    using Autodesk.Revit.DB;
    public partial class ControlledApplication { }
    public partial class Application { }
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
