// Stand-in for the Inventor API: transient geometry, views and cameras, and client graphics (the
// nodes, primitives and data sets an add-in draws in a document). The graphics are kept as the
// add-in builds them and nothing is rendered; a host reads them back.
using System;
using System.Collections.Generic;
using System.Linq;
using stdole;

namespace Inventor
{
    public class Point
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
    }

    public class Point2d
    {
        public double X { get; set; }
        public double Y { get; set; }
        public Point2d Copy() { return new Point2d { X = X, Y = Y }; }
    }

    public class Vector
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        public void AddVector(Vector vector) { X += vector.X; Y += vector.Y; Z += vector.Z; }
    }

    /// <summary>Cells of a matrix, 1-based.</summary>
    public class MatrixCells
    {
        private readonly double[] _data;
        private readonly int _size;
        internal MatrixCells(double[] data, int size) { _data = data; _size = size; }
        public double this[int row, int column] { get { return _data[(row - 1) * _size + column - 1]; } set { _data[(row - 1) * _size + column - 1] = value; } }
    }

    public partial class Matrix
    {
        public MatrixCells Cell { get { return new MatrixCells(Data, 4); } }
        public Vector Translation { get { return new Vector { X = Data[3], Y = Data[7], Z = Data[11] }; } }

        /// <summary>This matrix times the other.</summary>
        public void MultiplyBy(Matrix matrix)
        {
            var result = new double[16];
            for (int row = 0; row < 4; row++)
                for (int column = 0; column < 4; column++)
                    for (int k = 0; k < 4; k++)
                        result[row * 4 + column] += Data[row * 4 + k] * matrix.Data[k * 4 + column];
            Data = result;
        }

        /// <summary>A rotation by the angle (radians) about the axis through the center.</summary>
        public void SetToRotation(double angle, Vector axis, Point center)
        {
            double length = Math.Sqrt(axis.X * axis.X + axis.Y * axis.Y + axis.Z * axis.Z);
            double x = axis.X / length, y = axis.Y / length, z = axis.Z / length, c = Math.Cos(angle), s = Math.Sin(angle), t = 1 - c;
            double[] r = { t * x * x + c, t * x * y - s * z, t * x * z + s * y, t * x * y + s * z, t * y * y + c, t * y * z - s * x, t * x * z - s * y, t * y * z + s * x, t * z * z + c };
            Data = new double[16];
            for (int row = 0; row < 3; row++)
            {
                for (int column = 0; column < 3; column++)
                    Data[row * 4 + column] = r[row * 3 + column];
                double[] p = { center.X, center.Y, center.Z };
                Data[row * 4 + 3] = p[row] - (r[row * 3] * p[0] + r[row * 3 + 1] * p[1] + r[row * 3 + 2] * p[2]);
            }
            Data[15] = 1;
        }
    }

    public class Matrix2d
    {
        internal double[] Data = { 1, 0, 0, 0, 1, 0, 0, 0, 1 };
        public MatrixCells Cell { get { return new MatrixCells(Data, 3); } }
    }

    public class TransientGeometry
    {
        public Point CreatePoint(double x = 0, double y = 0, double z = 0) { return new Point { X = x, Y = y, Z = z }; }
        public Point2d CreatePoint2d(double x = 0, double y = 0) { return new Point2d { X = x, Y = y }; }
        public Vector CreateVector(double x = 0, double y = 0, double z = 0) { return new Vector { X = x, Y = y, Z = z }; }
        public Matrix CreateMatrix() { return new Matrix(); }
        public Matrix2d CreateMatrix2d() { return new Matrix2d(); }
    }

    public class Color
    {
        public byte Red { get; set; }
        public byte Green { get; set; }
        public byte Blue { get; set; }
    }

    /// <summary>Looks at the target from the eye; the extents are the visible height and width (cm).</summary>
    public class Camera
    {
        private double _height = 10, _width = 10;
        public Point Eye { get; set; } = new Point { Z = 10 };
        public Point Target { get; set; } = new Point();
        public Vector UpVector { get; set; } = new Vector { Y = 1 };
        public bool Perspective { get; set; }
        public double PerspectiveAngle { get; set; }
        public void GetExtents(out double height, out double width) { height = _height; width = _width; }
        public void SetExtents(double height, double width) { _height = height; _width = width; }
        /// <summary>
        /// Does nothing here, whereas in Inventor, Apply pushes the camera's eye, target, up vector
        /// and extents to its view.
        /// </summary>
        public void Apply() { }

        /// <summary>A view point (pixels from the top left of an 800 x 600 view) on the target's plane facing the eye along z.</summary>
        public Point ViewToModelSpace(Point2d viewPoint)
        {
            // Always assumes an 800 x 600 view and ignores the view's Width, Height, UpVector and
            // perspective, unlike Inventor, which projects through the actual camera. Example:
            // (400, 300) with Target at the origin gives (0, 0, 0); (800, 0) with 10 x 10 extents
            // gives (5, 5, 0).
            return new Point { X = Target.X + (viewPoint.X / 800 - 0.5) * _width, Y = Target.Y + (0.5 - viewPoint.Y / 600) * _height, Z = Target.Z };
        }
    }

    public class View
    {
        public Camera Camera { get; } = new Camera();
        public int HWND { get; set; }
        public bool Visible { get; set; } = true;
        public int Width { get; set; } = 800;
        public int Height { get; set; } = 600;
        /// <summary>How often the view was redrawn.</summary>
        public int Updates { get; private set; }
        /// <summary>
        /// Only counts calls here, where Inventor redraws the view.
        /// </summary>
        public void Update() { Updates++; }
        public void GetWindowExtents(out int top, out int left, out int width, out int height) { top = 0; left = 0; width = Width; height = Height; }
    }

    public class Views : InvList<View> { }

    public class Asset { public string Name { get; internal set; } }

    public class AssetsEnumerator : InvList<Asset>
    {
        public Asset this[string name] { get { return Items.First(a => a.Name == name); } }
    }

    /// <summary>What is highlighted in a document's window.</summary>
    public class HighlightSet : InvList<object>
    {
        internal HighlightSet(Document document) { Parent = document; }
        public object Parent { get; private set; }
        public void AddItem(object item) { if (!Items.Contains(item)) Items.Add(item); }
        public void Remove(object item) { Items.Remove(item); }
        public void Clear() { Items.Clear(); }
    }

    public class ClientGraphicsCollection : InvList<ClientGraphics>
    {
        public ClientGraphics Add(string clientId)
        {
            var graphics = new ClientGraphics(this) { ClientId = clientId };
            Items.Add(graphics);
            return graphics;
        }
    }

    /// <summary>An add-in's graphics in a document: nodes of primitives.</summary>
    public class ClientGraphics : InvList<GraphicsNode>
    {
        private readonly ClientGraphicsCollection _owner;
        internal ClientGraphics(ClientGraphicsCollection owner) { _owner = owner; }
        public string ClientId { get; internal set; }
        public bool Visible { get; set; } = true;

        public GraphicsNode AddNode(int id)
        {
            if (Items.Any(n => n.Id == id)) throw new ArgumentException("A node with id " + id + " exists");
            var node = new GraphicsNode { Id = id };
            Items.Add(node);
            return node;
        }

        public GraphicsNode ItemById(int id) { return Items.FirstOrDefault(n => n.Id == id); }
        public void Delete() { _owner.Items.Remove(this); }
    }

    public class GraphicsNode : InvList<GraphicsPrimitive>
    {
        public ObjectTypeEnum Type { get { return ObjectTypeEnum.kGraphicsNodeObject; } }
        public int Id { get; internal set; }
        public bool Selectable { get; set; }
        public bool Visible { get; set; } = true;
        public string DisplayName { get; set; }
        public Asset Appearance { get; set; }
        public Matrix Transformation { get; set; } = new Matrix();

        private T Add<T>(T primitive) where T : GraphicsPrimitive { Items.Add(primitive); return primitive; }
        public TriangleGraphics AddTriangleGraphics() { return Add(new TriangleGraphics()); }
        public LineGraphics AddLineGraphics() { return Add(new LineGraphics()); }
        public PointGraphics AddPointGraphics() { return Add(new PointGraphics()); }
        public TextGraphics AddTextGraphics() { return Add(new TextGraphics()); }
    }

    public abstract class GraphicsPrimitive
    {
        public GraphicsCoordinateSet CoordinateSet { get; set; }
        public GraphicsIndexSet CoordinateIndexSet { get; set; }
        public GraphicsColorSet ColorSet { get; set; }
        public ColorBindingEnum ColorBinding { get; set; }
        public int DepthPriority { get; set; }
        public bool BurnThrough { get; set; }
        /// <summary>
        /// Keeps only the view position here; the anchor point and layout are ignored, whereas
        /// Inventor pins the primitive to that view corner at that offset.
        /// </summary>
        public void SetViewSpaceAnchor(Point anchorPoint, Point2d viewPosition, ViewLayoutEnum viewLayout) { ViewPosition = viewPosition; }
        public Point2d ViewPosition { get; private set; }
    }

    public class TriangleGraphics : GraphicsPrimitive
    {
        public GraphicsNormalSet NormalSet { get; set; }
        public GraphicsIndexSet NormalIndexSet { get; set; }
        public NormalBindingEnum NormalBinding { get; set; }
    }

    public class LineGraphics : GraphicsPrimitive
    {
        public double LineWeight { get; set; } = 1;
    }

    public class PointGraphics : GraphicsPrimitive
    {
        public GraphicsImageSet ImageSet { get; private set; }
        /// <summary>
        /// The index into the image set is ignored here, so the primitive holds the whole set
        /// rather than one of its images.
        /// </summary>
        public void SetCustomImage(GraphicsImageSet imageSet, int index) { ImageSet = imageSet; }
    }

    public class TextGraphics : GraphicsPrimitive
    {
        public string Text { get; set; }
        public Point Anchor { get; set; }
        public bool Bold { get; set; }
        public HorizontalTextAlignmentEnum HorizontalAlignment { get; set; }
        public VerticalTextAlignmentEnum VerticalAlignment { get; set; }
        public byte[] TextColor { get; private set; }
        public void PutTextColor(byte red, byte green, byte blue) { TextColor = new[] { red, green, blue }; }
        /// <summary>
        /// Empty here, so the anchor, behavior and pixel scale have no effect; in Inventor they
        /// make the text face the viewer at a fixed pixel size.
        /// </summary>
        public void SetTransformBehavior(Point anchor, DisplayTransformBehaviorEnum behavior, double pixelScale) { }
    }

    public class GraphicsDataSetsCollection : InvList<GraphicsDataSets>
    {
        public GraphicsDataSets Add(string clientId)
        {
            var dataSets = new GraphicsDataSets(this) { ClientId = clientId };
            Items.Add(dataSets);
            return dataSets;
        }
    }

    /// <summary>The data that graphics primitives refer to, each set by its id.</summary>
    public class GraphicsDataSets : InvList<object>
    {
        private readonly GraphicsDataSetsCollection _owner;
        internal GraphicsDataSets(GraphicsDataSetsCollection owner) { _owner = owner; }
        public string ClientId { get; internal set; }
        private T Add<T>(T set) { Items.Add(set); return set; }
        /// <summary>
        /// The id argument is ignored by this and each Create method below: every new set is
        /// appended to Items with no id, so nothing can be looked up by it, unlike Inventor, where
        /// the set is created under that id.
        /// </summary>
        public GraphicsCoordinateSet CreateCoordinateSet(int id) { return Add(new GraphicsCoordinateSet()); }
        public GraphicsIndexSet CreateIndexSet(int id) { return Add(new GraphicsIndexSet()); }
        public GraphicsNormalSet CreateNormalSet(int id) { return Add(new GraphicsNormalSet()); }
        public GraphicsColorSet CreateColorSet(int id) { return Add(new GraphicsColorSet()); }
        public GraphicsImageSet CreateImageSet(int id) { return Add(new GraphicsImageSet()); }
        public void Delete() { _owner.Items.Remove(this); }
    }

    /// <summary>Points, three coordinates each.</summary>
    public class GraphicsCoordinateSet
    {
        public List<double> Coordinates { get; } = new List<double>();
        public int Count { get { return Coordinates.Count / 3; } }
        public void PutCoordinates(double[] coordinates) { Coordinates.Clear(); Coordinates.AddRange(coordinates); }

        public void Add(int index, Point point)
        {
            while (Count < index) Coordinates.AddRange(new double[3]);
            Coordinates[3 * index - 3] = point.X; Coordinates[3 * index - 2] = point.Y; Coordinates[3 * index - 1] = point.Z;
        }
    }

    /// <summary>1-based indices into a coordinate or normal set.</summary>
    public class GraphicsIndexSet
    {
        public int[] Indices { get; private set; } = new int[0];
        public int Count { get { return Indices.Length; } }
        public void PutIndices(int[] indices)
        {
            if (indices.Any(i => i < 1)) throw new ArgumentException("Indices are 1-based");
            Indices = indices;
        }
    }

    public class GraphicsNormalSet
    {
        public double[] Normals { get; private set; }
        public void PutNormals(double[] normals) { Normals = normals; }
    }

    /// <summary>Colors, red, green and blue each.</summary>
    public class GraphicsColorSet
    {
        public byte[] Colors { get; private set; } = new byte[0];
        public int Count { get { return Colors.Length / 3; } }
        public void PutColors(byte[] colors) { Colors = colors; }
    }

    public class GraphicsImageSet
    {
        private readonly List<IPictureDisp> _images = new List<IPictureDisp>();
        public int Count { get { return _images.Count; } }
        /// <summary>
        /// Appends the image and ignores the index and transparent color, so images are stored in
        /// call order, not at the given position.
        /// </summary>
        public void Add(int index, IPictureDisp image, object transparentColor = null) { _images.Add(image); }
    }
}
