// Stand-in for the CAD host's document model: elements with ids, unique ids, categories and
// parameters held in memory by their document; transactions check that a change happens inside one.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

namespace Autodesk.Revit.DB
{
    public class ElementId : IEquatable<ElementId>, IComparable<ElementId>
    {
        public static readonly ElementId InvalidElementId = new ElementId(-1);
        public ElementId(int id) { IntegerValue = id; }
        public ElementId(BuiltInCategory category) { IntegerValue = (int)category; }
        public int IntegerValue { get; }
        public bool Equals(ElementId other) => other is object && other.IntegerValue == IntegerValue;
        public override bool Equals(object obj) => Equals(obj as ElementId);
        public override int GetHashCode() => IntegerValue;
        public int CompareTo(ElementId other) => IntegerValue.CompareTo(other.IntegerValue);
        public override string ToString() => IntegerValue.ToString(CultureInfo.InvariantCulture);
        public static bool operator ==(ElementId a, ElementId b) => a is null ? b is null : a.Equals(b);
        public static bool operator !=(ElementId a, ElementId b) => !(a == b);
    }

    /// <summary>A category of elements; its visibility is kept by each view.</summary>
    public class Category
    {
        public Category(BuiltInCategory category)
        {
            BuiltInCategory = category;
            Id = new ElementId(category);
            // The name is made from the enum name rather than supplied by the host as in Revit:
            // "OST_" is cut off and a space goes before each capital that follows a lower-case
            // letter, so OST_LightingFixtures gives "Lighting Fixtures".
            Name = Regex.Replace(category.ToString().Substring(4), "(?<=[a-z])([A-Z])", " $1");
        }
        public BuiltInCategory BuiltInCategory { get; }
        public ElementId Id { get; }
        public string Name { get; }
        /// <summary>
        /// Every category reports that its visibility can be controlled, whereas in Revit this
        /// differs from category to category.
        /// </summary>
        public bool AllowsVisibilityControl => true;
        public bool get_AllowsVisibilityControl(View view) => true;
        public void set_Visible(View view, bool visible) { view.Document?.CheckModifiable(); view.CategoryVisibility[Id] = visible; }
    }

    /// <summary>The categories of one document, one per built-in category.</summary>
    public class Categories : IEnumerable
    {
        private readonly Dictionary<BuiltInCategory, Category> categories = Enum.GetValues(typeof(BuiltInCategory)).Cast<BuiltInCategory>()
            .Where(c => c != BuiltInCategory.INVALID).Distinct().ToDictionary(c => c, c => new Category(c));
        public Category get_Item(BuiltInCategory category) => categories[category];
        [System.Runtime.CompilerServices.IndexerName("Items")]
        public Category this[BuiltInCategory category] => categories[category];
        public int Size => categories.Count;
        public IEnumerator GetEnumerator() => categories.Values.GetEnumerator();
    }

    public class Settings
    {
        public Categories Categories { get; } = new Categories();
    }

    public class Definition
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
    /// A value of an element: lengths and angles are kept in internal units (feet, radians) and
    /// shown in the display unit that the document's units give their unit type.
    /// </summary>
    public class Parameter
    {
        private object value;
        private static int nextId = 1;

        public Parameter(Element element, Definition definition, StorageType storageType, object value)
        {
            Element = element; Definition = definition; StorageType = storageType; this.value = value;
            Id = new ElementId(nextId++);
        }

        public Element Element { get; }
        public Definition Definition { get; }
        public StorageType StorageType { get; }
        public ElementId Id { get; }
        public bool IsReadOnly { get; set; }
        public bool HasValue => value != null;

        public DisplayUnitType DisplayUnitType
        {
            get
            {
                var unitType = Definition.UnitType;
                if (StorageType != StorageType.Double || Element?.Document == null || (unitType != UnitType.UT_Length && unitType != UnitType.UT_Angle))
                    return DisplayUnitType.DUT_GENERAL;
                return Element.Document.GetUnits().GetFormatOptions(unitType).DisplayUnits;
            }
        }

        public double AsDouble() => value is double d ? d : 0.0;
        public int AsInteger() => value is int i ? i : 0;
        public string AsString() => value as string;
        public ElementId AsElementId() => value as ElementId ?? ElementId.InvalidElementId;

