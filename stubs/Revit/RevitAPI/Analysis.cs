// Stand-in for the host's room analysis: the geometry of a room and, for each of its faces, the
// elements that bound it (a wall, floor, roof or ceiling face lying on it, turned the other way);
// the energy model built from that (one space per room, one surface per bounding face, openings
// where doors and windows cross a surface); and the SAT export of what a view shows, written as
// a plain listing of the solids' faces (no ACIS).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Autodesk.Revit.DB.Architecture;

namespace Autodesk.Revit.DB
{
    public class LinkElementId
    {
        public LinkElementId(ElementId hostElementId) { HostElementId = hostElementId; }
        public ElementId HostElementId { get; }
    }

    public class SpatialElementBoundarySubface
    {
        private readonly Face subface, spatialElementFace;
        internal SpatialElementBoundarySubface(Element boundingElement, Face subface, Face spatialElementFace)
        {
            BoundingElement = boundingElement;
            SpatialBoundaryElement = new LinkElementId(boundingElement?.Id ?? ElementId.InvalidElementId);
            this.subface = subface; this.spatialElementFace = spatialElementFace;
            var normal = ((PlanarFace)spatialElementFace).FaceNormal;
            SubfaceType = normal.Z > 0.5 ? SubfaceType.Top : normal.Z < -0.5 ? SubfaceType.Bottom : SubfaceType.Side;
        }
        internal Element BoundingElement { get; }
        public LinkElementId SpatialBoundaryElement { get; }
        public SubfaceType SubfaceType { get; }
        public Face GetSubface() => subface;
        public Face GetSpatialElementFace() => spatialElementFace;
    }

    public class SpatialElementGeometryResults
    {
        private readonly SpatialElement spatialElement;
        private readonly Solid solid;
        internal SpatialElementGeometryResults(SpatialElement spatialElement, Solid solid) { this.spatialElement = spatialElement; this.solid = solid; }
        public Solid GetGeometry() => solid;

        /// <summary>The parts of the face that bounding elements cover, or the whole face with no element.</summary>
        public IList<SpatialElementBoundarySubface> GetBoundaryFaceInfo(Face face)
        {
            var roomFace = (PlanarFace)face;
            var subfaces = new List<SpatialElementBoundarySubface>();
            foreach (var element in spatialElement.Document.Elements.Where(e => e is HostObject || (e is FamilyInstance && e.Category?.BuiltInCategory == BuiltInCategory.OST_StructuralColumns)))
            {
                foreach (var elementFace in element.Geometry.Solids().SelectMany(s => s.PlanarFaces).Where(f => Bounds(f, roomFace)))
                {
                    var box = new GeometryElement(new Solid(new[] { elementFace.Corners })).GetBoundingBox();
                    var tolerance = new XYZ(1e-6, 1e-6, 1e-6);
                    var part = new Solid(new[] { roomFace.Corners }).ClippedTo(new BoundingBoxXYZ { Min = box.Min - tolerance, Max = box.Max + tolerance }).PlanarFaces.FirstOrDefault();
                    subfaces.Add(new SpatialElementBoundarySubface(element, part ?? roomFace, roomFace));
                }
            }
            if (subfaces.Count == 0) subfaces.Add(new SpatialElementBoundarySubface(null, roomFace, roomFace));
            return subfaces;
        }

        /// <summary>Whether the element face lies on the room face, turned the other way, and they overlap.</summary>
        private static bool Bounds(PlanarFace elementFace, PlanarFace roomFace)
        {
            if (elementFace.FaceNormal.DotProduct(roomFace.FaceNormal) > -0.999) return false;
            if (Math.Abs((elementFace.Origin - roomFace.Origin).DotProduct(roomFace.FaceNormal)) > 1e-6) return false;
            XYZ Centre(PlanarFace f) => f.Corners.Aggregate(XYZ.Zero, (s, p) => s + p) / f.Corners.Count;
            return elementFace.Contains(Centre(roomFace)) || roomFace.Contains(Centre(elementFace));
        }
    }

