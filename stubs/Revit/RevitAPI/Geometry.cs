// Stand-in for the host's geometry: points, boxes and the solids that the example builds from
// planar faces. There is no modelling kernel; Boolean operations keep the first operand's faces.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class XYZ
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

    public partial class BoundingBoxXYZ
    {
        public XYZ Min { get; set; } = XYZ.Zero;
        public XYZ Max { get; set; } = XYZ.Zero;
        public Transform Transform { get; set; } = Transform.Identity;
    }

    public partial class Transform
    {
        public static Transform Identity => new Transform();
        public XYZ Origin { get; set; } = XYZ.Zero;
        public XYZ OfPoint(XYZ point) => point + Origin;
    }

    public partial class GeometryObject
    {
        public ElementId GraphicsStyleId { get; set; } = ElementId.InvalidElementId;
    }

    /// <summary>The geometry objects of an element.</summary>
    public partial class GeometryElement : IEnumerable<GeometryObject>
    {
        private readonly List<GeometryObject> objects = new List<GeometryObject>();
        public void Add(GeometryObject geometryObject) { objects.Add(geometryObject); }
        public IEnumerator<GeometryObject> GetEnumerator() => objects.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => objects.GetEnumerator();
        public BoundingBoxXYZ GetBoundingBox()
        {
            var points = objects.OfType<Solid>().SelectMany(s => s.Vertices).ToList();
            if (points.Count == 0) return null;
            return new BoundingBoxXYZ
            {
                Min = new XYZ(points.Min(p => p.X), points.Min(p => p.Y), points.Min(p => p.Z)),
                Max = new XYZ(points.Max(p => p.X), points.Max(p => p.Y), points.Max(p => p.Z))
            };
        }
    }

    public partial class FaceArray : IEnumerable
    {
        private readonly List<Face> faces;
        public FaceArray(IEnumerable<Face> faces) { this.faces = faces.ToList(); }
        public int Size => faces.Count;
        public bool IsEmpty => faces.Count == 0;
        public Face get_Item(int index) => faces[index];
        public IEnumerator GetEnumerator() => faces.GetEnumerator();
    }

    /// <summary>A closed solid given by its planar faces, each a loop of corner points.</summary>
    public partial class Solid
    {
        private readonly List<Face> faces = new List<Face>();
        public Solid() { }
        public Solid(IEnumerable<IList<XYZ>> faceLoops) { foreach (var loop in faceLoops) faces.Add(new PlanarFace(loop)); }
        public FaceArray Faces => new FaceArray(faces);
        internal IEnumerable<XYZ> Vertices => faces.OfType<PlanarFace>().SelectMany(f => f.Corners);
        public double SurfaceArea => faces.Sum(f => f.Area);

        /// <summary>Volume by the divergence theorem over the planar faces.</summary>
        public double Volume => Math.Abs(faces.OfType<PlanarFace>().Sum(f => f.Corners[0].DotProduct(f.AreaVector)) / 3.0);
        public BoundingBoxXYZ GetBoundingBox() { var g = new GeometryElement(); g.Add(this); return g.GetBoundingBox(); }
        public XYZ ComputeCentroid()
        {
            var points = Vertices.ToList();
            return points.Count == 0 ? XYZ.Zero : new XYZ(points.Average(p => p.X), points.Average(p => p.Y), points.Average(p => p.Z));
        }

        /// <summary>An axis-aligned box, the solid the example gives rooms and masses.</summary>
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
    }

    public partial class Face
    {
        public virtual double Area => 0;
        public Reference Reference { get; internal set; }
    }

    public partial class PlanarFace
    {
        public PlanarFace(IList<XYZ> corners) { Corners = corners.ToList(); }
        public List<XYZ> Corners { get; }
        internal XYZ AreaVector
        {
            get
            {
                var sum = XYZ.Zero;
                for (int i = 0; i < Corners.Count; i++) sum = sum + Corners[i].CrossProduct(Corners[(i + 1) % Corners.Count]);
                return sum * 0.5;
            }
        }
        public override double Area => AreaVector.GetLength();
        public XYZ FaceNormal => AreaVector.Normalize();
        public XYZ Origin => Corners[0];
    }
}