        /// <summary>The value in its display unit, followed by the unit's symbol when the document shows one.</summary>
        public string AsValueString()
        {
            if (StorageType != StorageType.Double) return value?.ToString();
            var display = DisplayUnitType;
            // The value is rounded to six decimal places, not to the accuracy set in the
            // document's format options as Revit does.
            string text = Math.Round(UnitUtils.ConvertFromInternalUnits(AsDouble(), display), 6).ToString(CultureInfo.InvariantCulture);
            var symbol = Element?.Document == null || display == DisplayUnitType.DUT_GENERAL ? UnitSymbolType.UST_NONE : Element.Document.GetUnits().GetFormatOptions(Definition.UnitType).UnitSymbol;
            return symbol == UnitSymbolType.UST_NONE ? text : text + " " + FormatOptions.SymbolText(symbol);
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

    public class ParameterSet : IEnumerable
    {
        private readonly List<Parameter> parameters;
        public ParameterSet(IEnumerable<Parameter> parameters) { this.parameters = parameters.ToList(); }
        public int Size => parameters.Count;
        public IEnumerator GetEnumerator() => parameters.GetEnumerator();
    }

    public class ParameterMap : IEnumerable
    {
        private readonly List<Parameter> parameters;
        public ParameterMap(IEnumerable<Parameter> parameters) { this.parameters = parameters.ToList(); }
        public int Size => parameters.Count;
        public bool Contains(string name) => parameters.Any(p => p.Definition.Name == name);
        public Parameter this[string name] => parameters.FirstOrDefault(p => p.Definition.Name == name);
        public IEnumerator GetEnumerator() => parameters.GetEnumerator();
    }

    public partial class Element : IDisposable
    {
        internal readonly List<Parameter> parameterList = new List<Parameter>();
        internal readonly Dictionary<Guid, ExtensibleStorage.Entity> entities = new Dictionary<Guid, ExtensibleStorage.Entity>();
        private Location location;

        public Document Document { get; internal set; }
        public ElementId Id { get; internal set; } = ElementId.InvalidElementId;
        public string UniqueId { get; internal set; }
        public virtual string Name { get; set; } = string.Empty;
        public Category Category { get; set; }
        public ElementId LevelId { get; set; } = ElementId.InvalidElementId;
        public ElementId TypeId { get; set; } = ElementId.InvalidElementId;
        public Location Location
        {
            get => location;
            set { location = value; if (value != null) value.Owner = this; }
        }
        public bool IsHidden(View view) => view.HiddenElements.Contains(Id);
        /// <summary>
        /// Always false here, while Revit returns true for elements that come from linked or
        /// imported files.
        /// </summary>
        public bool IsExternalFileReference() => false;

        /// <summary>The solids of the element, as the example or a creation method built them.</summary>
        public GeometryElement Geometry { get; set; } = new GeometryElement();
        /// <summary>
        /// The options are ignored: Revit's result depends on them, for instance on the detail
        /// level and on whether references are computed.
        /// </summary>
        public GeometryElement get_Geometry(Options options) => Geometry.WithReferences(this);
        /// <summary>
        /// The view is ignored and the box always encloses all of the element's geometry, while
        /// Revit's box can depend on the view.
        /// </summary>
        public BoundingBoxXYZ get_BoundingBox(View view) => Geometry.GetBoundingBox();
        public ElementId GetTypeId() => TypeId;
        /// <summary>
        /// Every element reports Existing for any phase, while Revit reports the status that the
        /// element's phases give.
        /// </summary>
        public ElementOnPhaseStatus GetPhaseStatus(ElementId phaseId) => ElementOnPhaseStatus.Existing;

        /// <summary>The face or edge a reference of this element's geometry points at.</summary>
        public GeometryObject GetGeometryObjectFromReference(Reference reference) => get_Geometry(new Options()).Find(reference);

        public Parameter AddParameter(string name, StorageType storageType, object value, UnitType unitType = UnitType.UT_Undefined, BuiltInParameterGroup group = BuiltInParameterGroup.PG_DATA)
        {
            var type = storageType == StorageType.String ? ParameterType.Text : unitType == UnitType.UT_Length ? ParameterType.Length : unitType == UnitType.UT_Angle ? ParameterType.Angle : ParameterType.Number;
            var parameter = new Parameter(this, new Definition(name, type, unitType, group), storageType, value);
            parameterList.Add(parameter);
            return parameter;
        }

        public ParameterSet Parameters => new ParameterSet(parameterList);
        public ParameterMap ParametersMap => new ParameterMap(parameterList);
        public Parameter LookupParameter(string name) => parameterList.FirstOrDefault(p => p.Definition.Name == name);
        public Parameter get_Parameter(BuiltInParameter parameter)
        {
            if (parameter == BuiltInParameter.ELEM_NAME_PARAM) return new Parameter(this, new Definition("Name", ParameterType.Text, UnitType.UT_Undefined, BuiltInParameterGroup.PG_IDENTITY_DATA), StorageType.String, Name);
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

    /// <summary>
    /// A model held in memory: its elements by id and unique id, its units and its file. A new
    /// document holds what a template gives: the project information, a phase, the 3D and plan view
    /// types and the default 3D view.
    /// </summary>
    public partial class Document : IDisposable
    {
        private readonly Dictionary<ElementId, Element> elements = new Dictionary<ElementId, Element>();
        private static int nextId = 100000;
        internal Transaction openTransaction;
        internal List<ElementId> added = new List<ElementId>(), modified = new List<ElementId>(), deleted = new List<ElementId>();
        private MassDisplayTemporaryOverrideType massDisplayTemporaryOverride;

        public Document(ApplicationServices.Application application, string title, string pathName = "", bool isFamilyDocument = false)
        {
            Application = application; Title = title; PathName = pathName ?? string.Empty; IsFamilyDocument = isFamilyDocument;
            Add(new ViewFamilyType { Name = "3D View" });
            Add(new View3D { Name = "{3D}" });
            if (!isFamilyDocument)
            {
                ProjectInformation = Add(new ProjectInfo { Name = title });
                Add(new ViewFamilyType { Name = "Floor Plan" });
                Add(new Phase { Name = "New Construction" });
                ActiveProjectLocation = Add(new ProjectLocation { Name = "Internal" });
            }
            added.Clear();
        }

        public ApplicationServices.Application Application { get; }
        public string Title { get; set; }
        public string PathName { get; internal set; }
        public bool IsFamilyDocument { get; }
        public ProjectInfo ProjectInformation { get; }
        public ProjectLocation ActiveProjectLocation { get; }
        public Settings Settings { get; } = new Settings();
        public bool IsModifiable => openTransaction != null;
        public bool IsModified { get; internal set; }
        public bool IsReadOnly => false;
        public Units Units { get; private set; } = new Units();
        public Units GetUnits() => Units;
        public void SetUnits(Units units) { CheckModifiable(); Units = units.Clone(); }
        public IEnumerable<Element> Elements => elements.Values;
        public PhaseArray Phases => new PhaseArray(elements.Values.OfType<Phase>());
        public FamilyManager FamilyManager { get; } = new FamilyManager();
        public Creation.FamilyItemFactory FamilyCreate => new Creation.FamilyItemFactory(this);

        public MassDisplayTemporaryOverrideType MassDisplayTemporaryOverride
        {
            get => massDisplayTemporaryOverride;
            set { CheckModifiable(); massDisplayTemporaryOverride = value; }
        }

        /// <summary>Adds an element to the model, giving it the next id and a unique id.</summary>
        public T Add<T>(T element) where T : Element
        {
            element.Document = this;
            element.Id = new ElementId(nextId++);
            element.UniqueId = element.UniqueId ?? Guid.NewGuid().ToString() + "-" + element.Id.IntegerValue.ToString("x8");
            elements[element.Id] = element;
            added.Add(element.Id);
            IsModified = true;
            return element;
        }

        /// <summary>Adds an element created by an API method, which needs an open transaction.</summary>
        internal T Create<T>(T element) where T : Element
        {
            CheckModifiable();
            return Add(element);
        }

        public Element GetElement(ElementId id) => id != null && elements.TryGetValue(id, out var element) ? element : null;
        public Element GetElement(string uniqueId) => elements.Values.FirstOrDefault(e => e.UniqueId == uniqueId);

        public ICollection<ElementId> Delete(ElementId id)
        {
            CheckModifiable();
            // Only the given id is removed and returned. Revit also deletes the elements that
            // depend on it and returns all of their ids.
            if (elements.Remove(id)) { deleted.Add(id); IsModified = true; return new List<ElementId> { id }; }
            throw new Exceptions.ArgumentException("The element does not exist in the document.");
        }

        internal void CheckModifiable()
        {
            if (openTransaction == null)
                throw new Exceptions.ModificationOutsideTransactionException();
        }

        internal void MarkModified(Element element)
        {
            IsModified = true;
            if (!modified.Contains(element.Id)) modified.Add(element.Id);
        }

        /// <summary>The family of a family instance, opened as its own family document.</summary>
        public Document EditFamily(Family family)
        {
            if (IsFamilyDocument || family == null) throw new Exceptions.ArgumentException("The family can not be edited.");
            // The new family document is empty apart from its default view elements and is titled
            // after the family, while Revit opens a copy holding the family's own content.
            var familyDocument = new Document(Application, family.Name, string.Empty, true);
            Application.AddDocument(familyDocument);
            return familyDocument;
        }

        public void Save() { SaveAs(PathName); }
        public void SaveAs(string path) { SaveAs(path, new SaveAsOptions { OverwriteExistingFile = true }); }

        /// <summary>Writes the unique id, class and name of each element, one line each.</summary>
        public void SaveAs(string path, SaveAsOptions options)
        {
            if (string.IsNullOrWhiteSpace(path)) throw new Exceptions.InvalidOperationException("The document has no path.");
            if (!(options?.OverwriteExistingFile ?? false) && System.IO.File.Exists(path) && path != PathName)
                throw new Exceptions.InvalidOperationException("The file exists.");
            // The file is plain text with one tab-separated line per element, not a Revit model
            // file, so OpenDocumentFile can only return this document through the in-session
            // record of saved documents.
            System.IO.File.WriteAllLines(path, elements.Values.Select(e => string.Join("\t", e.UniqueId, e.GetType().Name, e.Name)));
            PathName = path; Title = System.IO.Path.GetFileName(path); IsModified = false;
            Application?.DocumentSaved(this);
        }

        public bool Close() => Close(true);
        public bool Close(bool saveModified)
        {
            if (saveModified && IsModified && !string.IsNullOrEmpty(PathName)) Save();
            Application?.CloseDocument(this);
            return true;
        }
        public void Dispose() { }
    }

    public class Transaction : IDisposable
    {
        private readonly Document document;
        private FailureHandlingOptions failureHandlingOptions = new FailureHandlingOptions();
        public Transaction(Document document) { this.document = document; }
        public Transaction(Document document, string name) : this(document) { }
        public TransactionStatus Start() => Start(string.Empty);
        public TransactionStatus Start(string name)
        {
            if (document.openTransaction != null) throw new Exceptions.InvalidOperationException("A transaction is already open in the document.");
            document.openTransaction = this;
            return TransactionStatus.Started;
        }
        public TransactionStatus Commit()
        {
            // The preprocessor always receives an empty list of failures, while Revit passes it
            // the failures posted during the transaction.
            failureHandlingOptions.Preprocessor?.PreprocessFailures(new FailuresAccessor(Enumerable.Empty<FailureMessageAccessor>()));
            document.openTransaction = null;
            document.Application?.RaiseDocumentChanged(document);
            return TransactionStatus.Committed;
        }
        /// <summary>
        /// Rolling back only closes the transaction: elements, parameter values and the change
        /// lists stay as they were changed, while Revit undoes all changes made in the transaction.
        /// </summary>
        public TransactionStatus RollBack() { document.openTransaction = null; return TransactionStatus.RolledBack; }
        public FailureHandlingOptions GetFailureHandlingOptions() => failureHandlingOptions;
        public void SetFailureHandlingOptions(FailureHandlingOptions options) { failureHandlingOptions = options; }
        public void Dispose() { if (document.openTransaction == this) RollBack(); }
    }
}
