// Stand-in for the CAD host's document model: elements with ids, unique ids, categories and
// parameters held in memory by their document; transactions only check that they are open.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class ElementId : IEquatable<ElementId>, IComparable<ElementId>
    {
        public static readonly ElementId InvalidElementId = new ElementId(-1);
        public ElementId(int id) { IntegerValue = id; }
        public ElementId(BuiltInCategory category) { IntegerValue = (int)category; }
        public int IntegerValue { get; }
        public bool Equals(ElementId other) => other is object && other.IntegerValue == IntegerValue;
        public override bool Equals(object obj) => Equals(obj as ElementId);
        public override int GetHashCode() => IntegerValue;
        public int CompareTo(ElementId other) => IntegerValue.CompareTo(other.IntegerValue);
        public override string ToString() => IntegerValue.ToString();
        public static bool operator ==(ElementId a, ElementId b) => a is null ? b is null : a.Equals(b);
        public static bool operator !=(ElementId a, ElementId b) => !(a == b);
    }

    public partial class Category
    {
        public Category(BuiltInCategory category, string name) { Id = new ElementId(category); Name = name; }
        public ElementId Id { get; }
        public string Name { get; }
        public bool AllowsVisibilityControl => true;
        public bool get_AllowsVisibilityControl(View view) => true;
        public void set_Visible(View view, bool visible) { view.CategoryVisibility[Id] = visible; }
    }

    public partial class Definition
    {
        public Definition(string name, ParameterType parameterType, UnitType unitType, BuiltInParameterGroup group)
        {
            Name = name; ParameterType = parameterType; UnitType = unitType; ParameterGroup = group;
        }
        public string Name { get; }
        public ParameterType ParameterType { get; }
        public UnitType UnitType { get; }
        public BuiltInParameterGroup ParameterGroup { get; }
    }

    /// <summary>
    /// A value of an element: lengths and angles are kept in internal units (feet, radians).
    /// </summary>
    public partial class Parameter
    {
        private object value;
        private static int nextId = 1;

        public Parameter(Element element, Definition definition, StorageType storageType, object value, DisplayUnitType displayUnitType = DisplayUnitType.DUT_GENERAL)
        {
            Element = element; Definition = definition; StorageType = storageType; this.value = value;
            DisplayUnitType = displayUnitType; Id = new ElementId(nextId++);
        }

        public Element Element { get; }
        public Definition Definition { get; }
        public StorageType StorageType { get; }
        public DisplayUnitType DisplayUnitType { get; }
        public ElementId Id { get; }
        public bool IsReadOnly { get; set; }
        public bool HasValue => value != null;
        public double AsDouble() => value is double d ? d : 0.0;
        public int AsInteger() => value is int i ? i : 0;
        public string AsString() => value as string;
        public ElementId AsElementId() => value as ElementId ?? ElementId.InvalidElementId;
        public string AsValueString()
        {
            if (StorageType == StorageType.Double)
                return UnitUtils.ConvertFromInternalUnits(AsDouble(), DisplayUnitType).ToString(System.Globalization.CultureInfo.InvariantCulture);
            return value?.ToString();
        }
        public bool Set(double v) { return SetValue(v); }
        public bool Set(int v) { return SetValue(v); }
        public bool Set(string v) { return SetValue(v); }
        public bool Set(ElementId v) { return SetValue(v); }
        private bool SetValue(object v)
        {
            if (IsReadOnly) return false;
            Element.Document?.CheckModifiable();
            value = v;
            Element.Document?.MarkModified(Element);
            return true;
        }
    }

    public partial class ParameterSet : IEnumerable
    {
        private readonly List<Parameter> parameters;
        public ParameterSet(IEnumerable<Parameter> parameters) { this.parameters = parameters.ToList(); }
        public int Size => parameters.Count;
        public IEnumerator GetEnumerator() => parameters.GetEnumerator();
    }

    public partial class ParameterMap : IEnumerable
    {
        private readonly List<Parameter> parameters;
        public ParameterMap(IEnumerable<Parameter> parameters) { this.parameters = parameters.ToList(); }
        public int Size => parameters.Count;
        public bool Contains(string name) => parameters.Any(p => p.Definition.Name == name);
        public Parameter get_Item(string name) => parameters.FirstOrDefault(p => p.Definition.Name == name);
        public IEnumerator GetEnumerator() => parameters.GetEnumerator();
    }

    public partial class Element : IDisposable
    {
        internal readonly List<Parameter> parameterList = new List<Parameter>();
        internal readonly Dictionary<Guid, ExtensibleStorage.Entity> entities = new Dictionary<Guid, ExtensibleStorage.Entity>();

        public Document Document { get; internal set; }
        public ElementId Id { get; internal set; } = ElementId.InvalidElementId;
        public string UniqueId { get; internal set; }
        public virtual string Name { get; set; } = string.Empty;
        public Category Category { get; set; }
        public ElementId LevelId { get; set; } = ElementId.InvalidElementId;
        public Location Location { get; set; }
        public ElementId TypeId { get; set; } = ElementId.InvalidElementId;
        public bool IsHidden(View view) => view.HiddenElements.Contains(Id);
        public bool IsExternalFileReference() => false;

        /// <summary>The solids of the element, as the example built them.</summary>
        public GeometryElement Geometry { get; set; } = new GeometryElement();
        public GeometryElement get_Geometry(Options options) => Geometry;
        public BoundingBoxXYZ get_BoundingBox(View view) => Geometry.GetBoundingBox();
        public ElementId GetTypeId() => TypeId;
        public ElementOnPhaseStatus GetPhaseStatus(ElementId phaseId) => ElementOnPhaseStatus.Existing;

        public Parameter AddParameter(string name, StorageType storageType, object value, ParameterType parameterType = ParameterType.Number, UnitType unitType = UnitType.UT_Length, DisplayUnitType displayUnitType = DisplayUnitType.DUT_GENERAL, BuiltInParameterGroup group = BuiltInParameterGroup.PG_DATA)
        {
            var parameter = new Parameter(this, new Definition(name, parameterType, unitType, group), storageType, value, displayUnitType);
            parameterList.Add(parameter);
            return parameter;
        }

        public ParameterSet Parameters => new ParameterSet(parameterList);
        public ParameterMap ParametersMap => new ParameterMap(parameterList);
        public Parameter LookupParameter(string name) => parameterList.FirstOrDefault(p => p.Definition.Name == name);
        public Parameter get_Parameter(BuiltInParameter parameter)
        {
            if (parameter == BuiltInParameter.ELEM_NAME_PARAM) return new Parameter(this, new Definition("Name", ParameterType.Text, UnitType.UT_Length, BuiltInParameterGroup.PG_IDENTITY_DATA), StorageType.String, Name);
            return parameterList.FirstOrDefault(p => p.Definition.Name == parameter.ToString());
        }

        public ExtensibleStorage.Entity GetEntity(ExtensibleStorage.Schema schema)
            => entities.TryGetValue(schema.GUID, out var entity) ? entity : new ExtensibleStorage.Entity();
        public void SetEntity(ExtensibleStorage.Entity entity)
        {
            Document?.CheckModifiable();
            entities[entity.Schema.GUID] = entity;
        }
        public bool DeleteEntity(ExtensibleStorage.Schema schema)
        {
            Document?.CheckModifiable();
            return entities.Remove(schema.GUID);
        }
        public void Dispose() { }
    }

    public enum ElementOnPhaseStatus { None, Past, Existing, Demolished, New, Future, Temporary }

    public partial class Level
    {
        public double Elevation { get; set; }
    }

    public partial class ProjectInfo { }

    /// <summary>
    /// A model held in memory: its elements by id and unique id, its units and its file.
    /// </summary>
    public partial class Document : IDisposable
    {
        private readonly Dictionary<ElementId, Element> elements = new Dictionary<ElementId, Element>();
        private int nextId = 100000;
        internal Transaction openTransaction;
        internal List<ElementId> added = new List<ElementId>(), modified = new List<ElementId>(), deleted = new List<ElementId>();

        public Document(ApplicationServices.Application application, string title, string pathName = "")
        {
            Application = application; Title = title; PathName = pathName ?? string.Empty;
            ProjectInformation = new ProjectInfo { Name = title };
            Add(ProjectInformation);
        }

        public ApplicationServices.Application Application { get; }
        public string Title { get; set; }
        public string PathName { get; internal set; }
        public bool IsFamilyDocument { get; set; }
        public ProjectInfo ProjectInformation { get; set; }
        public bool IsModifiable => openTransaction != null;
        public bool IsModified { get; internal set; }
        public bool IsReadOnly => false;
        public Units Units { get; set; } = new Units();
        public Units GetUnits() => Units;
        public void SetUnits(Units units) { Units = units; }
        public IEnumerable<Element> Elements => elements.Values;

        /// <summary>Adds an element to the model, giving it the next id and a unique id.</summary>
        public T Add<T>(T element) where T : Element
        {
            element.Document = this;
            element.Id = new ElementId(nextId++);
            element.UniqueId = element.UniqueId ?? Guid.NewGuid().ToString() + "-" + element.Id.IntegerValue.ToString("x8");
            elements[element.Id] = element;
            added.Add(element.Id);
            return element;
        }

        public Element GetElement(ElementId id) => id != null && elements.TryGetValue(id, out var element) ? element : null;
        public Element GetElement(string uniqueId) => elements.Values.FirstOrDefault(e => e.UniqueId == uniqueId);

        public ICollection<ElementId> Delete(ElementId id)
        {
            CheckModifiable();
            if (elements.Remove(id)) { deleted.Add(id); IsModified = true; return new List<ElementId> { id }; }
            return new List<ElementId>();
        }

        internal void CheckModifiable()
        {
            if (openTransaction == null && !IsFamilyDocument)
                throw new Exceptions.ModificationOutsideTransactionException();
        }

        internal void MarkModified(Element element)
        {
            IsModified = true;
            if (!modified.Contains(element.Id)) modified.Add(element.Id);
        }

        public void Save() { SaveAs(PathName); }
        public void SaveAs(string path) { SaveAs(path, null); }
        public void SaveAs(string path, SaveAsOptions options)
        {
            if (!(options?.OverwriteExistingFile ?? true) && System.IO.File.Exists(path) && path != PathName)
                throw new Exceptions.InvalidOperationException("The file exists.");
            System.IO.File.WriteAllText(path, string.Join(Environment.NewLine, elements.Values.Select(e => e.UniqueId + " " + e.Name)));
            PathName = path; Title = System.IO.Path.GetFileName(path); IsModified = false;
        }
        public bool Close() => Close(false);
        public bool Close(bool saveModified) { Application?.CloseDocument(this); return true; }
        public void Dispose() { }
    }

    public partial class Transaction : IDisposable
    {
        private readonly Document document;
        private FailureHandlingOptions failureHandlingOptions = new FailureHandlingOptions();
        public Transaction(Document document) { this.document = document; }
        public Transaction(Document document, string name) : this(document) { }
        public TransactionStatus Start() { document.openTransaction = this; return TransactionStatus.Started; }
        public TransactionStatus Start(string name) => Start();
        public TransactionStatus Commit()
        {
            document.openTransaction = null;
            document.Application?.RaiseDocumentChanged(document);
            return TransactionStatus.Committed;
        }
        public TransactionStatus RollBack() { document.openTransaction = null; return TransactionStatus.RolledBack; }
        public FailureHandlingOptions GetFailureHandlingOptions() => failureHandlingOptions;
        public void SetFailureHandlingOptions(FailureHandlingOptions options) { failureHandlingOptions = options; }
        public void Dispose() { if (document.openTransaction == this) RollBack(); }
    }

    public enum TransactionStatus { Uninitialized, Started, RolledBack, Committed }

    public partial class FailureHandlingOptions
    {
        public IFailuresPreprocessor Preprocessor { get; private set; }
        public FailureHandlingOptions SetFailuresPreprocessor(IFailuresPreprocessor preprocessor) { Preprocessor = preprocessor; return this; }
    }
}

namespace Autodesk.Revit.Exceptions
{
    public class ModificationOutsideTransactionException : System.InvalidOperationException
    {
        public ModificationOutsideTransactionException() : base("The document is modified outside a transaction.") { }
    }
    public class InvalidOperationException : System.InvalidOperationException
    {
        public InvalidOperationException(string message) : base(message) { }
    }
}

namespace Autodesk.Revit.DB
{
    public partial class View
    {
        public HashSet<ElementId> HiddenElements { get; } = new HashSet<ElementId>();
        public Dictionary<ElementId, bool> CategoryVisibility { get; } = new Dictionary<ElementId, bool>();
        public ViewType ViewType { get; set; } = ViewType.ThreeD;
        public ViewDetailLevel DetailLevel { get; set; } = ViewDetailLevel.Medium;
        public Level GenLevel { get; set; }
        public bool CanBePrinted => true;
        public bool GetVisibility(Category category) => category == null || !CategoryVisibility.TryGetValue(category.Id, out var v) || v;
        public void HideElements(ICollection<ElementId> ids) { foreach (var id in ids) HiddenElements.Add(id); }
        public void UnhideElements(ICollection<ElementId> ids) { foreach (var id in ids) HiddenElements.Remove(id); }
    }
}
