// Stand-in for the CAD host's element classes: types, host objects (walls, floors, roofs, ceilings)
// with their inserts, family instances, levels, phases, views, sketches and forms, and locations
// that move and turn the element's solids. Rooms an instance lies in are found from its position.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB.Architecture;

namespace Autodesk.Revit.DB
{
    public class ElementType : Element
    {
        public string FamilyName { get; set; } = string.Empty;
    }
    public class ViewFamilyType : ElementType { }
    public class WallType : ElementType
    {
        public WallKind Kind { get; set; } = WallKind.Basic;
        public WallFunction Function { get; set; } = WallFunction.Exterior;
    }
    public class FloorType : ElementType { }
    public class RoofType : ElementType { }
    public class Family : Element { }
    public class FamilySymbol : ElementType
    {
        public Family Family { get; set; }
    }
    public class ProjectInfo : Element { }
    public class Phase : Element { }
    public class Level : Element { }
    public class SelectionFilterElement : Element { }

    /// <summary>An element that hosts inserts (doors, windows, openings, embedded walls).</summary>
    public class HostObject : Element
    {
        /// <summary>The ids of the elements whose host is this element.</summary>
        public IList<ElementId> FindInserts(bool addRectOpenings, bool includeShadows, bool includeEmbeddedWalls, bool includeSharedEmbeddedInserts)
        {
            // The includeShadows and includeSharedEmbeddedInserts flags are ignored here, while
            // Revit uses them, and hosted family instances are returned whatever the flags are.
            return Document.Elements.Where(e =>
                    (e is FamilyInstance fi && fi.Host == this) ||
                    (addRectOpenings && e is Opening o && o.Host == this) ||
                    (includeEmbeddedWalls && e is Wall w && w.Host == this))
                .Select(e => e.Id).ToList();
        }
    }

    public class Wall : HostObject
    {
        public double Width { get; set; }
        public bool Flipped { get; set; }
        /// <summary>The side the wall faces, its exterior side.</summary>
        public XYZ Orientation { get; set; } = XYZ.BasisY;
        public CurtainGrid CurtainGrid { get; set; }
        /// <summary>The wall an embedded (curtain) wall sits in.</summary>
        public Wall Host { get; set; }
        public WallType WallType => Document?.GetElement(TypeId) as WallType;
    }
    public class Floor : HostObject
    {
        public FloorType FloorType => Document?.GetElement(TypeId) as FloorType;
    }
    public class Ceiling : HostObject { }
    public class RoofBase : HostObject
    {
        public RoofType RoofType => Document?.GetElement(TypeId) as RoofType;
    }

    public class CurtainGrid
    {
        public List<ElementId> PanelIds { get; } = new List<ElementId>();
        public List<ElementId> MullionIds { get; } = new List<ElementId>();
        public ICollection<ElementId> GetPanelIds() => PanelIds.ToList();
        public ICollection<ElementId> GetMullionIds() => MullionIds.ToList();
    }

    /// <summary>An opening cut in a host, a rectangle given by two corners or a curve loop.</summary>
    public class Opening : Element
    {
        public Element Host { get; set; }
        public bool IsRectBoundary => BoundaryRect != null;
        public IList<XYZ> BoundaryRect { get; set; }
        public CurveArray BoundaryCurves { get; set; } = new CurveArray();
    }

    public class ImportInstance : Element
    {
        public bool IsLinked { get; set; }
        /// <summary>
        /// Only the location point's offset goes into the transform here, while Revit's total
        /// transform of an import instance also carries its rotation.
        /// </summary>
        public Transform GetTotalTransform() => new Transform { Origin = (Location as LocationPoint)?.Point ?? XYZ.Zero };
    }

    /// <summary>
    /// An instance of a family symbol. The rooms it belongs to are found from its location: the
    /// room around its point, and for doors and windows the rooms in front of and behind the host.
    /// </summary>
    public class FamilyInstance : Element
    {
        public FamilySymbol Symbol => Document?.GetElement(TypeId) as FamilySymbol;
        public Element Host { get; set; }
        public Reference HostFace { get; set; }
        public XYZ FacingOrientation { get; set; } = XYZ.BasisY;
        public XYZ HandOrientation { get; set; } = XYZ.BasisX;
        public bool FacingFlipped { get; set; }
        public bool HandFlipped { get; set; }

        public Room Room => RoomAt(Point);
        public Room ToRoom => Opposite(1);
        public Room FromRoom => Opposite(-1);
        /// <summary>
        /// The phase is ignored here, and all three methods answer as their phase-free properties
        /// do, while Revit answers for the given phase.
        /// </summary>
        public Room get_Room(Phase phase) => Room;
        public Room get_ToRoom(Phase phase) => ToRoom;
        public Room get_FromRoom(Phase phase) => FromRoom;

        private XYZ Point => (Location as LocationPoint)?.Point;

