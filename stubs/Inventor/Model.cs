// Stand-in for the Inventor API: component definitions, features, bodies with faces, edges and
// vertices (boxes sized by parameters), occurrences and proxies, attributes, representations,
// iPart/iAssembly tables. A body exports itself as a plain text "SAT" listing its topology and
// coordinates.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Inventor
{
    public abstract class ComponentDefinition
    {
        internal ComponentDefinition(Document document)
        {
            Document = document;
            Parameters = new Parameters(document);
            RepresentationsManager = new RepresentationsManager();
            Features = new PartFeatures(this);
        }

        public ClientGraphicsCollection ClientGraphicsCollection { get; } = new ClientGraphicsCollection();

        public object Document { get; private set; }
        public object Application { get { return ((Document)Document).App; } }
        public Parameters Parameters { get; private set; }
        public RepresentationsManager RepresentationsManager { get; private set; }
        public abstract SurfaceBodies SurfaceBodies { get; }
        public abstract ObjectTypeEnum Type { get; }
        internal abstract object FindByPid(string pid);
        public PartFeatures Features { get; private set; }
        public PlanarSketches Sketches { get; } = new PlanarSketches();
        public iMateDefinitions iMateDefinitions { get; } = new iMateDefinitions();
    }

    public class PartComponentDefinition : ComponentDefinition
    {
        private readonly SurfaceBodies _bodies = new SurfaceBodies();
        internal PartComponentDefinition(PartDocument document) : base(document) { }

        public override SurfaceBodies SurfaceBodies { get { return _bodies; } }
        public override ObjectTypeEnum Type { get { return ObjectTypeEnum.kPartComponentDefinitionObject; } }
        public WorkSurfaces WorkSurfaces { get; } = new WorkSurfaces();
        public Material Material { get; } = new Material { InternalName = "0:Default" };
        public iPartFactory iPartFactory { get; private set; }

        /// <summary>Builds an extruded box whose sides are the three length parameters.</summary>
        public PartFeature AddBox(string featureName, string bodyName, ModelParameter length, ModelParameter width, ModelParameter height)
        {
            var document = (Document)Document;
            var body = new SurfaceBody(this, bodyName, () => new[] { length._Value, width._Value, height._Value });
            _bodies.Items.Add(body);
            var feature = new PartFeature(this, featureName, body);
            feature.Parameters.Items.AddRange(new Parameter[] { length, width, height });
            Features.Items.Add(feature);
            return feature;
        }

        public iPartFactory CreateiPartFactory(params string[] memberNames)
        {
            iPartFactory = new iPartFactory();
            iPartFactory.TableRows.Items.AddRange(memberNames.Select(n => new iPartTableRow { MemberName = n }));
            iPartFactory.DefaultRow = iPartFactory.TableRows[1];
            return iPartFactory;
        }

        internal override object FindByPid(string pid)
        {
            foreach (PartFeature feature in Features)
                if (feature.Pid == pid) return feature;
            foreach (SurfaceBody body in _bodies)
            {
                object found = body.Find(pid);
                if (found != null) return found;
            }
            return null;
        }
    }

    public class AssemblyComponentDefinition : ComponentDefinition
    {
        internal AssemblyComponentDefinition(AssemblyDocument document) : base(document) { Occurrences = new ComponentOccurrences(this); }

        public ComponentOccurrences Occurrences { get; private set; }
        public override SurfaceBodies SurfaceBodies
        {
            get
            {
                var bodies = new SurfaceBodies();
                foreach (ComponentOccurrence occurrence in Occurrences)
                    bodies.Items.AddRange(occurrence.SurfaceBodies.Items);
                return bodies;
            }
        }
        public override ObjectTypeEnum Type { get { return ObjectTypeEnum.kAssemblyComponentDefinitionObject; } }
        public AssemblyConstraints Constraints { get; } = new AssemblyConstraints();
        public OccurrencePatterns OccurrencePatterns { get; } = new OccurrencePatterns();
        public iAssemblyFactory iAssemblyFactory { get; internal set; }

        /// <summary>Places a document in the assembly at a translation (cm).</summary>
        public ComponentOccurrence AddOccurrence(Document document, double x, double y, double z)
        {
            var occurrence = new ComponentOccurrence(this, document.Definition,
                Path.GetFileNameWithoutExtension(document.DisplayName) + ":" + (Occurrences.Count + 1));
            occurrence.Transformation.SetTranslation(x, y, z);
            Occurrences.Items.Add(occurrence);
            return occurrence;
        }

        internal override object FindByPid(string pid)
        {
            foreach (ComponentOccurrence occurrence in Occurrences)
            {
                if (occurrence.Pid == pid) return occurrence;
                if (pid.StartsWith(occurrence.Pid + "|"))
                    return occurrence.Proxy(occurrence.Definition.FindByPid(pid.Substring(occurrence.Pid.Length + 1)));
            }
            return null;
        }
    }


    public class ComponentOccurrences : InvList<ComponentOccurrence>
    {
        private readonly AssemblyComponentDefinition _parent;
        internal ComponentOccurrences(AssemblyComponentDefinition parent = null) { _parent = parent; }

        /// <summary>Places a component in the assembly at a position.</summary>
        public ComponentOccurrence AddByComponentDefinition(ComponentDefinition definition, Matrix position)
        {
            // The number after the colon is one more than the count of all occurrences in this
            // assembly. Inventor numbers occurrences per referenced component instead, so the
            // first occurrence of a second part is named ":2" here but ":1" in Inventor.
            var occurrence = new ComponentOccurrence(_parent, definition, Path.GetFileNameWithoutExtension(((Document)definition.Document).DisplayName) + ":" + (Count + 1));
            occurrence.Transformation.Data = (double[])position.Data.Clone();
            Items.Add(occurrence);
            return occurrence;
        }

        /// <summary>
        /// Returns the same flat list of top-level occurrences. In Inventor this walks into
        /// subassemblies and yields only their leaf occurrences.
        /// </summary>
        public InvList<ComponentOccurrence> AllLeafOccurrences { get { return this; } }
        public OccurrencesOfDocument AllReferencedOccurrences { get { return new OccurrencesOfDocument(this); } }
    }

    public class OccurrencesOfDocument
    {
        private readonly ComponentOccurrences _occurrences;
        internal OccurrencesOfDocument(ComponentOccurrences occurrences) { _occurrences = occurrences; }
        public InvList<ComponentOccurrence> this[object document]
        {
            get
            {
                var result = new ComponentOccurrences(null);
                result.Items.AddRange(_occurrences.Items.Where(o => o.Definition.Document == document));
                return result;
            }
        }
    }

    public class ComponentOccurrence
    {
        private readonly Dictionary<object, object> _proxies = new Dictionary<object, object>();
        internal ComponentOccurrence(AssemblyComponentDefinition parent, ComponentDefinition definition, string name)
        {
            ParentDefinition = parent;
            Definition = definition;
            Name = name;
        }

        internal string Pid { get { return "occurrence:" + Name; } }
        internal AssemblyComponentDefinition ParentDefinition;
        public string Name { get; set; }
        public bool Suppressed { get; set; }
        public bool Visible { get; set; } = true;
        public virtual ObjectTypeEnum Type { get { return ObjectTypeEnum.kComponentOccurrenceObject; } }
        public ComponentDefinition Definition { get; private set; }
        /// <summary>
        /// Always null in this stub. In Inventor an occurrence nested in a subassembly returns its
        /// parent occurrence, and only top-level ones give Nothing.
        /// </summary>
        public ComponentOccurrence ParentOccurrence { get { return null; } }
        public Matrix Transformation { get; } = new Matrix();
        public SurfaceBodies SurfaceBodies
        {
            get
            {
                var bodies = new SurfaceBodies();
                foreach (SurfaceBody body in Definition.SurfaceBodies)
                    bodies.Items.Add((SurfaceBody)Proxy(body));
                return bodies;
            }
        }

        public void CreateGeometryProxy(object geometry, out object result) { result = Proxy(geometry); }
        public void GetReferenceKey(ref byte[] referenceKey, int keyContext = 0) { referenceKey = ReferenceKeyManager.KeyOf(Pid); }

        /// <summary>One proxy per native object, so the same entity always gives the same proxy.</summary>
        internal object Proxy(object native)
        {
            if (native == null) return null;
            object proxy;
            if (!_proxies.TryGetValue(native, out proxy))
            {
                if (native is SurfaceBody) proxy = new SurfaceBodyProxy(this, (SurfaceBody)native);
                else if (native is Face) proxy = new FaceProxy(this, (Face)native);
                else if (native is Edge) proxy = new EdgeProxy(this, (Edge)native);
                else if (native is Vertex) proxy = new VertexProxy(this, (Vertex)native);
                else proxy = native;
                _proxies[native] = proxy;
            }
            return proxy;
        }
    }

    public class ComponentOccurrenceProxy : ComponentOccurrence
    {
        internal ComponentOccurrenceProxy(AssemblyComponentDefinition parent, ComponentDefinition definition, string name) : base(parent, definition, name) { }
        public override ObjectTypeEnum Type { get { return ObjectTypeEnum.kComponentOccurrenceProxyObject; } }
    }

    public class SurfaceBodies : InvList<SurfaceBody> { }
    public class Faces : InvList<Face> { }
    public class Edges : InvList<Edge> { }
    public class Vertices : InvList<Vertex> { }
    public class FaceShells : InvList<object> { }

    /// <summary>Where an entity of a body can be found again: its persistent id and transient key.</summary>
    public abstract class BodyEntity
    {
        internal string Pid;
        public int TransientKey { get; internal set; }
        public AttributeSets AttributeSets { get; } = new AttributeSets();
        public abstract ObjectTypeEnum Type { get; }
        public SurfaceBody SurfaceBody { get; internal set; }
        /// <summary>
        /// keyContext is ignored, and the key comes only from the persistent id. In Inventor, B-Rep
        /// entity keys are tied to the key context passed in.
        /// </summary>
        public virtual void GetReferenceKey(ref byte[] referenceKey, int keyContext = 0) { referenceKey = ReferenceKeyManager.KeyOf(Pid); }
    }

    public class Vertex : BodyEntity
    {
        internal int Corner;
        public override ObjectTypeEnum Type { get { return ObjectTypeEnum.kVertexObject; } }
        /// <summary>
        /// Returns a plain three-element array of box-corner coordinates, unlike Inventor, where
        /// Vertex.Point gives a Point object with X, Y and Z.
        /// </summary>
        public double[] Point
        {
            get
            {
                double[] size = SurfaceBody.Size();
                return new[] { (Corner & 1) * size[0], ((Corner >> 1) & 1) * size[1], ((Corner >> 2) & 1) * size[2] };
            }
        }
    }

    public class Edge : BodyEntity
    {
        public override ObjectTypeEnum Type { get { return ObjectTypeEnum.kEdgeObject; } }
        public Vertex StartVertex { get; internal set; }
        public Vertex StopVertex { get; internal set; }
        public Faces Faces { get; } = new Faces();
    }

    public class Face : BodyEntity
    {
        public override ObjectTypeEnum Type { get { return ObjectTypeEnum.kFaceObject; } }
        public Edges Edges { get; } = new Edges();
        public Vertices Vertices { get; } = new Vertices();
    }

    public class SurfaceBody
    {
        internal readonly Func<double[]> Size;
        internal string Pid;
        private readonly Faces _faces = new Faces();
        private readonly Edges _edges = new Edges();
        private readonly Vertices _vertices = new Vertices();

        internal SurfaceBody(ComponentDefinition definition, string name, Func<double[]> size)
        {
            ComponentDefinition = definition;
            Name = name;
            Size = size;
            if (size == null) return;
            Pid = "body:" + name;
            var document = (Document)definition.Document;
            for (int corner = 0; corner < 8; corner++)
                _vertices.Items.Add(new Vertex { Corner = corner, SurfaceBody = this, Pid = Pid + "/V" + corner, TransientKey = ++document.NextTransientKey });
            for (int axis = 0; axis < 3; axis++)
                for (int corner = 0; corner < 8; corner++)
                    if ((corner & (1 << axis)) == 0)
                        _edges.Items.Add(new Edge { SurfaceBody = this, Pid = Pid + "/E" + axis + corner, TransientKey = ++document.NextTransientKey,
                            StartVertex = _vertices.Items[corner], StopVertex = _vertices.Items[corner | (1 << axis)] });
            for (int axis = 0; axis < 3; axis++)
                for (int side = 0; side < 2; side++)
                {
                    var face = new Face { SurfaceBody = this, Pid = Pid + "/F" + axis + side, TransientKey = ++document.NextTransientKey };
                    face.Vertices.Items.AddRange(_vertices.Items.Where(v => ((v.Corner >> axis) & 1) == side));
                    face.Edges.Items.AddRange(_edges.Items.Where(e => face.Vertices.Items.Contains(e.StartVertex) && face.Vertices.Items.Contains(e.StopVertex)));
                    foreach (Edge edge in face.Edges) edge.Faces.Items.Add(face);
                    _faces.Items.Add(face);
                }
            FaceShells.Items.Add(_faces);
        }

        public virtual string Name { get; set; }
        public virtual bool Visible { get; set; } = true;
        public virtual bool IsSolid { get; set; } = true;
        public virtual ObjectTypeEnum Type { get { return ObjectTypeEnum.kSurfaceBodyObject; } }
        public virtual ComponentDefinition ComponentDefinition { get; private set; }
        public virtual object Parent { get { return ComponentDefinition; } }
        public virtual Faces Faces { get { return _faces; } }
        public virtual Edges Edges { get { return _edges; } }
        public virtual Vertices Vertices { get { return _vertices; } }
        public virtual FaceShells FaceShells { get; } = new FaceShells();
        public AttributeSets AttributeSets { get; } = new AttributeSets();
        public AlternateBodies AlternateBody { get { return new AlternateBodies(this); } }
        public SurfaceBody get_AlternateBody(int kernel) { return this; }
        public DataIO DataIO { get { return new DataIO(this); } }
        public virtual void GetReferenceKey(ref byte[] referenceKey, int keyContext = 0) { referenceKey = ReferenceKeyManager.KeyOf(Pid); }

        internal object Find(string pid)
        {
            if (pid == Pid) return this;
            return _faces.Items.Cast<BodyEntity>().Concat(_edges.Items).Concat(_vertices.Items).FirstOrDefault(e => e.Pid == pid);
        }
    }

    public class AlternateBodies
    {
        private readonly SurfaceBody _body;
        internal AlternateBodies(SurfaceBody body) { _body = body; }
        public object this[SolidModelingKernelEnum kernel] { get { return _body; } }
    }

    /// <summary>Writes a body as text: its vertices (cm), edges and faces, each with its transient key.</summary>
    public class DataIO
    {
        private readonly SurfaceBody _body;
        internal DataIO(SurfaceBody body) { _body = body; }

        public void WriteDataToFile(string format, string fileName)
        {
            var text = new StringBuilder();
            text.AppendLine(format);
            text.AppendLine("body " + _body.Name + (_body.IsSolid ? " solid" : " sheet"));
            foreach (Vertex vertex in _body.Vertices)
                text.AppendLine("vertex " + vertex.TransientKey + " " + string.Join(" ", vertex.Point.Select(c => c.ToString("R", CultureInfo.InvariantCulture))));
            foreach (Edge edge in _body.Edges)
                text.AppendLine("edge " + edge.TransientKey + " " + edge.StartVertex.TransientKey + " " + edge.StopVertex.TransientKey);
            foreach (Face face in _body.Faces)
                text.AppendLine("face " + face.TransientKey + " " + string.Join(" ", face.Edges.Items.Select(e => e.TransientKey)));
            System.IO.File.WriteAllText(fileName, text.ToString());
        }
    }

    public class SurfaceBodyProxy : SurfaceBody
    {
        internal SurfaceBodyProxy(ComponentOccurrence occurrence, SurfaceBody native) : base(native.ComponentDefinition, native.Name, null)
        {
            ContainingOccurrence = occurrence;
            NativeObject = native;
            Pid = occurrence.Pid + "|" + native.Pid;
        }

        public SurfaceBody NativeObject { get; private set; }
        public ComponentOccurrence ContainingOccurrence { get; private set; }
        public override ObjectTypeEnum Type { get { return ObjectTypeEnum.kSurfaceBodyProxyObject; } }
        public override object Parent { get { return ContainingOccurrence; } }
        public override bool Visible { get { return NativeObject.Visible; } set { NativeObject.Visible = value; } }
        public override bool IsSolid { get { return NativeObject.IsSolid; } set { } }
        public override FaceShells FaceShells { get { return NativeObject.FaceShells; } }
        public override Faces Faces { get { return Proxies<Faces, Face>(NativeObject.Faces); } }
        public override Edges Edges { get { return Proxies<Edges, Edge>(NativeObject.Edges); } }
        public override Vertices Vertices { get { return Proxies<Vertices, Vertex>(NativeObject.Vertices); } }

        private TList Proxies<TList, T>(InvList<T> natives) where TList : InvList<T>, new()
        {
            var list = new TList();
            foreach (T native in natives) list.Items.Add((T)ContainingOccurrence.Proxy(native));
            return list;
        }
    }

    public class FaceProxy : Face
    {
        internal FaceProxy(ComponentOccurrence occurrence, Face native)
        {
            NativeObject = native; TransientKey = native.TransientKey; Pid = occurrence.Pid + "|" + native.Pid;
            SurfaceBody = (SurfaceBody)occurrence.Proxy(native.SurfaceBody);
        }
        public Face NativeObject { get; private set; }
        public override ObjectTypeEnum Type { get { return ObjectTypeEnum.kFaceProxyObject; } }
    }

    public class EdgeProxy : Edge
    {
        internal EdgeProxy(ComponentOccurrence occurrence, Edge native)
        {
            NativeObject = native; TransientKey = native.TransientKey; Pid = occurrence.Pid + "|" + native.Pid;
            SurfaceBody = (SurfaceBody)occurrence.Proxy(native.SurfaceBody);
        }
        public Edge NativeObject { get; private set; }
        public override ObjectTypeEnum Type { get { return ObjectTypeEnum.kEdgeProxyObject; } }
    }

    public class VertexProxy : Vertex
    {
        /// <summary>
        /// The proxy copies the native corner, so its Point stays in the part's own coordinates and
        /// ignores the occurrence's Transformation. In Inventor, proxy geometry is given in the
        /// assembly's space.
        /// </summary>
        internal VertexProxy(ComponentOccurrence occurrence, Vertex native)
        {
            NativeObject = native; TransientKey = native.TransientKey; Pid = occurrence.Pid + "|" + native.Pid; Corner = native.Corner;
            SurfaceBody = (SurfaceBody)occurrence.Proxy(native.SurfaceBody);
        }
        public Vertex NativeObject { get; private set; }
        public override ObjectTypeEnum Type { get { return ObjectTypeEnum.kVertexProxyObject; } }
    }

    public class PartFeature
    {
        internal readonly SurfaceBody Body;
        private readonly ComponentDefinition _definition;
        internal PartFeature(ComponentDefinition definition, string name, SurfaceBody body)
        {
            _definition = definition;
            Name = name;
            Body = body;
            Parameters = new Parameters((Document)definition.Document);
        }

        /// <summary>Removes the feature and its body from the part.</summary>
        public void Delete(bool DeleteChildren = false, bool ConnectConsumingFeatures = false, bool RefreshFeature = false)
        {
            _definition.Features.Items.Remove(this);
            _definition.Features.NonParametricBaseFeatures.Items.Remove(this as NonParametricBaseFeature);
            _definition.SurfaceBodies.Items.Remove(Body);
        }

        internal string Pid { get { return "feature:" + Name; } }
        public string Name { get; set; }
        /// <summary>
        /// Fixed to kExtrudeFeatureObject for every feature, NonParametricBaseFeature included.
        /// Inventor reports kNonParametricBaseFeatureObject for those.
        /// </summary>
        public ObjectTypeEnum Type { get { return ObjectTypeEnum.kExtrudeFeatureObject; } }
        public Parameters Parameters { get; private set; }
        public Faces Faces { get { return Body.Faces; } }
        public SurfaceBodies SurfaceBodies { get { var bodies = new SurfaceBodies(); bodies.Items.Add(Body); return bodies; } }
        public void GetReferenceKey(ref byte[] referenceKey, int keyContext = 0) { referenceKey = ReferenceKeyManager.KeyOf(Pid); }
    }

    public class PartFeatures : InvList<PartFeature>
    {
        internal PartFeatures(ComponentDefinition definition) { NonParametricBaseFeatures = new NonParametricBaseFeatures(definition); }
        public NonParametricBaseFeatures NonParametricBaseFeatures { get; private set; }
    }

    /// <summary>A body of the part that is no feature's result: a copy of another body, or imported.</summary>
    public class NonParametricBaseFeature : PartFeature
    {
        internal NonParametricBaseFeature(ComponentDefinition definition, string name, SurfaceBody body) : base(definition, name, body) { }
        public SurfaceBody SurfaceBody { get { return Body; } }
    }

    public class NonParametricBaseFeatureDefinition
    {
        public ObjectCollection BRepEntities { get; set; }
        public BaseFeatureOutputTypeEnum OutputType { get; set; }
        public ComponentOccurrence TargetOccurrence { get; set; }
    }

    public class NonParametricBaseFeatures : InvList<NonParametricBaseFeature>
    {
        private readonly ComponentDefinition _definition;
        internal NonParametricBaseFeatures(ComponentDefinition definition) { _definition = definition; }

        public NonParametricBaseFeatureDefinition CreateDefinition() { return new NonParametricBaseFeatureDefinition(); }

        /// <summary>A copy of the body (of its native body, for a proxy) in this part.</summary>
        public NonParametricBaseFeature Add(object body)
        {
            SurfaceBody native = body is SurfaceBodyProxy ? ((SurfaceBodyProxy)body).NativeObject : (SurfaceBody)body;
            NonParametricBaseFeature feature = AddBody(native.Name, native.Size());
            feature.SurfaceBody.IsSolid = native.IsSolid;
            return feature;
        }

        /// <summary>Copies of the definition's bodies, solid or surfaces as its output type says.</summary>
        public NonParametricBaseFeature AddByDefinition(NonParametricBaseFeatureDefinition definition)
        {
            // TargetOccurrence on the definition is never read here.
            NonParametricBaseFeature feature = null;
            foreach (object body in definition.BRepEntities)
            {
                feature = Add(body);
                feature.SurfaceBody.IsSolid = definition.OutputType == BaseFeatureOutputTypeEnum.kSolidOutputType;
            }
            return feature;
        }

        internal NonParametricBaseFeature AddBody(string name, double[] size)
        {
            var body = new SurfaceBody(_definition, name, () => size);
            _definition.SurfaceBodies.Items.Add(body);
            var feature = new NonParametricBaseFeature(_definition, "Base" + (Count + 1), body);
            Items.Add(feature);
            _definition.Features.Items.Add(feature);
            return feature;
        }
    }

    public class WorkSurface
    {
        public SurfaceBodies SurfaceBodies { get; } = new SurfaceBodies();
    }

    public class WorkSurfaces : InvList<WorkSurface> { }

    public class Material
    {
        public string InternalName { get; set; }
        public string Name { get { return InternalName.Substring(InternalName.IndexOf(':') + 1); } }
    }

    public class Attribute
    {
        public string Name { get; internal set; }
        public object Value { get; set; }
    }

    public class AttributeSet : InvList<Attribute>
    {
        public string Name { get; internal set; }
        public NameTest NameIsUsed { get { return new NameTest(n => Items.Any(a => a.Name == n)); } }
        public Attribute this[string name] { get { return Items.First(a => a.Name == name); } }
        /// <summary>
        /// valueType is ignored, and the value is stored as given without conversion to a typed
        /// attribute value.
        /// </summary>
        public Attribute Add(string name, object valueType, object value)
        {
            var attribute = new Attribute { Name = name, Value = value };
            Items.Add(attribute);
            return attribute;
        }
    }

    public class AttributeSets : InvList<AttributeSet>
    {
        public NameTest NameIsUsed { get { return new NameTest(n => Items.Any(s => s.Name == n)); } }
        public AttributeSet this[string name] { get { return Items.First(s => s.Name == name); } }
        /// <summary>
        /// copyWithOwner is ignored.
        /// </summary>
        public AttributeSet Add(string name, bool copyWithOwner = false)
        {
            var set = new AttributeSet { Name = name };
            Items.Add(set);
            return set;
        }
    }

    public class NameTest
    {
        private readonly Func<string, bool> _test;
        internal NameTest(Func<string, bool> test) { _test = test; }
        public bool this[string name] { get { return _test(name); } }
    }

    public class Representation
    {
        internal RepresentationsManager Manager;
        public string Name { get; internal set; }
    }

    public class DesignViewRepresentation : Representation
    {
        public void Activate() { Manager.ActiveDesignViewRepresentation = this; }
    }

    public class PositionalRepresentation : Representation
    {
        public void Activate() { Manager.ActivePositionalRepresentation = this; }
    }

    public class LevelOfDetailRepresentation : Representation
    {
        /// <summary>
        /// saveDirtyDocuments is ignored, and activation only records this representation on the
        /// manager.
        /// </summary>
        public void Activate(bool saveDirtyDocuments = false) { Manager.ActiveLevelOfDetailRepresentation = this; }
    }

    public class Representations<T> : InvList<T> where T : Representation, new()
    {
        internal RepresentationsManager Manager;

        /// <summary>The representation of that name, created when missing.</summary>
        public T Get(string name)
        {
            T representation = Items.FirstOrDefault(r => r.Name == name);
            if (representation == null)
            {
                representation = new T { Name = name, Manager = Manager };
                Items.Add(representation);
            }
            return representation;
        }
    }

    public class DesignViewRepresentations : Representations<DesignViewRepresentation> { }
    public class PositionalRepresentations : Representations<PositionalRepresentation> { }
    public class LevelOfDetailRepresentations : Representations<LevelOfDetailRepresentation> { }

    public class RepresentationsManager
    {
        internal RepresentationsManager()
        {
            DesignViewRepresentations = new DesignViewRepresentations { Manager = this };
            PositionalRepresentations = new PositionalRepresentations { Manager = this };
            LevelOfDetailRepresentations = new LevelOfDetailRepresentations { Manager = this };
            DesignViewRepresentations.Get("Default").Activate();
            PositionalRepresentations.Get("Master").Activate();
            LevelOfDetailRepresentations.Get("Master").Activate();
        }

        public DesignViewRepresentations DesignViewRepresentations { get; private set; }
        public PositionalRepresentations PositionalRepresentations { get; private set; }
        public LevelOfDetailRepresentations LevelOfDetailRepresentations { get; private set; }
        public DesignViewRepresentation ActiveDesignViewRepresentation { get; internal set; }
        public PositionalRepresentation ActivePositionalRepresentation { get; internal set; }
        public LevelOfDetailRepresentation ActiveLevelOfDetailRepresentation { get; internal set; }
    }

    public class iPartTableRow { public string MemberName { get; internal set; } }
    public class iPartTableRows : InvList<iPartTableRow> { }
    public class iPartFactory
    {
        public iPartTableRow DefaultRow { get; set; }
        public iPartTableRows TableRows { get; } = new iPartTableRows();
    }

    public class iAssemblyTableRow { public string MemberName { get; internal set; } }
    public class iAssemblyTableRows : InvList<iAssemblyTableRow> { }
    public class iAssemblyFactory
    {
        public iAssemblyTableRow DefaultRow { get; set; }
        public iAssemblyTableRows TableRows { get; } = new iAssemblyTableRows();
    }

    public class DimensionConstraint { public Parameter Parameter { get; internal set; } }
    public class PlanarSketch
    {
        public string Name { get; internal set; }
        public InvList<DimensionConstraint> DimensionConstraints { get; } = new InvList<DimensionConstraint>();
    }
    public class PlanarSketches : InvList<PlanarSketch> { }

    public class AssemblyConstraint
    {
        public string Name { get; internal set; }
        public virtual ObjectTypeEnum Type { get { return ObjectTypeEnum.kUnknowniMateObject; } }
    }
    public class AngleConstraint : AssemblyConstraint { public Parameter Angle { get; internal set; } public override ObjectTypeEnum Type { get { return ObjectTypeEnum.kAngleConstraintObject; } } }
    public class FlushConstraint : AssemblyConstraint { public Parameter Offset { get; internal set; } public override ObjectTypeEnum Type { get { return ObjectTypeEnum.kFlushConstraintObject; } } }
    public class InsertConstraint : AssemblyConstraint { public Parameter Distance { get; internal set; } public override ObjectTypeEnum Type { get { return ObjectTypeEnum.kInsertConstraintObject; } } }
    public class MateConstraint : AssemblyConstraint { public Parameter Offset { get; internal set; } public override ObjectTypeEnum Type { get { return ObjectTypeEnum.kMateConstraintObject; } } }
    public class RotateRotateConstraint : AssemblyConstraint { public Parameter Ratio { get; internal set; } public override ObjectTypeEnum Type { get { return ObjectTypeEnum.kRotateRotateConstraintObject; } } }
    public class RotateTranslateConstraint : AssemblyConstraint { public Parameter Ratio { get; internal set; } public override ObjectTypeEnum Type { get { return ObjectTypeEnum.kRotateTranslateConstraintObject; } } }
    public class TangentConstraint : AssemblyConstraint { public Parameter Offset { get; internal set; } public override ObjectTypeEnum Type { get { return ObjectTypeEnum.kTangentConstraintObject; } } }
    public class TranslateTranslateConstraint : AssemblyConstraint { public Parameter Ratio { get; internal set; } public override ObjectTypeEnum Type { get { return ObjectTypeEnum.kTranslateTranslateConstraintObject; } } }
    public class AssemblyConstraints : InvList<AssemblyConstraint> { }

    public class iMateDefinition
    {
        public string Name { get; internal set; }
        public virtual ObjectTypeEnum Type { get { return ObjectTypeEnum.kUnknowniMateObject; } }
    }
    public class AngleiMateDefinition : iMateDefinition { public Parameter Angle { get; internal set; } public override ObjectTypeEnum Type { get { return ObjectTypeEnum.kAngleiMateObject; } } }
    public class FlushiMateDefinition : iMateDefinition { public Parameter Offset { get; internal set; } public override ObjectTypeEnum Type { get { return ObjectTypeEnum.kFlushiMateObject; } } }
    public class InsertiMateDefinition : iMateDefinition { public Parameter Distance { get; internal set; } public override ObjectTypeEnum Type { get { return ObjectTypeEnum.kInsertiMateObject; } } }
    public class MateiMateDefinition : iMateDefinition { public Parameter Offset { get; internal set; } public override ObjectTypeEnum Type { get { return ObjectTypeEnum.kMateiMateObject; } } }
    public class RotateRotateiMateDefinition : iMateDefinition { public Parameter Ratio { get; internal set; } public override ObjectTypeEnum Type { get { return ObjectTypeEnum.kRotateRotateiMateObject; } } }
    public class RotateTranslateiMateDefinition : iMateDefinition { public Parameter Ratio { get; internal set; } public override ObjectTypeEnum Type { get { return ObjectTypeEnum.kRotateTranslateiMateObject; } } }
    public class TangentiMateDefinition : iMateDefinition { public Parameter Offset { get; internal set; } public override ObjectTypeEnum Type { get { return ObjectTypeEnum.kTangentiMateObject; } } }
    public class iMateDefinitions : InvList<iMateDefinition> { }

    public class OccurrencePattern
    {
        public string Name { get; internal set; }
        public virtual ObjectTypeEnum Type { get { return ObjectTypeEnum.kOccurrencePatternObject; } }
    }
    public class RectangularOccurrencePattern : OccurrencePattern
    {
        public Parameter ColumnCount { get; internal set; }
        public Parameter ColumnOffset { get; internal set; }
        public Parameter RowCount { get; internal set; }
        public Parameter RowOffset { get; internal set; }
        public override ObjectTypeEnum Type { get { return ObjectTypeEnum.kRectangularOccurrencePatternObject; } }
    }
    public class CircularOccurrencePattern : OccurrencePattern
    {
        public Parameter AngleOffset { get; internal set; }
        public Parameter ElementCount { get; internal set; }
        public override ObjectTypeEnum Type { get { return ObjectTypeEnum.kCircularOccurrencePatternObject; } }
    }
    public class OccurrencePatterns : InvList<OccurrencePattern> { }
    public class OccurrencePatternElement { public string Name { get; internal set; } }
}