    public class SpatialElementGeometryCalculator
    {
        public SpatialElementGeometryCalculator(Document document, SpatialElementBoundaryOptions options) { }
        public static bool CanCalculateGeometry(SpatialElement spatialElement) => spatialElement.Geometry.Solids().Any(s => s.Volume > 0);
        public SpatialElementGeometryResults CalculateSpatialElementGeometry(SpatialElement spatialElement)
        {
            if (!CanCalculateGeometry(spatialElement)) throw new Exceptions.ArgumentException("The spatial element has no volume.");
            return new SpatialElementGeometryResults(spatialElement, spatialElement.Geometry.Solids().First(s => s.Volume > 0));
        }
    }

    public partial class Document
    {
        /// <summary>
        /// Writes what each view shows to "name.sat" (one view) or "name-viewname.sat" (one file
        /// per view): a line per shown element with solids, then a line per face with its corners
        /// in the document's length unit.
        /// </summary>
        public bool Export(string folder, string name, ICollection<ElementId> views, SATExportOptions options)
        {
            var viewList = views.Select(id => GetElement(id) as View ?? throw new Exceptions.ArgumentException("The id is not a view of the document.")).ToList();
            var lengthUnit = GetUnits().GetFormatOptions(UnitType.UT_Length).DisplayUnits;
            string baseName = name.EndsWith(".sat", StringComparison.OrdinalIgnoreCase) ? name.Substring(0, name.Length - 4) : name;
            foreach (var view in viewList)
            {
                string file = Path.Combine(folder, viewList.Count == 1 ? baseName + ".sat" : baseName + "-" + view.Name + ".sat");
                using (var writer = new StreamWriter(file))
                {
                    writer.WriteLine("stand-in SAT listing: view {0}", view.Name);
                    foreach (var element in Elements.Where(e => view.Shows(e)))
                    {
                        var faces = element.Geometry.Solids().SelectMany(s => s.PlanarFaces).ToList();
                        if (faces.Count == 0) continue;
                        writer.WriteLine("body {0} {1}", element.UniqueId, element.Name);
                        foreach (var face in faces)
                            writer.WriteLine("face " + string.Join(" ", face.Corners.Select(p => string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}",
                                UnitUtils.ConvertFromInternalUnits(p.X, lengthUnit), UnitUtils.ConvertFromInternalUnits(p.Y, lengthUnit), UnitUtils.ConvertFromInternalUnits(p.Z, lengthUnit)))));
                    }
                }
            }
            return true;
        }
    }
}

namespace Autodesk.Revit.DB.Analysis
{
    public class Polyloop
    {
        private readonly List<XYZ> points;
        internal Polyloop(IEnumerable<XYZ> points) { this.points = points.ToList(); }
        public IList<XYZ> GetPoints() => points.ToList();
    }

    public class EnergyAnalysisDetailModelOptions : IDisposable
    {
        public EnergyAnalysisDetailModelTier Tier { get; set; } = EnergyAnalysisDetailModelTier.SecondLevelBoundaries;
        public bool SimplifyCurtainSystems { get; set; }
        public bool IncludeShadingSurfaces { get; set; }
        public bool ExportMullions { get; set; }
        public void Dispose() { }
    }

    /// <summary>The energy model of a document: a space for each room with a volume.</summary>
    public class EnergyAnalysisDetailModel : Element
    {
        private readonly List<EnergyAnalysisSpace> spaces = new List<EnergyAnalysisSpace>();
        public EnergyAnalysisDetailModelTier Tier { get; private set; }

        public static EnergyAnalysisDetailModel Create(Document document, EnergyAnalysisDetailModelOptions options)
        {
            var model = new EnergyAnalysisDetailModel { Tier = options.Tier, Document = document };
            int surfaceCount = 0;
            foreach (var room in document.Elements.OfType<Room>().Where(SpatialElementGeometryCalculator.CanCalculateGeometry))
            {
                var space = new EnergyAnalysisSpace { SpaceName = room.Name, CADObjectUniqueId = room.UniqueId, Name = room.Name, Document = document };
                var results = new SpatialElementGeometryCalculator(document, new SpatialElementBoundaryOptions()).CalculateSpatialElementGeometry(room);
                foreach (Face face in results.GetGeometry().Faces)
                    foreach (var subface in results.GetBoundaryFaceInfo(face))
                        space.surfaces.Add(EnergyAnalysisSurface.From(space, subface, "aim" + (++surfaceCount).ToString("D4", CultureInfo.InvariantCulture)));
                model.spaces.Add(space);
            }
            return model;
        }