        private Room Opposite(int side)
        {
            if (Point == null || !(Host is Wall wall) || Category == null ||
                (Category.BuiltInCategory != BuiltInCategory.OST_Doors && Category.BuiltInCategory != BuiltInCategory.OST_Windows))
                return null;
            var facing = FacingFlipped ? FacingOrientation.Negate() : FacingOrientation;
            // Revit takes these rooms from the door or window's own room data. Here a point is
            // probed half the wall width plus 0.1 out along the facing direction, so a wall 0.5
            // wide is probed 0.35 in front or behind.
            return RoomAt(Point + facing * (side * (wall.Width / 2 + 0.1)));
        }

        private Room RoomAt(XYZ point) => point == null ? null : Document?.Elements.OfType<Room>().FirstOrDefault(r => r.IsPointInRoom(point));
    }

    public class SpatialElement : Element
    {
        public Level Level => Document?.GetElement(LevelId) as Level;

        /// <summary>
        /// The loops of the element's floor outline, each segment with the wall that bounds it
        /// (the invalid id where no wall does).
        /// </summary>
        public IList<IList<BoundarySegment>> GetBoundarySegments(SpatialElementBoundaryOptions options)
        {
            var loops = new List<IList<BoundarySegment>>();
            // The options are ignored here, while Revit honours the boundary location. Loops come
            // from the solids' downward-facing planar faces, and a segment's wall is the first
            // wall with a face touching it.
            foreach (var face in Geometry.Solids().SelectMany(s => s.PlanarFaces).Where(f => f.FaceNormal.Z < -0.5))
            {
                var corners = Enumerable.Reverse(face.Corners).ToList();
                var loop = new List<BoundarySegment>();
                for (int i = 0; i < corners.Count; i++)
                {
                    var line = Line.CreateBound(corners[i], corners[(i + 1) % corners.Count]);
                    var wall = Document.Elements.OfType<Wall>().FirstOrDefault(w => w.Geometry.Solids().SelectMany(s => s.PlanarFaces).Any(wf => wf.Touches(line)));
                    loop.Add(new BoundarySegment(line, wall?.Id ?? ElementId.InvalidElementId));
                }
                loops.Add(loop);
            }
            return loops;
        }
    }

    public class BoundarySegment
    {
        private readonly Curve curve;
        public BoundarySegment(Curve curve, ElementId elementId) { this.curve = curve; ElementId = elementId; }
        public ElementId ElementId { get; }
        public Curve GetCurve() => curve;
    }

    public class SpatialElementBoundaryOptions
    {
        public bool StoreFreeBoundaryFaces { get; set; }
        public SpatialElementBoundaryLocation SpatialElementBoundaryLocation { get; set; }
    }

    public class View : Element
    {
        public HashSet<ElementId> HiddenElements { get; } = new HashSet<ElementId>();
        public Dictionary<ElementId, bool> CategoryVisibility { get; } = new Dictionary<ElementId, bool>();
        public HashSet<ElementId> TemporarilyHiddenCategories { get; } = new HashSet<ElementId>();
        public ViewType ViewType { get; set; } = ViewType.ThreeD;
        public ViewDetailLevel DetailLevel { get; set; } = ViewDetailLevel.Medium;
        public Level GenLevel { get; set; }
        public bool CanBePrinted { get; set; } = true;
        public bool GetVisibility(Category category) => category == null || !CategoryVisibility.TryGetValue(category.Id, out var v) || v;
        public void HideElements(ICollection<ElementId> ids) { Document?.CheckModifiable(); foreach (var id in ids) HiddenElements.Add(id); }
        public void UnhideElements(ICollection<ElementId> ids) { Document?.CheckModifiable(); foreach (var id in ids) HiddenElements.Remove(id); }

        /// <summary>Whether the view shows the element: a model element whose category is shown and which is not hidden.</summary>
        public bool Shows(Element element) => !(element is View) && !element.IsHidden(this) && GetVisibility(element.Category)
            && (element.Category == null || !TemporarilyHiddenCategories.Contains(element.Category.Id));
    }

    public class View3D : View
    {
        private ViewOrientation3D orientation;
        public View3D() { ViewType = ViewType.ThreeD; }

        public static View3D CreateIsometric(Document document, ElementId viewFamilyTypeId)
        {
            if (!(document.GetElement(viewFamilyTypeId) is ViewFamilyType)) throw new Exceptions.ArgumentException("The id is not a view family type.");
            int count = document.Elements.OfType<View3D>().Count();
            return document.Create(new View3D { TypeId = viewFamilyTypeId, Name = "3D View " + count, orientation = new ViewOrientation3D(new XYZ(1, -1, 1), new XYZ(-1, 1, 2), new XYZ(-1, 1, -1)) });
        }
        public ViewOrientation3D GetOrientation() => orientation;
        public void SetOrientation(ViewOrientation3D newOrientation) { Document.CheckModifiable(); orientation = newOrientation; }
        /// <summary>
        /// Nothing is saved here beyond the modifiable check, while Revit stores the view's current
        /// orientation.
        /// </summary>
        public void SaveOrientation() { Document.CheckModifiable(); }
        /// <summary>The box around the model's elements.</summary>
        public BoundingBoxXYZ GetSectionBox() => new GeometryElement(Document.Elements.Where(e => !(e is View)).SelectMany(e => e.Geometry.Solids())).GetBoundingBox();
        public void SetVisibility(Category category, bool visible) { category.set_Visible(this, visible); }
        public void HideCategoryTemporary(ElementId categoryId) { TemporarilyHiddenCategories.Add(categoryId); }
    }

