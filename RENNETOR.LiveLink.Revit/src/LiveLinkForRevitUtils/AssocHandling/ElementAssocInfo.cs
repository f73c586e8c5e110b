/*
 * Records a model element's solids as bodies and each body's faces with labels, and writes them
 * out both as associativity mapping text and as XML. The constructor gathers the element's solids,
 * descending into instances, and labels every face; UnionSymbolGeometry can replace those bodies
 * with one joined solid. UpdateOldLabels reads a saved XML record of the same element and copies
 * each matching face's saved label into its old label. AddAssocMapping writes the bodies into the
 * output and registers the record in AssocHandler's shared dictionary by unique id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using Autodesk.Revit.DB;
using RENNETOR.LiveLink.Revit.Interfaces;

namespace LiveLinkForRevitUtils.AssocHandling
{
    /// <summary>
    /// Links a model element to the bodies and faces of its exported geometry. Each face gets a
    /// new label; a label saved for the same face of the same element (by stable representation)
    /// is kept as the old label, so the solver can map its selections.
    /// </summary>
    public class ElementAssocInfo : IElementAssocInfo
    {
        public ElementAssocInfo(Element element) : this(element, element.Name)
        {
        }

        public ElementAssocInfo(Element element, string name)
        {
            Element = element;
            // A null name falls back to the element's own name.
            Name = name ?? element.Name;
            ElementId = element.Id;
            UniqueId = element.UniqueId;
            ElementType = new Tuple<ElementId, string>(element.Id, element.Name);
            BodyAssocInfos = new List<BodyAssocInfo>();
            // Each solid becomes a body in the order GetSolids yields them, so body indices follow
            // geometry order; an element without geometry gets no bodies, and HasFaces then
            // returns false.
            foreach (var solid in GetSolids(element.get_Geometry(new Options())))
            {
                AddBody(solid);
            }
        }

        public Element Element { get; private set; }
        public ElementId ElementId { get; set; }
        public string UniqueId { get; set; }
        public string Name { get; set; }
        public int NumberOfSolids { get; set; }
        public bool IsSymbolGeoemtetry { get; set; }
        public bool IsSimplified { get; set; }
        public Tuple<ElementId, string> ElementType { get; set; }
        public List<BodyAssocInfo> BodyAssocInfos { get; set; }
        public Solid UnionedSymbolGeometry { get; private set; }

        public string InstanceID
        {
            get { return UniqueId; }
        }

        public bool HasFaces()
        {
            return BodyAssocInfos.Any(b => b.FaceAssocInfos.Count > 0);
        }

        /// <summary>
        /// Joins the solids of the element's symbol geometry into one; the faces are then those of
        /// the joined solid. Leaves UnionedSymbolGeometry null when the solids cannot be joined.
        /// </summary>
        public void UnionSymbolGeometry(Document document, double tolerance)
        {
            // Solids no larger than the cube of the tolerance are dropped; with a tolerance of
            // 0.01, that means a volume of 0.000001 or less.
            var solids = GetSolids(Element.get_Geometry(new Options())).Where(s => s.Volume > tolerance * tolerance * tolerance).ToList();
            // With nothing left to join, the bodies built by the constructor stay as they are.
            if (solids.Count == 0)
            {
                return;
            }
            Solid union = solids[0];
            foreach (var solid in solids.Skip(1))
            {
                // Solids are joined one at a time into the running result; if a union throws, the
                // bodies have not yet been cleared and stay unchanged.
                union = BooleanOperationsUtils.ExecuteBooleanOperation(union, solid, BooleanOperationsType.Union);
            }
            UnionedSymbolGeometry = union;
            // The old bodies are dropped before the joined one is added, so it becomes body 0 and
            // its faces get fresh labels.
            BodyAssocInfos.Clear();
            AddBody(union);
        }

        public void AddAssocMapping(AssocOutputInfo assocOutputInfo)
        {
            AddFaceAssocMapping(assocOutputInfo.AssociativityMapping);
            // Registering by unique id replaces any record of the same element that was registered
            // earlier.
            AssocHandler.ElementAssocInfos[UniqueId] = this;
        }

        /// <summary>
        /// One BodyId line per body, then one FaceId line per face: the face id twice and its
        /// label.
        /// </summary>
        protected void AddFaceAssocMapping(StringBuilder sb)
        {
            foreach (var body in BodyAssocInfos)
            {
                sb.AppendLine("BodyId: " + body.BodyName);
                foreach (var face in body.FaceAssocInfos)
                {
                    // The face id is written twice: with face id 3 and label 17, the line reads
                    // FaceId: 3, 3, 17.
                    sb.AppendLine(string.Format("FaceId: {0}, {0}, {1}", face.FaceId, face.RennetorLabel));
                }
            }
        }

        public void UpdateOldLabels(XDocument xmlAssocInformation)
        {
            if (xmlAssocInformation == null)
            {
                return;
            }
            // Descendants also finds records nested inside a wrapper, such as the one
            // EnergyOpeningAssocInfo.ToXml writes; only the first record with this unique id is
            // used.
            var saved = xmlAssocInformation.Descendants("ElementAssocInfo").FirstOrDefault(e => (string)e.Element("UniqueId") == UniqueId);
            if (saved == null)
            {
                return;
            }
            // The label saved by the earlier run becomes this face's old label. A stable
            // representation that appears twice makes ToDictionary throw, and a non-numeric label
            // makes int.Parse throw.
            var savedLabels = saved.Descendants("Face").ToDictionary(f => (string)f.Element("StableRepresentation"), f => int.Parse(f.Element("RennetorLabel").Value));
            foreach (var face in BodyAssocInfos.SelectMany(b => b.FaceAssocInfos))
            {
                int oldLabel;
                // Faces without a saved match keep their current old label.
                if (savedLabels.TryGetValue(face.StableRepresentation, out oldLabel))
                {
                    face.OldRennetorLabe = oldLabel;
                }
            }
        }

        public override string ToString()
        {
            return string.Format("{0} [{1}]", Name, UniqueId);
        }

        public XElement ToXml()
        {
            // These element names are the ones UpdateOldLabels reads back, so renaming one would
            // stop saved records from matching.
            return new XElement("ElementAssocInfo",
                new XElement("Name", Name),
                new XElement("UniqueId", UniqueId),
                BodyAssocInfos.Select(b => new XElement("Body",
                    new XElement("BodyName", b.BodyName),
                    b.FaceAssocInfos.Select(f => new XElement("Face",
                        new XElement("FaceId", f.FaceId),
                        new XElement("RennetorLabel", f.RennetorLabel),
                        new XElement("OldRennetorLabel", f.OldRennetorLabe),
                        new XElement("StableRepresentation", f.StableRepresentation))))));
        }

        private void AddBody(Solid solid)
        {
            // A body's index is its position in BodyAssocInfos, so bodies added after a Clear
            // start again at 0.
            int bodyIndex = BodyAssocInfos.Count;
            var faces = new List<FaceAssocInfo>();
            int faceIndex = 0;
            foreach (Face face in solid.Faces)
            {
                // With an active handler, labels are drawn from it; otherwise each body's faces
                // are numbered 1, 2, 3 and so on, so labels repeat across bodies.
                int label = AssocHandler.CurrentAssocHandlerId != null ? AssocHandler.GetNewFaceLabelValue() : faceIndex + 1;
                // The string has the form UniqueId:body_face, for example abc:1_3 for the fourth
                // face of the second body; without a handler, that face's label is 4.
                faces.Add(new FaceAssocInfo(label, label, string.Format("{0}:{1}_{2}", UniqueId, bodyIndex, faceIndex), faceIndex));
                faceIndex++;
            }
            BodyAssocInfos.Add(new BodyAssocInfo(string.Format("{0}_{1}", UniqueId, bodyIndex), faces));
            NumberOfSolids = BodyAssocInfos.Count;
        }

        private static IEnumerable<Solid> GetSolids(GeometryElement geometry)
        {
            if (geometry == null)
            {
                // A null geometry yields no solids.
                yield break;
            }
            foreach (GeometryObject geometryObject in geometry)
            {
                if (geometryObject is Solid solid && solid.Faces.Size > 0)
                {
                    yield return solid;
                }
                else if (geometryObject is GeometryInstance instance)
                {
                    // Instances are walked recursively through their instance geometry, so nested
                    // solids are collected too; other objects, such as curves, are ignored.
                    foreach (var symbolSolid in GetSolids(instance.GetInstanceGeometry()))
                    {
                        yield return symbolSolid;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Base of the records of the energy model's surfaces and openings.
    /// </summary>
    public class EnergyDetailAssocInfoBase : ElementAssocInfo
    {
        public EnergyDetailAssocInfoBase(Element form, string name) : base(form, name)
        {
        }
    }

    /// <summary>
    /// Record of one opening of the energy model, selected by its name.
    /// </summary>
    public class EnergyOpeningAssocInfo : EnergyDetailAssocInfoBase
    {
        public EnergyOpeningAssocInfo(Element form, string name) : base(form, name)
        {
            // Spaces are removed after formatting, so the name Window 1 gives Opening:Window1.
            SelectionName = string.Format("Opening:{0}", name).Replace(" ", "");
        }

        public string SelectionName { get; set; }

        /// <summary>
        /// Hides the base method rather than overriding it: only a call through an
        /// EnergyOpeningAssocInfo-typed reference gets the wrapper, while a call through
        /// ElementAssocInfo gets the plain record.
        /// </summary>
        public new XElement ToXml()
        {
            var root = new XElement("EnergyOpeningAssocInfo", new XElement("SelectionName", SelectionName));
            // The base record is nested inside the wrapper, where UpdateOldLabels still finds it
            // through Descendants.
            root.Add(base.ToXml());
            return root;
        }
    }
}
