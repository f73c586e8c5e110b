// Stand-in for the Inventor API: documents (part/assembly), property sets, reference keys, and
// their plain persistence to a file (an XML file of what the document holds).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace Inventor
{
    public class Documents : InvList<_Document>
    {
        private readonly Application _application;
        internal _Document Active;
        private int _newCount;
        internal Documents(Application application) { _application = application; }

        /// <summary>Creates a new, unsaved document; a visible one becomes active.</summary>
        public _Document Add(DocumentTypeEnum documentType, string templateFileName = "", bool createVisible = true)
        {
            _Document document = Create(documentType);
            document.DisplayNameUnsaved = (documentType == DocumentTypeEnum.kPartDocumentObject ? "Part" : "Assembly") + (++_newCount);
            _application.ApplicationEvents.FireNew(document, EventTimingEnum.kBefore);
            Items.Add(document);
            if (createVisible)
                document.Activate();
            _application.ApplicationEvents.FireNew(document, EventTimingEnum.kAfter);
            return document;
        }

        /// <summary>Opens a document saved by SaveAs, or activates it when it is already open.</summary>
        public _Document Open(string fullFileName, bool openVisible = true)
        {
            _Document open = Items.FirstOrDefault(d => string.Equals(d.FullFileName, Path.GetFullPath(fullFileName), StringComparison.OrdinalIgnoreCase));
            if (open != null)
            {
                open.Activate();
                return open;
            }
            // Reads the XML that DocumentStore.Save wrote, not an Inventor part or assembly file.
            XElement root = XDocument.Load(fullFileName).Root;
            _Document document = Create((DocumentTypeEnum)Enum.Parse(typeof(DocumentTypeEnum), (string)root.Attribute("type")));
            document.FullFileName = Path.GetFullPath(fullFileName);
            _application.ApplicationEvents.FireOpen(document, EventTimingEnum.kBefore);
            DocumentStore.Load(document, root);
            Items.Add(document);
            // The document is activated even when openVisible is false; Inventor opens such a
            // document without a window and does not make it the active one.
            document.Activate();
            _application.ApplicationEvents.FireOpen(document, EventTimingEnum.kAfter);
            return document;
        }

        public _Document OpenWithOptions(string fullFileName, NameValueMap options, bool openVisible = true)
        {
            _Document document = Open(fullFileName, openVisible);
            if (options != null && options.Has("DesignViewRepresentation"))
            {
                string name = (string)options.get_Value("DesignViewRepresentation");
                foreach (DesignViewRepresentation view in document.Representations.DesignViewRepresentations)
                    if (view.Name == name) view.Activate();
            }
            return document;
        }

        /// <summary>
        /// unreferencedOnly is ignored, and every document is closed without being saved; when it
        /// is true, Inventor closes only the documents that nothing else references.
        /// </summary>
        public void CloseAll(bool unreferencedOnly)
        {
            foreach (_Document document in Items.ToList())
                document.Close(true);
        }

        private _Document Create(DocumentTypeEnum type)
        {
            if (type == DocumentTypeEnum.kPartDocumentObject)
                return new HostPartDocument(_application);
            return new HostAssemblyDocument(_application);
        }

        internal void Remove(_Document document)
        {
            Items.Remove(document);
            if (Active == document)
                Active = Items.LastOrDefault();
        }
    }

    /// <summary>What the user has selected in the document's window.</summary>
    public class SelectSet : InvList<object>
    {
        public void Select(object entity) { Items.Add(entity); }
        public void Clear() { Items.Clear(); }
    }

    public class DocumentsEnumerator : InvList<Document>
    {
        internal DocumentsEnumerator(IEnumerable<Document> documents) { Items.AddRange(documents); }
    }

    /// <summary>Every document; _Document, its one subclass, is what the application hands out.</summary>
    public abstract class Document
    {
        internal readonly Application App;
        internal string DisplayNameUnsaved = "";
        internal int Revision;
        internal int NextTransientKey;
        internal readonly Dictionary<string, Dictionary<string, byte[]>> Storages = new Dictionary<string, Dictionary<string, byte[]>>();

        internal Document(Application application)
        {
            App = application;
            InternalName = "{" + Guid.NewGuid().ToString().ToUpper() + "}";
            // A new document starts with no property sets here; an Inventor document already has
            // its standard sets, such as Summary Information and Design Tracking Properties.
            PropertySets = new PropertySets();
            ReferenceKeyManager = new ReferenceKeyManager((Document)this);
            UnitsOfMeasure = new UnitsOfMeasure();
            Views.Items.Add(new View());
            File = new File(this);
            AppearanceAssets.Items.Add(new Asset { Name = "Default" });
        }

        public Views Views { get; } = new Views();
        public GraphicsDataSetsCollection GraphicsDataSetsCollection { get; } = new GraphicsDataSetsCollection();
        public AssetsEnumerator AppearanceAssets { get; } = new AssetsEnumerator();
        public File File { get; private set; }

        /// <summary>The document's environments, its base one the part's or assembly's.</summary>
        public EnvironmentManager EnvironmentManager
        {
            get
            {
                return _environmentManager ?? (_environmentManager = new EnvironmentManager(App,
                    App.UserInterfaceManager.Environments.Items[DocumentType == DocumentTypeEnum.kPartDocumentObject ? 0 : 1]));
            }
        }
        private EnvironmentManager _environmentManager;

        public HighlightSet CreateHighlightSet() { return new HighlightSet((Document)this); }

        public abstract DocumentTypeEnum DocumentType { get; }
        internal abstract ComponentDefinition Definition { get; }
        internal RepresentationsManager Representations { get { return Definition.RepresentationsManager; } }
        public string FullFileName { get; set; } = "";
        public string FullDocumentName { get { return FullFileName; } }
        public string DisplayName { get { return FullFileName == "" ? DisplayNameUnsaved : Path.GetFileName(FullFileName); } }
        public string InternalName { get; internal set; }
        public string RevisionId { get { return Revision.ToString(); } }
        public bool Dirty { get; set; }
        public SelectSet SelectSet { get; } = new SelectSet();
        public PropertySets PropertySets { get; private set; }
        public ReferenceKeyManager ReferenceKeyManager { get; private set; }
        public UnitsOfMeasure UnitsOfMeasure { get; private set; }
        public DocumentsEnumerator AllReferencedDocuments { get { return new DocumentsEnumerator(ReferencedDocuments(true)); } }
        public DocumentsEnumerator ReferencingDocuments
        {
            get { return new DocumentsEnumerator(App.Documents.Items.Where(d => d.ReferencedDocuments(false).Contains((Document)this))); }
        }

        internal virtual IEnumerable<Document> ReferencedDocuments(bool all) { return Enumerable.Empty<Document>(); }

        internal void Changed()
        {
            Revision++;
            Dirty = true;
        }

        public void Activate()
        {
            App.Documents.Active = (_Document)this;
            App.ApplicationEvents.FireActivate((Document)this);
            App.ApplicationEvents.FireActivateView(Views[1]);
        }

        /// <summary>
        /// Does nothing here; Inventor recomputes the document on Update.
        /// </summary>
        public void Update() { }

        /// <summary>
        /// saveDependents is ignored, and only this document is written; Inventor can also save the
        /// changed documents it references.
        /// </summary>
        public void Save2(bool saveDependents = true) { Save(); }

        public void Save()
        {
            if (FullFileName == "")
                throw new InvalidOperationException("The document has never been saved: use SaveAs.");
            Write(FullFileName, new NameValueMap());
        }

        /// <summary>Saves under a new name; a copy leaves the document on its old file.</summary>
        public void SaveAs(string fileName, bool saveCopyAs)
        {
            string fullName = Path.GetFullPath(fileName);
            var context = new NameValueMap();
            if (saveCopyAs)
                context.Add("SaveCopyAsFileName", fullName);
            else
                FullFileName = fullName;
            Write(fullName, context);
        }

        private void Write(string fileName, NameValueMap context)
        {
            if (!App.ApplicationEvents.FireSave((Document)this, EventTimingEnum.kBefore, context))
                return;
            DocumentStore.Save((Document)this, fileName);
            if (!context.Has("SaveCopyAsFileName"))
                Dirty = false;
            App.ApplicationEvents.FireSave((Document)this, EventTimingEnum.kAfter, context);
        }

        /// <summary>Closes the document, unless a handler of the close cancels it.</summary>
        public void Close(bool SkipSave = false)
        {
            if (!App.ApplicationEvents.FireClose((Document)this, EventTimingEnum.kBefore))
                return;
            App.Documents.Remove((_Document)this);
            App.ApplicationEvents.FireClose((Document)this, EventTimingEnum.kAfter);
        }

        public bool HasPrivateStorage(string storageName) { return Storages.ContainsKey(storageName); }

        /// <summary>The document's structured storage of that name, as the IStorage the add-in asks for.</summary>
        public object GetPrivateStorage(string storageName, bool createIfNotExist)
        {
            if (!Storages.ContainsKey(storageName))
            {
                if (!createIfNotExist)
                    return null;
                Storages[storageName] = new Dictionary<string, byte[]>();
            }
            return StructuredStorage.DocumentStorage.Open(Storages[storageName], () => Dirty = true);
        }

        /// <summary>Finds a body, face, edge, vertex, feature or occurrence by its persistent id.</summary>
        internal object FindByPid(string pid) { return Definition.FindByPid(pid); }
    }

    public abstract class _Document : Document
    {
        internal _Document(Application application) : base(application) { }
    }

    public class PartDocument : _Document
    {
        internal PartDocument(Application application) : base(application) { ComponentDefinition = new PartComponentDefinition(this); }
        public override DocumentTypeEnum DocumentType { get { return DocumentTypeEnum.kPartDocumentObject; } }
        public PartComponentDefinition ComponentDefinition { get; private set; }
        internal override ComponentDefinition Definition { get { return ComponentDefinition; } }
    }

    /// <summary>
    /// The documents the application hands out are its own objects, never of the interface's type
    /// itself (as a COM object's type is not).
    /// </summary>
    internal sealed class HostPartDocument : PartDocument
    {
        internal HostPartDocument(Application application) : base(application) { }
    }

    internal sealed class HostAssemblyDocument : AssemblyDocument
    {
        internal HostAssemblyDocument(Application application) : base(application) { }
    }

    public class AssemblyDocument : _Document
    {
        internal AssemblyDocument(Application application) : base(application) { ComponentDefinition = new AssemblyComponentDefinition(this); }
        public override DocumentTypeEnum DocumentType { get { return DocumentTypeEnum.kAssemblyDocumentObject; } }
        public AssemblyComponentDefinition ComponentDefinition { get; private set; }
        internal override ComponentDefinition Definition { get { return ComponentDefinition; } }

        internal override IEnumerable<Document> ReferencedDocuments(bool all)
        {
            var documents = new List<Document>();
            foreach (ComponentOccurrence occurrence in ComponentDefinition.Occurrences)
            {
                Document child = occurrence.Definition.Document as Document;
                if (!documents.Contains(child)) documents.Add(child);
                if (all)
                    documents.AddRange(child.ReferencedDocuments(true).Where(d => !documents.Contains(d)));
            }
            return documents;
        }
    }

    public class PropertySets : InvList<PropertySet>
    {
        public PropertySet this[string name]
        {
            get
            {
                PropertySet set = Items.FirstOrDefault(s => s.Name == name);
                if (set == null) throw new ArgumentException("No property set named " + name);
                return set;
            }
        }

        public bool PropertySetExists(string name, out object propertySet)
        {
            propertySet = Items.FirstOrDefault(s => s.Name == name);
            return propertySet != null;
        }

        /// <summary>
        /// internalName is ignored here; Inventor records the internal name a property set is
        /// given.
        /// </summary>
        public PropertySet Add(string name, string internalName = "")
        {
            if (Items.Any(s => s.Name == name)) throw new ArgumentException("The property set exists: " + name);
            var set = new PropertySet(this) { Name = name };
            Items.Add(set);
            return set;
        }
    }

    public class PropertySet : InvList<Property>
    {
        private readonly PropertySets _owner;
        internal PropertySet(PropertySets owner) { _owner = owner; }
        public string Name { get; internal set; }

        public Property this[string name]
        {
            get
            {
                Property property = Items.FirstOrDefault(p => p.Name == name);
                if (property == null) throw new ArgumentException("No property named " + name);
                return property;
            }
        }

        /// <summary>
        /// propId is ignored here; Inventor can give the new property that id.
        /// </summary>
        public Property Add(object propValue, string name = "", int propId = 0)
        {
            var property = new Property { Name = name, Expression = Convert.ToString(propValue) };
            Items.Add(property);
            return property;
        }

        public void Delete() { _owner.Items.Remove(this); }
    }

    public class Property
    {
        public string Name { get; internal set; }
        public string Expression { get; set; }
        /// <summary>
        /// Every value is stored and read back as a string; Inventor keeps a property's type, so a
        /// date or number reads back as a date or number.
        /// </summary>
        public object Value { get { return Expression; } set { Expression = Convert.ToString(value); } }
    }

    /// <summary>Keys are the persistent ids of the entities; a key context is a plain number.</summary>
    public class ReferenceKeyManager
    {
        private readonly Document _document;
        private int _contexts;
        internal ReferenceKeyManager(Document document) { _document = document; }

        public object Application { get { return _document.App; } }
        public int CreateKeyContext() { return ++_contexts; }

        public void SaveContextToArray(int keyContext, ref byte[] contextArray)
        {
            contextArray = Encoding.UTF8.GetBytes("context:" + keyContext);
        }

        public int LoadContextFromArray(ref byte[] contextArray)
        {
            if (contextArray == null || !Encoding.UTF8.GetString(contextArray).StartsWith("context:"))
                throw new ArgumentException("Not a key context");
            return ++_contexts;
        }

        public string KeyToString(ref byte[] referenceKey) { return Convert.ToBase64String(referenceKey); }
        public void StringToKey(string key, ref byte[] referenceKey) { referenceKey = Convert.FromBase64String(key); }

        public object BindKeyToObject(ref byte[] referenceKey, int keyContext, out object matchType)
        {
            matchType = null;
            object found = referenceKey == null || referenceKey.Length == 0 ? null : _document.FindByPid(Encoding.UTF8.GetString(referenceKey));
            if (found == null)
                throw new ArgumentException("The reference key does not bind to an object");
            return found;
        }

        internal static byte[] KeyOf(string pid) { return Encoding.UTF8.GetBytes(pid); }
    }

    /// <summary>Writes a document to its file and reads it back.</summary>
    internal static class DocumentStore
    {
        internal static void Save(Document document, string fileName)
        {
            var root = new XElement("Document", new XAttribute("type", document.DocumentType),
                new XAttribute("internalName", document.InternalName),
                new XAttribute("lengthUnits", document.UnitsOfMeasure.LengthUnits));
            ComponentDefinition definition = document.Definition;
            foreach (Parameter parameter in definition.Parameters.All)
                root.Add(new XElement(parameter is UserParameter ? "UserParameter" : "ModelParameter",
                    new XAttribute("name", parameter.Name), new XAttribute("units", parameter.Units), new XAttribute("expression", parameter.Expression)));
            PartComponentDefinition part = definition as PartComponentDefinition;
            if (part != null)
            {
                root.Add(new XAttribute("material", part.Material.InternalName));
                foreach (PartFeature feature in part.Features)
                    root.Add(new XElement("Box", new XAttribute("name", feature.Name), new XAttribute("body", feature.Body.Name),
                        feature.Parameters.Items.Select(p => new XElement("Size", p.Name))));
                if (part.iPartFactory != null)
                    foreach (iPartTableRow row in part.iPartFactory.TableRows)
                        root.Add(new XElement("Member", row.MemberName, new XAttribute("default", row == part.iPartFactory.DefaultRow)));
            }
            RepresentationsManager representations = definition.RepresentationsManager;
            foreach (DesignViewRepresentation view in representations.DesignViewRepresentations)
                root.Add(new XElement("DesignView", view.Name, new XAttribute("active", view == representations.ActiveDesignViewRepresentation)));
            foreach (PropertySet set in document.PropertySets)
                root.Add(new XElement("PropertySet", new XAttribute("name", set.Name),
                    set.Items.Select(p => new XElement("Property", new XAttribute("name", p.Name), p.Expression))));
            foreach (var storage in document.Storages)
                root.Add(new XElement("Storage", new XAttribute("name", storage.Key),
                    storage.Value.Select(s => new XElement("Stream", new XAttribute("name", s.Key), Convert.ToBase64String(s.Value)))));
            new XDocument(root).Save(fileName);
        }

        internal static void Load(Document document, XElement root)
        {
            document.InternalName = (string)root.Attribute("internalName");
            document.UnitsOfMeasure.LengthUnits = (UnitsTypeEnum)Enum.Parse(typeof(UnitsTypeEnum), (string)root.Attribute("lengthUnits"));
            ComponentDefinition definition = document.Definition;
            foreach (XElement element in root.Elements("ModelParameter"))
                definition.Parameters.ModelParameters.AddByExpression((string)element.Attribute("name"), (string)element.Attribute("expression"), (string)element.Attribute("units"));
            foreach (XElement element in root.Elements("UserParameter"))
                definition.Parameters.UserParameters.AddByExpression((string)element.Attribute("name"), (string)element.Attribute("expression"), (string)element.Attribute("units"));
            PartComponentDefinition part = definition as PartComponentDefinition;
            if (part != null)
            {
                part.Material.InternalName = (string)root.Attribute("material");
                foreach (XElement box in root.Elements("Box"))
                {
                    ModelParameter[] sizes = box.Elements("Size").Select(s => part.Parameters.ModelParameters[s.Value]).ToArray();
                    part.AddBox((string)box.Attribute("name"), (string)box.Attribute("body"), sizes[0], sizes[1], sizes[2]);
                }
                string[] members = root.Elements("Member").Select(m => m.Value).ToArray();
                if (members.Length != 0)
                {
                    part.CreateiPartFactory(members);
                    XElement defaultMember = root.Elements("Member").First(m => (bool)m.Attribute("default"));
                    part.iPartFactory.DefaultRow = part.iPartFactory.TableRows.Items.First(r => r.MemberName == defaultMember.Value);
                }
            }
            foreach (XElement view in root.Elements("DesignView"))
            {
                DesignViewRepresentation representation = definition.RepresentationsManager.DesignViewRepresentations.Get(view.Value);
                if ((bool)view.Attribute("active")) representation.Activate();
            }
            foreach (XElement element in root.Elements("PropertySet"))
            {
                PropertySet set = document.PropertySets.Add((string)element.Attribute("name"));
                foreach (XElement property in element.Elements("Property"))
                    set.Add(property.Value, (string)property.Attribute("name"));
            }
            foreach (XElement storage in root.Elements("Storage"))
                document.Storages[(string)storage.Attribute("name")] = storage.Elements("Stream")
                    .ToDictionary(s => (string)s.Attribute("name"), s => Convert.FromBase64String(s.Value));
            document.Dirty = false;
        }

        internal static string ReadActiveDesignView(string fileName)
        {
            XElement active = XDocument.Load(fileName).Root.Elements("DesignView").FirstOrDefault(v => (bool)v.Attribute("active"));
            return active == null ? "" : active.Value;
        }
    }
}