    public class ViewOrientation3D
    {
        public ViewOrientation3D(XYZ eyePosition, XYZ upDirection, XYZ forwardDirection)
        {
            EyePosition = eyePosition; UpDirection = upDirection; ForwardDirection = forwardDirection;
        }
        public XYZ EyePosition { get; }
        public XYZ UpDirection { get; }
        public XYZ ForwardDirection { get; }
    }

    public class Plane
    {
        public Plane(XYZ normal, XYZ origin) { Normal = normal.Normalize(); Origin = origin; }
        public XYZ Normal { get; }
        public XYZ Origin { get; }
    }

    public class SketchPlane : Element
    {
        public Plane Plane { get; private set; }
        public static SketchPlane Create(Document document, Plane plane) => document.Create(new SketchPlane { Plane = plane });
    }

    public class ModelCurve : Element
    {
        public Curve GeometryCurve { get; internal set; }
    }

    public class GenericForm : Element { }
    public class Form : GenericForm { }

    /// <summary>A form made from a solid, placed where the solid lies.</summary>
    public class FreeFormElement : GenericForm
    {
        public static FreeFormElement Create(Document document, Solid solid)
        {
            if (solid == null || !document.IsFamilyDocument) throw new Exceptions.ArgumentException("A free form needs a solid and a family document.");
            var form = document.Create(new FreeFormElement { Geometry = new GeometryElement(solid.Clone()) });
            form.Location = new Location();
            return form;
        }
    }

    /// <summary>Where an element lies; moving or turning it moves or turns the element's solids.</summary>
    public class Location
    {
        internal Element Owner { get; set; }

        public bool Move(XYZ translation)
        {
            // Returns true here whatever happens, as Rotate does, while Revit reports whether the
            // element was moved.
            Apply(Transform.CreateTranslation(translation));
            return true;
        }

        public bool Rotate(Line axis, double angle)
        {
            Apply(Transform.CreateRotationAtPoint(axis.Direction, angle, axis.Origin));
            return true;
        }

        protected virtual void Apply(Transform transform)
        {
            Owner?.Document?.CheckModifiable();
            if (Owner != null)
            {
                Owner.Geometry = Owner.Geometry.Transformed(transform);
                Owner.Document.MarkModified(Owner);
            }
        }
    }

    public class LocationPoint : Location
    {
        public LocationPoint(XYZ point, double rotation = 0) { Point = point; Rotation = rotation; }
        public XYZ Point { get; private set; }
        public double Rotation { get; private set; }
        protected override void Apply(Transform transform)
        {
            base.Apply(transform);
            Point = transform.OfPoint(Point);
        }
    }

    public class LocationCurve : Location
    {
        public LocationCurve(Curve curve) { Curve = curve; }
        public Curve Curve { get; private set; }
        protected override void Apply(Transform transform)
        {
            base.Apply(transform);
            // The moved curve is rebuilt as a straight line between its moved ends, so an arc
            // loses its shape here, unlike Revit, which keeps the curve's kind.
            Curve = Line.CreateBound(transform.OfPoint(Curve.GetEndPoint(0)), transform.OfPoint(Curve.GetEndPoint(1)));
        }

        /// <summary>The other elements whose location curve starts or ends at the given end of this one.</summary>
        public ElementArray get_ElementsAtJoin(int end)
        {
            var point = Curve.GetEndPoint(end);
            // Revit reports the elements actually joined at that end. Here any other element whose
            // location curve has an end at the same point is included, joined or not.
            return new ElementArray(Owner.Document.Elements.Where(e => e != Owner && e.Location is LocationCurve other &&
                (other.Curve.GetEndPoint(0).IsAlmostEqualTo(point) || other.Curve.GetEndPoint(1).IsAlmostEqualTo(point))));
        }
    }
}

namespace Autodesk.Revit.DB.Architecture
{
    using Autodesk.Revit.DB;

    public class Room : SpatialElement
    {
        /// <summary>Whether the point lies in the room's (convex) solid.</summary>
        public bool IsPointInRoom(XYZ point)
        {
            var faces = Geometry.Solids().SelectMany(s => s.PlanarFaces).ToList();
            return faces.Count > 0 && faces.All(f => (point - f.Origin).DotProduct(f.FaceNormal) <= 1e-9);
        }
    }

    public class Stairs : Element
    {
        public bool ByComponent { get; set; } = true;
        public static bool IsByComponent(Document document, ElementId stairsId) => (document.GetElement(stairsId) as Stairs)?.ByComponent ?? false;
    }
}

namespace Autodesk.Revit.DB.Mechanical
{
    public class Space : Autodesk.Revit.DB.SpatialElement { }
}

namespace Autodesk.Revit.DB.Analysis
{
    public class AnalysisDisplayStyle : Autodesk.Revit.DB.Element { }
}
