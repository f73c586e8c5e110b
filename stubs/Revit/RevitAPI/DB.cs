// Stand-in for the CAD host API (the types the Revit add-in names): enums, attributes, exceptions
// and small value types. The document model, elements, geometry and storage are in the other files.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public enum ViewType { FloorPlan, ThreeD }
    public enum ViewDetailLevel { Coarse, Medium, Fine }
    public enum BuiltInCategory
    {
        INVALID = -1, OST_Cameras = -2000500, OST_Ceilings = -2000038, OST_DoorTags = -2000460, OST_Doors = -2000023, OST_Floors = -2000032,
        OST_Levels = -2000240, OST_LightingFixtures = -2001120, OST_Mass = -2003400, OST_MassFloor = -2003410, OST_MassZone = -2003420,
        OST_RoofSoffit = -2000034, OST_Roofs = -2000035, OST_Stairs = -2000120, OST_StructuralColumns = -2001330, OST_Views = -2000279,
        OST_Walls = -2000011, OST_Windows = -2000014, OST_Rooms = -2000160, OST_MEPSpaces = -2003600, OST_CurtainWallPanels = -2000170,
        OST_CurtainWallMullions = -2000171, OST_GenericModel = -2000151, OST_SWallRectOpening = -2000999, OST_ImportObjectStyles = -2000134
    }
    public enum BuiltInParameter { INVALID, ELEM_NAME_PARAM, IMPORT_SYMBOL_NAME, ROOM_PHASE, STAIRS_BASE_LEVEL_PARAM, STAIRS_TOP_LEVEL_PARAM }
    public enum BuiltInParameterGroup { INVALID, PG_IDENTITY_DATA, PG_GEOMETRY, PG_DATA, PG_CONSTRAINTS }
    public enum SpatialElementBoundaryLocation { Finish, Center, CoreBoundary, CoreCenter }
    public enum StorageType { None, Integer, Double, String, ElementId }
    public enum ParameterType { Invalid, Text, Integer, Number, Length, Area, Volume, Angle, YesNo }
    public enum SubfaceType { Top, Bottom, Side }
    public enum FailureProcessingResult { Continue, ProceedWithCommit, ProceedWithRollBack }
    public enum BooleanOperationsType { Union, Difference, Intersect }
    public enum ShellLayerType { Exterior, Interior }
    public enum SetComparisonResult { LeftEmpty = 1, RightEmpty = 2, BothEmpty = 3, Disjoint = 4, Overlap = 8, Subset = 16, Superset = 32, Equal = 64 }
    public enum ElementOnPhaseStatus { None, Past, Existing, Demolished, New, Future, Temporary }
    public enum MassDisplayTemporaryOverrideType { None, NoOverride = None, ShowMassFormAndFloors, ShowMassForm }
    public enum WallKind { Unknown, Basic, Curtain, Stacked }
    public enum WallFunction { Interior, Exterior, Foundation, Retaining, Soffit, CoreShaft }
    public enum TransactionStatus { Uninitialized, Started, RolledBack, Committed }

    /// <summary>Labels of the parameter groups, as the host shows them.</summary>
    public static class LabelUtils
    {
        /// <summary>
        /// The labels are fixed English text whatever the application's language, while Revit
        /// returns them in the language of its user interface.
        /// </summary>
        public static string GetLabelFor(BuiltInParameterGroup group)
        {
            switch (group)
            {
                case BuiltInParameterGroup.PG_IDENTITY_DATA: return "Identity Data";
                case BuiltInParameterGroup.PG_GEOMETRY: return "Dimensions";
                case BuiltInParameterGroup.PG_CONSTRAINTS: return "Constraints";
                case BuiltInParameterGroup.PG_DATA: return "Data";
                default: return "Other";
            }
        }

        public static string GetLabelFor(UnitSymbolType symbol) => FormatOptions.SymbolText(symbol);
    }

    /// <summary>The parameters of a family document, each with the formula that drives it.</summary>
    public class FamilyManager
    {
        public List<FamilyParameter> Parameters { get; } = new List<FamilyParameter>();
        public FamilyParameter GetAssociatedFamilyParameter(Parameter elementParameter) => Parameters.FirstOrDefault(p => p.Definition.Name == elementParameter.Definition.Name);
    }

    public class FamilyParameter
    {
        public FamilyParameter(Definition definition, string formula) { Definition = definition; Formula = formula; }
        public Definition Definition { get; }
        public string Formula { get; }
    }

    /// <summary>A set of elements, as the host hands it to an external command.</summary>
    public class ElementSet : IEnumerable
    {
        private readonly List<Element> elements = new List<Element>();
        public void Insert(Element element) { elements.Add(element); }
        public int Size => elements.Count;
        public bool IsEmpty => elements.Count == 0;
        public IEnumerator GetEnumerator() => elements.GetEnumerator();
    }

    public class ElementArray : IEnumerable
    {
        private readonly List<Element> elements;
        public ElementArray(IEnumerable<Element> elements) { this.elements = elements.ToList(); }
        public int Size => elements.Count;
        public bool IsEmpty => elements.Count == 0;
        public Element get_Item(int index) => elements[index];
        public IEnumerator GetEnumerator() => elements.GetEnumerator();
    }

    public class CategorySet : IEnumerable
    {
        private readonly List<Category> categories = new List<Category>();
        public void Insert(Category category) { categories.Add(category); }
        public int Size => categories.Count;
        public IEnumerator GetEnumerator() => categories.GetEnumerator();
    }

    public class DocumentSet : IEnumerable
    {
        private readonly List<Document> documents;
        public DocumentSet(IEnumerable<Document> documents) { this.documents = documents.ToList(); }
        public int Size => documents.Count;
        public bool IsEmpty => documents.Count == 0;
        public IEnumerator GetEnumerator() => documents.GetEnumerator();
    }

    public class PhaseArray : IEnumerable
    {
        private readonly List<Phase> phases;
        public PhaseArray(IEnumerable<Phase> phases) { this.phases = phases.ToList(); }
        public int Size => phases.Count;
        public bool IsEmpty => phases.Count == 0;
        public Phase get_Item(int index) => phases[index];
        public IEnumerator GetEnumerator() => phases.GetEnumerator();
    }

    public class SATExportOptions { }

    public class SaveAsOptions
    {
        public bool OverwriteExistingFile { get; set; }
    }

    /// <summary>Whether rooms compute their volumes; one setting per document.</summary>
    public class AreaVolumeSettings
    {
        private static readonly Dictionary<Document, AreaVolumeSettings> settings = new Dictionary<Document, AreaVolumeSettings>();
        private readonly Document document;
        private bool computeVolumes;
        private AreaVolumeSettings(Document document) { this.document = document; }
        public static AreaVolumeSettings GetAreaVolumeSettings(Document document)
        {
            if (!settings.TryGetValue(document, out var s)) settings[document] = s = new AreaVolumeSettings(document);
            return s;
        }
        public bool ComputeVolumes
        {
            get => computeVolumes;
            set { document.CheckModifiable(); computeVolumes = value; }
        }
    }

    /// <summary>Where the project lies on earth; the example sets it.</summary>
    public class ProjectLocation : Element
    {
        public SiteLocation SiteLocation { get; set; } = new SiteLocation();
        public double AngleToTrueNorth { get; set; }
        /// <summary>
        /// The point is ignored and only the angle is set. In Revit the position also gives the
        /// east-west, north-south and elevation offsets for the given point.
        /// </summary>
        public ProjectPosition get_ProjectPosition(XYZ point) => new ProjectPosition(AngleToTrueNorth);
    }

    public class SiteLocation
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double TimeZone { get; set; }
    }

    public class ProjectPosition
    {
        public ProjectPosition(double angle) { Angle = angle; }
        public double Angle { get; }
    }

    /// <summary>Failures posted while a transaction commits; the preprocessor may delete warnings.</summary>
    public class FailuresAccessor
    {
        private readonly List<FailureMessageAccessor> messages;
        public FailuresAccessor(IEnumerable<FailureMessageAccessor> messages) { this.messages = messages.ToList(); }
        public IList<FailureMessageAccessor> GetFailureMessages() => messages.ToList();
        public void DeleteWarning(FailureMessageAccessor message) { messages.Remove(message); }
    }

    public class FailureMessageAccessor
    {
        private readonly FailureDefinitionId id;
        public FailureMessageAccessor(FailureDefinitionId id) { this.id = id; }
        public FailureDefinitionId GetFailureDefinitionId() => id;
    }

    public class FailureDefinitionId : IEquatable<FailureDefinitionId>
    {
        public FailureDefinitionId(Guid guid) { Guid = guid; }
        public Guid Guid { get; }
        public bool Equals(FailureDefinitionId other) => other is object && other.Guid == Guid;
        public override bool Equals(object obj) => Equals(obj as FailureDefinitionId);
        public override int GetHashCode() => Guid.GetHashCode();
        public static bool operator ==(FailureDefinitionId a, FailureDefinitionId b) => a is null ? b is null : a.Equals(b);
        public static bool operator !=(FailureDefinitionId a, FailureDefinitionId b) => !(a == b);
    }

    public interface IFailuresPreprocessor
    {
        FailureProcessingResult PreprocessFailures(FailuresAccessor failuresAccessor);
    }

    public class FailureHandlingOptions
    {
        public IFailuresPreprocessor Preprocessor { get; private set; }
        public FailureHandlingOptions SetFailuresPreprocessor(IFailuresPreprocessor preprocessor) { Preprocessor = preprocessor; return this; }
    }

    public static class BuiltInFailures
    {
        public static class InaccurateFailures
        {
            public static readonly FailureDefinitionId InaccurateMassingSketchLine = new FailureDefinitionId(new Guid("8c1d8c76-0ad0-4f59-9d2e-2b7d49b1c1a4"));
        }
    }
}

