// Stands in for Solid Edge's geometry type library (SolidEdgeGeometry): a body and its faces,
// edges and vertices, each with the id that the body file carries. BodyGeometry is the host's
// own body, built from those ids.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace SolidEdgeGeometry
{
    public enum FeatureTopologyQueryTypeConstants { igQueryAll = 1 }
    public enum GNTTypePropertyConstants { igGNTIdentifiableFace = 1, igGNTIdentifiableEdge = 2, igGNTIdentifiableVertex = 3 }

    public interface Body
    {
        int ID { get; }
        bool IsSolid { get; }
        bool Visible { get; set; }
        object Vertices { get; }
        object get_Faces(FeatureTopologyQueryTypeConstants QueryType);
        object get_Edges(FeatureTopologyQueryTypeConstants QueryType);
    }

    [Serializable]
    public class BodyGeometry : Body
    {
        private readonly Faces _faces = new Faces();
        private readonly Edges _edges = new Edges();
        private readonly Vertices _vertices = new Vertices();

        public BodyGeometry(int id, bool isSolid, IEnumerable<int> faceIds, IEnumerable<int> edgeIds, IEnumerable<int> vertexIds)
        {
            ID = id;
            IsSolid = isSolid;
            Visible = true;
            foreach (int faceId in faceIds) _faces.Add(new Face { ID = faceId });
            foreach (int edgeId in edgeIds) _edges.Add(new Edge { ID = edgeId });
            foreach (int vertexId in vertexIds) _vertices.Add(new Vertex { ID = vertexId });
        }

        /// <summary>A box: 6 faces, 12 edges and 8 vertices, numbered on from the body's id.</summary>
        public static BodyGeometry Box(int id)
        {
            return new BodyGeometry(id, true, Enumerable.Range(id + 1, 6), Enumerable.Range(id + 7, 12), Enumerable.Range(id + 19, 8));
        }

        public int ID { get; private set; }
        public bool IsSolid { get; private set; }
        public bool Visible { get; set; }
        public object Vertices { get { return _vertices; } }
        public object get_Faces(FeatureTopologyQueryTypeConstants QueryType) { return _faces; }
        public object get_Edges(FeatureTopologyQueryTypeConstants QueryType) { return _edges; }
    }

    [Serializable] public class Face { public int ID { get; internal set; } }
    [Serializable] public class Edge { public int ID { get; internal set; } }
    [Serializable] public class Vertex { public int ID { get; internal set; } }
    [Serializable] public class Faces : ItemCollection<Face> { }
    [Serializable] public class Edges : ItemCollection<Edge> { }
    [Serializable] public class Vertices : ItemCollection<Vertex> { }

    /// <summary>A collection as the type libraries give them: Count, Item from 1, and enumeration.</summary>
    [Serializable]
    public class ItemCollection<T> : IEnumerable
    {
        private readonly List<T> _items = new List<T>();
        public int Count { get { return _items.Count; } }
        public T Item(int Index) { return _items[Index - 1]; }
        public IEnumerator GetEnumerator() { return _items.GetEnumerator(); }
        internal T Add(T item) { _items.Add(item); return item; }
    }
}