        public static void Destroy(EnergyAnalysisDetailModel model) { model.spaces.Clear(); }
        public IList<EnergyAnalysisSpace> GetAnalyticalSpaces() => spaces.ToList();
    }

    public class EnergyAnalysisSpace : Element
    {
        internal readonly List<EnergyAnalysisSurface> surfaces = new List<EnergyAnalysisSurface>();
        public string SpaceName { get; internal set; }
        public string CADObjectUniqueId { get; internal set; }
        public IList<EnergyAnalysisSurface> GetAnalyticalSurfaces() => surfaces.ToList();
    }

    public class EnergyAnalysisSurface : Element
    {
        private EnergyAnalysisSpace space;
        private Polyloop polyloop;
        private readonly List<EnergyAnalysisOpening> openings = new List<EnergyAnalysisOpening>();
        public string SurfaceId { get; private set; }
        public string SurfaceName { get; private set; }
        public EnergyAnalysisSurfaceType SurfaceType { get; private set; }
        public string CADObjectUniqueId { get; private set; }
        public string OriginatingElementDescription { get; private set; }
        public EnergyAnalysisSpace GetAnalyticalSpace() => space;
        public Polyloop GetPolyloop() => polyloop;
        public IList<EnergyAnalysisOpening> GetAnalyticalOpenings() => openings.ToList();

        /// <summary>A surface of the space where a bounding element (or none: air) covers a room face.</summary>
        internal static EnergyAnalysisSurface From(EnergyAnalysisSpace space, SpatialElementBoundarySubface subface, string surfaceId)
        {
            var host = subface.BoundingElement;
            var face = (PlanarFace)subface.GetSubface();
            var type = host is Wall wall ? (wall.WallType?.Function == WallFunction.Interior ? EnergyAnalysisSurfaceType.InteriorWall : EnergyAnalysisSurfaceType.ExteriorWall)
                : host is RoofBase ? EnergyAnalysisSurfaceType.Roof
                : host is Ceiling ? EnergyAnalysisSurfaceType.Ceiling
                : host is Floor ? (subface.SubfaceType == SubfaceType.Bottom ? EnergyAnalysisSurfaceType.SlabOnGrade : EnergyAnalysisSurfaceType.InteriorFloor)
                : EnergyAnalysisSurfaceType.Air;
            var hostType = host?.Document.GetElement(host.TypeId) as ElementType;
            var surface = new EnergyAnalysisSurface
            {
                space = space, SurfaceId = surfaceId, SurfaceType = type, Document = space.Document,
                SurfaceName = string.Format("{0} {1}", type, surfaceId), Name = surfaceId,
                CADObjectUniqueId = host?.UniqueId ?? string.Empty,
                OriginatingElementDescription = host == null ? string.Empty : string.Format("{0}: {1} [{2}]", hostType?.FamilyName ?? host.GetType().Name, hostType?.Name ?? host.Name, host.Id),
                polyloop = new Polyloop(face.Corners)
            };
            if (host is HostObject hostObject)
            {
                var sheet = new Solid(new[] { face.Corners });
                foreach (var insert in hostObject.FindInserts(false, false, false, false).Select(id => host.Document.GetElement(id)).OfType<FamilyInstance>())
                {
                    var part = sheet.ClippedTo(insert.get_BoundingBox(null)).PlanarFaces.FirstOrDefault();
                    if (part != null) surface.openings.Add(new EnergyAnalysisOpening(insert.Name, part.Corners));
                }
            }
            return surface;
        }
    }

    public class EnergyAnalysisOpening : Element
    {
        private readonly Polyloop polyloop;
        internal EnergyAnalysisOpening(string name, IEnumerable<XYZ> points)
        {
            OpeningName = name; Name = name; polyloop = new Polyloop(points);
        }
        public string OpeningName { get; }
        public Polyloop GetPolyloop() => polyloop;
    }
}