namespace Autodesk.Revit.DB.Analysis
{
    public enum EnergyAnalysisSurfaceType { Roof, ExteriorWall, InteriorWall, Ceiling, InteriorFloor, SlabOnGrade, Underground, Air, Shading }
    public enum EnergyAnalysisDetailModelTier { NotComputed, FirstLevelBoundaries, SecondLevelBoundaries, Final }

    /// <summary>Whether the document is in energy modelling mode.</summary>
    public class EnergyDataSettings
    {
        private static readonly Dictionary<Document, EnergyDataSettings> settings = new Dictionary<Document, EnergyDataSettings>();
        public static EnergyDataSettings GetFromDocument(Document document)
        {
            if (!settings.TryGetValue(document, out var s)) settings[document] = s = new EnergyDataSettings();
            return s;
        }
        public bool EnergyModel { get; set; }
    }
}

namespace Autodesk.Revit.ApplicationServices
{
    public enum LanguageType { Unknown, English_USA, German, Spanish, French, Italian, Dutch, Chinese_Simplified, Chinese_Traditional, Japanese, Korean, Russian, Czech, Polish, Hungarian, Brazilian_Portuguese, English_GB }
    public enum ProductType { Unknown, Revit, LT }
}

namespace Autodesk.Revit.DB.Events
{
    public enum RevitAPIEventStatus { Succeeded, Failed, Cancelled }
}

namespace Autodesk.Revit.Attributes
{
    using Autodesk.Revit.DB;
    public class TransactionAttribute : System.Attribute { public TransactionAttribute(TransactionMode mode) { Mode = mode; } public TransactionMode Mode { get; } }
    public class RegenerationAttribute : System.Attribute { public RegenerationAttribute(RegenerationOption option) { Option = option; } public RegenerationOption Option { get; } }
    public enum TransactionMode { Manual, ReadOnly }
    public enum RegenerationOption { Manual }
}

namespace Autodesk.Revit.Exceptions
{
    public class ArgumentException : System.ArgumentException
    {
        public ArgumentException() { }
        public ArgumentException(string message) : base(message) { }
    }
    public class ModificationOutsideTransactionException : System.InvalidOperationException
    {
        public ModificationOutsideTransactionException() : base("The document is modified outside a transaction.") { }
    }
    public class InvalidOperationException : System.InvalidOperationException
    {
        public InvalidOperationException(string message) : base(message) { }
    }
}
