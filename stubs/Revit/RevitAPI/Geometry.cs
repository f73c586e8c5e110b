// Stand-in for the host's geometry: points, transforms, lines, and solids made of planar polygon
// faces (a single face is a sheet). There is no modelling kernel: Boolean operations work on
// axis-aligned boxes (an intersection is the common part of the two boxes, a sheet is clipped to
// the other operand's box, a union keeps the faces of both, a difference keeps the first operand).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class XYZ
    {
        public static readonly XYZ Zero = new XYZ(0, 0, 0);
        public static readonly XYZ BasisX = new XYZ(1, 0, 0);
        public static readonly XYZ BasisY = new XYZ(0, 1, 0);
        public static readonly XYZ BasisZ = new XYZ(0, 0, 1);
        public XYZ() : this(0, 0, 0) { }
        public XYZ(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
        public double GetLength() => Math.Sqrt(X * X + Y * Y + Z * Z);
        public XYZ Add(XYZ o) => new XYZ(X + o.X, Y + o.Y, Z + o.Z);
        public XYZ Subtract(XYZ o) => new XYZ(X - o.X, Y - o.Y, Z - o.Z);
        public XYZ Multiply(double f) => new XYZ(X * f, Y * f, Z * f);
        public XYZ Divide(double f) => new XYZ(X / f, Y / f, Z / f);
        public XYZ Negate() => Multiply(-1);
        public double DotProduct(XYZ o) => X * o.X + Y * o.Y + Z * o.Z;
        public XYZ CrossProduct(XYZ o) => new XYZ(Y * o.Z - Z * o.Y, Z * o.X - X * o.Z, X * o.Y - Y * o.X);
        public XYZ Normalize() { double l = GetLength(); return l == 0 ? this : Divide(l); }
        public double DistanceTo(XYZ o) => Subtract(o).GetLength();
        public bool IsAlmostEqualTo(XYZ o) => DistanceTo(o) < 1e-9;
        public static XYZ operator +(XYZ a, XYZ b) => a.Add(b);
        public static XYZ operator -(XYZ a, XYZ b) => a.Subtract(b);
        public static XYZ operator -(XYZ a) => a.Negate();
        public static XYZ operator *(XYZ a, double f) => a.Multiply(f);
        public static XYZ operator *(double f, XYZ a) => a.Multiply(f);
        public static XYZ operator /(XYZ a, double f) => a.Divide(f);
        public override string ToString() => string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0}, {1}, {2})", X, Y, Z);
    }

    public class UV
    {
        public UV(double u, double v) { U = u; V = v; }
        public double U { get; }
        public double V { get; }
        public static UV operator +(UV a, UV b) => new UV(a.U + b.U, a.V + b.V);
        public static UV operator *(UV a, double f) => new UV(a.U * f, a.V * f);
    }

    public class BoundingBoxXYZ
    {
        public XYZ Min { get; set; } = XYZ.Zero;
        public XYZ Max { get; set; } = XYZ.Zero;
        /// <summary>Places the box's own coordinates (Min, Max) in the model.</summary>
        public Transform Transform { get; set; } = Transform.Identity;
    }

    public class BoundingBoxUV
    {
        public BoundingBoxUV(UV min, UV max) { Min = min; Max = max; }
        public UV Min { get; }
        public UV Max { get; }
    }

    public class Outline
    {
        public Outline(XYZ minimumPoint, XYZ maximumPoint) { MinimumPoint = minimumPoint; MaximumPoint = maximumPoint; }
        public XYZ MinimumPoint { get; }
        public XYZ MaximumPoint { get; }
        public bool Intersects(BoundingBoxXYZ box) => box != null &&
            box.Min.X <= MaximumPoint.X && box.Max.X >= MinimumPoint.X && box.Min.Y <= MaximumPoint.Y && box.Max.Y >= MinimumPoint.Y &&
            box.Min.Z <= MaximumPoint.Z && box.Max.Z >= MinimumPoint.Z;
    }

    public class Transform
    {
        public static Transform Identity => new Transform();
        public XYZ Origin { get; set; } = XYZ.Zero;
        public XYZ BasisX { get; set; } = XYZ.BasisX;
        public XYZ BasisY { get; set; } = XYZ.BasisY;
        public XYZ BasisZ { get; set; } = XYZ.BasisZ;
        public XYZ OfVector(XYZ v) => BasisX * v.X + BasisY * v.Y + BasisZ * v.Z;
        public XYZ OfPoint(XYZ point) => OfVector(point) + Origin;
        public static Transform CreateTranslation(XYZ vector) => new Transform { Origin = vector };

        /// <summary>The inverse: the rows of the inverted basis are its cross products over the determinant.</summary>
        public Transform Inverse
        {
            get
            {
                XYZ r0 = BasisY.CrossProduct(BasisZ), r1 = BasisZ.CrossProduct(BasisX), r2 = BasisX.CrossProduct(BasisY);
                double det = BasisX.DotProduct(r0);
                var inverse = new Transform { BasisX = new XYZ(r0.X, r1.X, r2.X) / det, BasisY = new XYZ(r0.Y, r1.Y, r2.Y) / det, BasisZ = new XYZ(r0.Z, r1.Z, r2.Z) / det };
                inverse.Origin = -inverse.OfVector(Origin);
                return inverse;
            }
        }

        /// <summary>The turn by the angle about the axis through the point (Rodrigues' formula).</summary>
        public static Transform CreateRotationAtPoint(XYZ axis, double angle, XYZ point)
        {
            var k = axis.Normalize();
            double c = Math.Cos(angle), s = Math.Sin(angle);
            XYZ R(XYZ v) => v * c + k.CrossProduct(v) * s + k * (k.DotProduct(v) * (1 - c));
            var rotation = new Transform { BasisX = R(XYZ.BasisX), BasisY = R(XYZ.BasisY), BasisZ = R(XYZ.BasisZ) };
            rotation.Origin = point - rotation.OfVector(point);
            return rotation;
        }
    }

    public class Options
    {
        public bool ComputeReferences { get; set; }
        public ViewDetailLevel DetailLevel { get; set; } = ViewDetailLevel.Medium;
    }

    /// <summary>Points at a face or edge of an element's geometry by its position there.</summary>
    public class Reference
    {
        public Reference(Element element, int index, string kind = "SURFACE") { ElementId = element.Id; UniqueId = element.UniqueId; Index = index; Kind = kind; }
        public ElementId ElementId { get; }
        internal string UniqueId { get; }
        internal int Index { get; }
        internal string Kind { get; }
        public string ConvertToStableRepresentation(Document document) => string.Format("{0}:{1}:{2}", UniqueId, Index, Kind);
    }

    public class ReferenceArray : IEnumerable
    {
        private readonly List<Reference> references = new List<Reference>();
        public void Append(Reference reference) { references.Add(reference); }
        public int Size => references.Count;
        public IEnumerator GetEnumerator() => references.GetEnumerator();
    }

    public class GeometryObject
    {
        public ElementId GraphicsStyleId { get; set; } = ElementId.InvalidElementId;
    }

    /// <summary>The geometry objects of an element.</summary>
    public class GeometryElement : GeometryObject, IEnumerable<GeometryObject>
    {
        private readonly List<GeometryObject> objects = new List<GeometryObject>();
        public GeometryElement() { }
        public GeometryElement(IEnumerable<GeometryObject> geometryObjects) { objects.AddRange(geometryObjects); }
        public GeometryElement(Solid solid) { objects.Add(solid); }
        public void Add(GeometryObject geometryObject) { objects.Add(geometryObject); }
        public IEnumerator<GeometryObject> GetEnumerator() => objects.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => objects.GetEnumerator();

        /// <summary>The solids, those of instances placed where the instance puts them.</summary>
        public IEnumerable<Solid> Solids() => objects.OfType<Solid>().Concat(objects.OfType<GeometryInstance>().SelectMany(i => i.GetInstanceGeometry().Solids()));

        public BoundingBoxXYZ GetBoundingBox()
        {
            var points = Solids().SelectMany(s => s.Vertices).ToList();
            if (points.Count == 0) return null;
            return new BoundingBoxXYZ
            {
                Min = new XYZ(points.Min(p => p.X), points.Min(p => p.Y), points.Min(p => p.Z)),
                Max = new XYZ(points.Max(p => p.X), points.Max(p => p.Y), points.Max(p => p.Z))
            };
        }

        internal GeometryElement Transformed(Transform transform) => new GeometryElement(objects.Select(o => o is Solid s ? s.Transformed(transform) : o));

        /// <summary>Gives the faces and edges references to the element, numbered in order.</summary>
        internal GeometryElement WithReferences(Element element)
        {
            int faceIndex = 0, edgeIndex = 0;
            foreach (var solid in objects.OfType<Solid>())
            {
                foreach (var face in solid.PlanarFaces) face.Reference = new Reference(element, faceIndex++);
                foreach (var edge in solid.EdgeList) edge.Reference = new Reference(element, edgeIndex++, "LINEAR");
            }
            return this;
        }

        internal GeometryObject Find(Reference reference)
        {
            if (reference.Kind == "LINEAR") return objects.OfType<Solid>().SelectMany(s => s.EdgeList).ElementAtOrDefault(reference.Index);
            return objects.OfType<Solid>().SelectMany(s => s.PlanarFaces).ElementAtOrDefault(reference.Index);
        }
    }

    /// <summary>A placed copy of a symbol's geometry.</summary>
    public class GeometryInstance : GeometryObject
    {
        public GeometryInstance(GeometryElement symbolGeometry, Transform transform) { SymbolGeometry = symbolGeometry; Transform = transform; }
        public GeometryElement SymbolGeometry { get; }
        public Transform Transform { get; }
        public GeometryElement GetInstanceGeometry() => SymbolGeometry.Transformed(Transform);
    }

    public class FaceArray : IEnumerable
    {
        private readonly List<Face> faces;
        public FaceArray(IEnumerable<Face> faces) { this.faces = faces.ToList(); }
        public int Size => faces.Count;
        public bool IsEmpty => faces.Count == 0;
        public Face this[int index] => faces[index];
        public IEnumerator GetEnumerator() => faces.GetEnumerator();
    }

    public class EdgeArray : IEnumerable
    {
        private readonly List<Edge> edges;
        public EdgeArray(IEnumerable<Edge> edges) { this.edges = edges.ToList(); }
        public int Size => edges.Count;
        public Edge this[int index] => edges[index];
        public IEnumerator GetEnumerator() => edges.GetEnumerator();
    }

    public class EdgeArrayArray : IEnumerable
    {
        private readonly List<EdgeArray> loops;
        public EdgeArrayArray(IEnumerable<EdgeArray> loops) { this.loops = loops.ToList(); }
        public int Size => loops.Count;
        public EdgeArray this[int index] => loops[index];
        public IEnumerator GetEnumerator() => loops.GetEnumerator();
    }

    /// <summary>A closed solid, or a sheet, given by its planar faces, each a loop of corner points.</summary>
    public class Solid : GeometryObject
    {
        private readonly List<PlanarFace> faces = new List<PlanarFace>();
        public Solid() { }
        public Solid(IEnumerable<IList<XYZ>> faceLoops) { foreach (var loop in faceLoops) faces.Add(new PlanarFace(loop)); }
        private Solid(IEnumerable<PlanarFace> planarFaces) { faces.AddRange(planarFaces); }

        internal IEnumerable<PlanarFace> PlanarFaces => faces;
        internal IEnumerable<Edge> EdgeList => faces.SelectMany(f => f.EdgeList);
        public FaceArray Faces => new FaceArray(faces);
        public EdgeArray Edges => new EdgeArray(EdgeList);
        internal IEnumerable<XYZ> Vertices => faces.SelectMany(f => f.Corners);
        public double SurfaceArea => faces.Sum(f => f.Area);

        /// <summary>Volume by the divergence theorem over the planar faces (zero for a sheet).</summary>
        public double Volume => faces.Count < 4 ? 0 : Math.Abs(faces.Sum(f => f.Corners[0].DotProduct(f.AreaVector)) / 3.0);
        public BoundingBoxXYZ GetBoundingBox() => new GeometryElement(this).GetBoundingBox();
        /// <summary>
        /// The stub averages the face corners, so a corner shared by several faces is counted once
        /// per face; that gives the true centre only for shapes as even as a box, whereas Revit
        /// returns the centroid of the solid's volume.
        /// </summary>
        public XYZ ComputeCentroid()
        {
            var points = Vertices.ToList();
            return points.Count == 0 ? XYZ.Zero : new XYZ(points.Average(p => p.X), points.Average(p => p.Y), points.Average(p => p.Z));
        }

        internal Solid Clone() => new Solid(faces.Select(f => (IList<XYZ>)f.Corners));
        internal Solid Transformed(Transform transform) => new Solid(faces.Select(f => (IList<XYZ>)f.Corners.Select(transform.OfPoint).ToList()));
        internal void Replace(Solid other) { faces.Clear(); faces.AddRange(other.Clone().faces); }

        /// <summary>An axis-aligned box, the solid the example gives rooms, walls and masses.</summary>
        public static Solid Box(XYZ min, XYZ max)
        {
            XYZ P(double x, double y, double z) => new XYZ(x, y, z);
            double a = min.X, b = min.Y, c = min.Z, d = max.X, e = max.Y, f = max.Z;
            return new Solid(new[]
            {
                new[] { P(a,b,c), P(a,e,c), P(d,e,c), P(d,b,c) }, new[] { P(a,b,f), P(d,b,f), P(d,e,f), P(a,e,f) },
                new[] { P(a,b,c), P(d,b,c), P(d,b,f), P(a,b,f) }, new[] { P(a,e,c), P(a,e,f), P(d,e,f), P(d,e,c) },
                new[] { P(a,b,c), P(a,b,f), P(a,e,f), P(a,e,c) }, new[] { P(d,b,c), P(d,e,c), P(d,e,f), P(d,b,f) }
            });
        }

        /// <summary>The sheet faces clipped to a box (Sutherland-Hodgman against its six planes).</summary>
        internal Solid ClippedTo(BoundingBoxXYZ box)
        {
            var planes = new[]
            {
                (XYZ.BasisX.Negate(), box.Min), (XYZ.BasisY.Negate(), box.Min), (XYZ.BasisZ.Negate(), box.Min),
                (XYZ.BasisX, box.Max), (XYZ.BasisY, box.Max), (XYZ.BasisZ, box.Max)
            };
            var result = new List<IList<XYZ>>();
            foreach (var face in faces)
            {
                List<XYZ> polygon = face.Corners.ToList();
                foreach (var (normal, point) in planes)
                {
                    var clipped = new List<XYZ>();
                    for (int i = 0; i < polygon.Count && polygon.Count > 0; i++)
                    {
                        XYZ p = polygon[i], q = polygon[(i + 1) % polygon.Count];
                        double dp = (p - point).DotProduct(normal), dq = (q - point).DotProduct(normal);
                        if (dp <= 1e-9) clipped.Add(p);
                        if ((dp < -1e-9 && dq > 1e-9) || (dp > 1e-9 && dq < -1e-9)) clipped.Add(p + (q - p) * (dp / (dp - dq)));
                    }
                    polygon = clipped;
                }
                if (polygon.Count >= 3 && AreaVectorOfLoop(polygon).GetLength() > 1e-12) result.Add(polygon);
            }
            return new Solid(result);
        }

        internal static XYZ AreaVectorOfLoop(IList<XYZ> corners) => Face.AreaVectorOf(corners);
    }

    public class Face : GeometryObject
    {
        public virtual double Area => 0;
        public Reference Reference { get; internal set; }
        public virtual EdgeArrayArray EdgeLoops => new EdgeArrayArray(Enumerable.Empty<EdgeArray>());
        public virtual BoundingBoxUV GetBoundingBox() => new BoundingBoxUV(new UV(0, 0), new UV(0, 0));
        public virtual XYZ Evaluate(UV parameters) => XYZ.Zero;
        public virtual XYZ ComputeNormal(UV parameters) => XYZ.Zero;
        public virtual SetComparisonResult Intersect(Curve curve) => SetComparisonResult.Disjoint;

        /// <summary>The vector area of a polygon (half the sum of the corners' cross products).</summary>
        internal static XYZ AreaVectorOf(IList<XYZ> corners)
        {
            var sum = XYZ.Zero;
            for (int i = 0; i < corners.Count; i++) sum = sum + corners[i].CrossProduct(corners[(i + 1) % corners.Count]);
            return sum * 0.5;
        }
    }

    /// <summary>A planar polygon; its parameters are distances along its first edge and across it.</summary>
    public class PlanarFace : Face
    {
        public PlanarFace(IList<XYZ> corners)
        {
            Corners = corners.ToList();
            EdgeList = Corners.Select((c, i) => new Edge(c, Corners[(i + 1) % Corners.Count])).ToList();
        }
        public List<XYZ> Corners { get; }
        internal List<Edge> EdgeList { get; }
        internal XYZ AreaVector => AreaVectorOf(Corners);
        public override double Area => AreaVector.GetLength();
        public XYZ FaceNormal => AreaVector.Normalize();
        public XYZ Origin => Corners[0];
        public XYZ XVector => (Corners[1] - Corners[0]).Normalize();
        public XYZ YVector => FaceNormal.CrossProduct(XVector);
        public override EdgeArrayArray EdgeLoops => new EdgeArrayArray(new[] { new EdgeArray(EdgeList) });

        internal UV Project(XYZ point) => new UV((point - Origin).DotProduct(XVector), (point - Origin).DotProduct(YVector));
        public override BoundingBoxUV GetBoundingBox()
        {
            var uvs = Corners.Select(Project).ToList();
            return new BoundingBoxUV(new UV(uvs.Min(p => p.U), uvs.Min(p => p.V)), new UV(uvs.Max(p => p.U), uvs.Max(p => p.V)));
        }
        public override XYZ Evaluate(UV parameters) => Origin + XVector * parameters.U + YVector * parameters.V;
        public override XYZ ComputeNormal(UV parameters) => FaceNormal;

        /// <summary>Whether the point lies on the polygon (its boundary included).</summary>
        internal bool Contains(XYZ point)
        {
            if (Math.Abs((point - Origin).DotProduct(FaceNormal)) > 1e-6) return false;
            var p = Project(point);
            var uvs = Corners.Select(Project).ToList();
            bool inside = false;
            for (int i = 0, j = uvs.Count - 1; i < uvs.Count; j = i++)
            {
                UV a = uvs[i], b = uvs[j];
                double cross = (b.U - a.U) * (p.V - a.V) - (b.V - a.V) * (p.U - a.U);
                double along = (p.U - a.U) * (b.U - a.U) + (p.V - a.V) * (b.V - a.V);
                double length2 = (b.U - a.U) * (b.U - a.U) + (b.V - a.V) * (b.V - a.V);
                if (Math.Abs(cross) < 1e-6 * Math.Sqrt(length2) && along >= -1e-9 && along <= length2 + 1e-9) return true;
                if ((a.V > p.V) != (b.V > p.V) && p.U < (b.U - a.U) * (p.V - a.V) / (b.V - a.V) + a.U) inside = !inside;
            }
            return inside;
        }

        /// <summary>Whether a line lies on this face.</summary>
        internal bool Touches(Line line) => Contains(line.GetEndPoint(0)) && Contains(line.GetEndPoint(1)) && Contains((line.GetEndPoint(0) + line.GetEndPoint(1)) * 0.5);

        public override SetComparisonResult Intersect(Curve curve)
        {
            XYZ p = curve.GetEndPoint(0), q = curve.GetEndPoint(1);
            double dp = (p - Origin).DotProduct(FaceNormal), dq = (q - Origin).DotProduct(FaceNormal);
            if (Math.Abs(dp - dq) < 1e-12) return Contains(p) || Contains(q) ? SetComparisonResult.Subset : SetComparisonResult.Disjoint;
            double t = dp / (dp - dq);
            if (t < -1e-9 || t > 1 + 1e-9) return SetComparisonResult.Disjoint;
            return Contains(p + (q - p) * t) ? SetComparisonResult.Overlap : SetComparisonResult.Disjoint;
        }
    }

    public class Edge : GeometryObject
    {
        private readonly XYZ start, end;
        internal Edge(XYZ start, XYZ end) { this.start = start; this.end = end; }
        public Reference Reference { get; internal set; }
        public Curve AsCurve() => Line.CreateBound(start, end);
        public UV EvaluateOnFace(double parameter, Face face) => ((PlanarFace)face).Project(start + (end - start) * parameter);
    }

    public class Curve : GeometryObject
    {
        protected XYZ start, end;
        public Reference Reference { get; private set; }
        public XYZ GetEndPoint(int index) => index == 0 ? start : end;
        internal Curve WithReference(Reference reference)
        {
            var copy = (Curve)MemberwiseClone();
            copy.Reference = reference;
            return copy;
        }
    }

    public class Line : Curve
    {
        private Line(XYZ start, XYZ end) { this.start = start; this.end = end; }
        public static Line CreateBound(XYZ endpoint1, XYZ endpoint2)
        {
            // Only end points closer than 1e-9 are rejected here, with this stub's
            // ArgumentException; Revit refuses any line shorter than the application's short-curve
            // tolerance, which is far larger.
            if (endpoint1.IsAlmostEqualTo(endpoint2)) throw new Exceptions.ArgumentException("The end points are too close.");
            return new Line(endpoint1, endpoint2);
        }
        /// <summary>
        /// The stub stores origin plus direction as a second end point, so GetEndPoint answers for
        /// an unbound line; in Revit, asking an unbound curve for its end points throws.
        /// </summary>
        public static Line CreateUnbound(XYZ origin, XYZ direction) => new Line(origin, origin + direction);
        public XYZ Origin => start;
        public XYZ Direction => (end - start).Normalize();
    }

    public class CurveLoop : IEnumerable<Curve>
    {
        private readonly List<Curve> curves = new List<Curve>();
        public static CurveLoop Create(IList<Curve> curves)
        {
            var loop = new CurveLoop();
            foreach (var curve in curves) loop.Append(curve);
            return loop;
        }
        public void Append(Curve curve)
        {
            if (curves.Count > 0 && !curves[curves.Count - 1].GetEndPoint(1).IsAlmostEqualTo(curve.GetEndPoint(0)))
                throw new Exceptions.ArgumentException("The curve does not continue the loop.");
            curves.Add(curve);
        }
        public IEnumerator<Curve> GetEnumerator() => curves.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => curves.GetEnumerator();
    }

    public class CurveArray : IEnumerable
    {
        private readonly List<Curve> curves = new List<Curve>();
        public void Append(Curve curve) { curves.Add(curve); }
        public int Size => curves.Count;
        public bool IsEmpty => curves.Count == 0;
        public IEnumerator GetEnumerator() => curves.GetEnumerator();
    }

    public static class GeometryCreationUtilities
    {
        /// <summary>The prism swept by the first (outer) loop along the direction.</summary>
        public static Solid CreateExtrusionGeometry(IList<CurveLoop> profileLoops, XYZ extrusionDir, double extrusionDist)
        {
            // Only the first loop is read, and only by its curves' start points, so inner loops
            // never cut holes and any curved edge becomes a straight one; Revit subtracts the
            // inner loops and keeps curved profiles.
            var loop = profileLoops.First().Select(c => c.GetEndPoint(0)).ToList();
            var offset = extrusionDir.Normalize() * extrusionDist;
            if (loop.Count < 3 || Math.Abs(extrusionDist) < 1e-9) throw new Exceptions.ArgumentException("The profile or the distance is degenerate.");
            if (Face.AreaVectorOf(loop).DotProduct(offset) < 0) loop.Reverse();
            var faces = new List<IList<XYZ>> { Enumerable.Reverse(loop).ToList(), loop.Select(p => p + offset).ToList() };
            for (int i = 0; i < loop.Count; i++)
            {
                XYZ a = loop[i], b = loop[(i + 1) % loop.Count];
                faces.Add(new[] { a, b, b + offset, a + offset });
            }
            return new Solid(faces);
        }
    }

    public static class BooleanOperationsUtils
    {
        public static Solid ExecuteBooleanOperation(Solid solid0, Solid solid1, BooleanOperationsType booleanType)
        {
            switch (booleanType)
            {
                case BooleanOperationsType.Union:
                    return ReferenceEquals(solid0, solid1) ? solid0.Clone() : new Solid(solid0.PlanarFaces.Concat(solid1.PlanarFaces).Select(f => (IList<XYZ>)f.Corners));
                case BooleanOperationsType.Intersect:
                    bool sheet0 = solid0.Volume < 1e-12, sheet1 = solid1.Volume < 1e-12;
                    if (sheet0 && sheet1) return new Solid();
                    if (sheet0) return solid0.ClippedTo(solid1.GetBoundingBox());
                    if (sheet1) return solid1.ClippedTo(solid0.GetBoundingBox());
                    BoundingBoxXYZ a = solid0.GetBoundingBox(), b = solid1.GetBoundingBox();
                    var min = new XYZ(Math.Max(a.Min.X, b.Min.X), Math.Max(a.Min.Y, b.Min.Y), Math.Max(a.Min.Z, b.Min.Z));
                    var max = new XYZ(Math.Min(a.Max.X, b.Max.X), Math.Min(a.Max.Y, b.Max.Y), Math.Min(a.Max.Z, b.Max.Z));
                    return min.X < max.X && min.Y < max.Y && min.Z < max.Z ? Solid.Box(min, max) : new Solid();
                default:
                    return solid0.Clone();
            }
        }

        public static void ExecuteBooleanOperationModifyingOriginalSolid(Solid solid0, Solid solid1, BooleanOperationsType booleanType)
        {
            solid0.Replace(ExecuteBooleanOperation(solid0, solid1, booleanType));
        }
    }

    public static class SolidUtils
    {
        public static Solid Clone(Solid solid) => solid.Clone();
    }

    public static class HostObjectUtils
    {
        /// <summary>The faces of the host turned to its exterior (along the wall's orientation) or its interior.</summary>
        public static IList<Reference> GetSideFaces(HostObject hostObject, ShellLayerType side)
        {
            var orientation = (hostObject as Wall)?.Orientation ?? XYZ.BasisY;
            return Faces(hostObject, f => f.FaceNormal.DotProduct(orientation) * (side == ShellLayerType.Exterior ? 1 : -1) > 0.9);
        }

        public static IList<Reference> GetTopFaces(HostObject hostObject) => Faces(hostObject, f => f.FaceNormal.Z > 0.9);

        private static IList<Reference> Faces(HostObject hostObject, Func<PlanarFace, bool> select) =>
            hostObject.get_Geometry(new Options { ComputeReferences = true }).OfType<Solid>().SelectMany(s => s.PlanarFaces).Where(select).Select(f => f.Reference).ToList();
    }
}
