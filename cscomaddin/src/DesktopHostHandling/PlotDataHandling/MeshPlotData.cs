/*
 * Merges several render mesh pieces into one plot mesh with a single shared coordinate list, and
 * answers per-entity queries on the result. The constructor walks the pieces in order, shifting
 * each piece's edge, triangle and quadrilateral indices by the number of vertices already
 * collected before appending its coordinates. Each element list therefore stays aligned entry for
 * entry with its entities list. The three grouping methods rely on that alignment to group
 * elements by entity id, and IsMeshesSame compares list sizes and coordinates with another mesh.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Rennetor.ComAddIn.AddIn.DesktopHostHandling.PlotDataHandling
{
    /// <summary>
    /// Plot mesh built either by merging several render mesh pieces into one, or filled directly
    /// through the public setters. Element lists stay null when no piece supplied that element
    /// type. Serializable, as the render commands carry it out of the desktop's application domain.
    /// </summary>
    [Serializable()]
    public class MeshPlotData : IPlotData
    {
        /// <summary>
        /// Backs IsRenderMesh, which only the merging constructor sets, to true.
        /// </summary>
        private bool m_isRenderMesh;

        /// <summary>
        /// Flat list with three values per vertex, so vertex n starts at value 3n; element indices
        /// count vertices, not values.
        /// </summary>
        public List<double> Coordinates { get; set; }
        public Dictionary<string, List<double>> Data { get; set; }
        public List<int> Elements { get; set; }

        public List<double> Size { get; private set; }
        public List<double> Color { get; private set; }
        public List<int> Vertexes { get; private set; }
        public List<int> Triangles { get; private set; }
        /// <summary>
        /// Two vertex indices per edge: edge i occupies entries 2i and 2i+1 and belongs to
        /// EdgesEntities[i].
        /// </summary>
        public List<int> Edges { get; private set; }
        public List<int> Quadrilaterals { get; private set; }
        public List<int> Tetrahedrons { get; private set; }
        public List<int> Pyramids { get; private set; }
        public List<int> Prisms { get; private set; }
        public List<int> Hexahedrals { get; private set; }

        public List<int> VertexesEntities { get; private set; }
        public List<int> TrianglesEntities { get; private set; }
        public List<int> EdgesEntities { get; private set; }
        public List<int> QuadrilateralsEntities { get; private set; }
        public List<int> TetrahedronsEntities { get; private set; }
        public List<int> PyramidsEntities { get; private set; }
        public List<int> PrismsEntities { get; private set; }
        public List<int> HexahedralsEntities { get; private set; }
        public DateTime TimeCreated { get; private set; }

        public bool IsRenderMesh { get { return m_isRenderMesh; } private set { m_isRenderMesh = value; } }

        private CultureInfo m_cultureInformation = new CultureInfo("en-US");

        /// <summary>
        /// Each piece must have non-null Coordinates, since AddRange is called on them for every
        /// piece. An empty piece list gives empty Coordinates.
        /// </summary>
        public MeshPlotData(List<RenderMeshData> renderMeshDatas)
        {
            IsRenderMesh = true;
            Coordinates = new List<double>();
            foreach (RenderMeshData renderMeshData in renderMeshDatas)
            {
                // Number of vertices from earlier pieces, read before this piece's coordinates are
                // appended. Example: a first piece with 4 vertices (12 values) turns the second
                // piece's triangle 0, 1, 2 into 4, 5, 6.
                int offset = Coordinates.Count / 3;
                if (renderMeshData.Edges != null)
                {
                    if (Edges == null)
                    {
                        Edges = new List<int>();
                    }
                    if (EdgesEntities == null)
                    {
                        EdgesEntities = new List<int>();
                    }
                    Edges.AddRange(renderMeshData.Edges.Select(index => index + offset));
                    // The entity ids are domain ids, not vertex indices, so they are kept as they are.
                    EdgesEntities.AddRange(renderMeshData.EdgesEntities);
                }
                if (renderMeshData.Triangles != null)
                {
                    if (Triangles == null)
                    {
                        Triangles = new List<int>();
                    }
                    if (TrianglesEntities == null)
                    {
                        TrianglesEntities = new List<int>();
                    }
                    Triangles.AddRange(renderMeshData.Triangles.Select(index => index + offset));
                    TrianglesEntities.AddRange(renderMeshData.TrianglesEntities);
                }
                if (renderMeshData.Quadrilaterals != null)
                {
                    if (Quadrilaterals == null)
                    {
                        Quadrilaterals = new List<int>();
                    }
                    if (QuadrilateralsEntities == null)
                    {
                        QuadrilateralsEntities = new List<int>();
                    }
                    Quadrilaterals.AddRange(renderMeshData.Quadrilaterals.Select(index => index + offset));
                    QuadrilateralsEntities.AddRange(renderMeshData.QuadrilateralsEntities);
                }
                // Appended last, so the next piece's offset includes these vertices.
                Coordinates.AddRange(renderMeshData.Coordinates);
            }
        }

        /// <summary>
        /// Groups edge index pairs by entity: entry i of EdgesEntities takes Edges[2i] and
        /// Edges[2i+1]. Example: entities 5, 5, 7 with edges 0,1 then 1,2 then 3,4 give 5 mapped to
        /// 0, 1, 1, 2 and 7 mapped to 3, 4. Edges and EdgesEntities must both be non-null.
        /// </summary>
        public Dictionary<int, List<int>> GetEdgesPerEntities()
        {
            var edgesPerEntity = new Dictionary<int, List<int>>();
            for (int i = 0; i < EdgesEntities.Count; i++)
            {
                int entity = EdgesEntities[i];
                if (!edgesPerEntity.ContainsKey(entity))
                {
                    edgesPerEntity.Add(entity, new List<int>());
                }
                edgesPerEntity[entity].AddRange(Edges.GetRange(i * 2, 2));
            }
            return edgesPerEntity;
        }

        /// <summary>
        /// Maps each entity to one vertex index. When an entity occurs more than once, its last
        /// Vertexes entry wins, because the indexer overwrites earlier values.
        /// </summary>
        public Dictionary<int, int> GetPointPerEntity()
        {
            var pointPerEntity = new Dictionary<int, int>();
            for (int i = 0; i < VertexesEntities.Count; i++)
            {
                int entity = VertexesEntities[i];
                pointPerEntity[entity] = Vertexes[i];
            }
            return pointPerEntity;
        }

        /// <summary>
        /// Same grouping as GetEdgesPerEntities, but with three indices per triangle, taken from
        /// Triangles[3i] to Triangles[3i+2].
        /// </summary>
        public Dictionary<int, List<int>> GetTrianglesPerEntity()
        {
            var trianglesPerEntity = new Dictionary<int, List<int>>();
            for (int i = 0; i < TrianglesEntities.Count; i++)
            {
                int entity = TrianglesEntities[i];
                if (!trianglesPerEntity.ContainsKey(entity))
                {
                    trianglesPerEntity.Add(entity, new List<int>());
                }
                trianglesPerEntity[entity].AddRange(Triangles.GetRange(i * 3, 3));
            }
            return trianglesPerEntity;
        }

        /// <summary>
        /// Treats two meshes as equal when the sizes of Coordinates, Edges, Vertexes and their
        /// entity lists match and every coordinate is exactly equal. Element index values and the
        /// triangle and quadrilateral lists are not compared. Every compared list must be non-null
        /// on both meshes, because Count is read directly.
        /// </summary>
        public bool IsMeshesSame(MeshPlotData meshPlotData)
        {
            if (Coordinates.Count != meshPlotData.Coordinates.Count)
            {
                return false;
            }
            if (Edges.Count != meshPlotData.Edges.Count)
            {
                return false;
            }
            if (Vertexes.Count != meshPlotData.Vertexes.Count)
            {
                return false;
            }
            if (EdgesEntities.Count != meshPlotData.EdgesEntities.Count)
            {
                return false;
            }
            if (VertexesEntities.Count != meshPlotData.VertexesEntities.Count)
            {
                return false;
            }
            for (int i = 0; i < Coordinates.Count; i++)
            {
                // Exact comparison: any rounding difference, or a NaN coordinate, makes the meshes
                // differ.
                if (Coordinates[i] != meshPlotData.Coordinates[i])
                {
                    return false;
                }
            }
            return true;
        }
    }
}
