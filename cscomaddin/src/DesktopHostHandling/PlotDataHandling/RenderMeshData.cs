/*
 * Holds one render mesh piece: a flat coordinate list plus edge, triangle and quadrilateral index
 * lists. Each index list is paired with an entities list that repeats the piece's domain id once
 * per element. The piece is filled through its Add and Set methods and merged into a single plot
 * mesh by MeshPlotData, which shifts these indices.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Rennetor.ComAddIn.AddIn.DesktopHostHandling.PlotDataHandling
{
    [Serializable()]
    public class RenderMeshData
    {
        public List<double> Coordinates { get; private set; }

        public Dictionary<string, List<double>> Data { get; private set; }
        public List<double> Size { get; private set; }
        public List<double> Color { get; private set; }
        public List<int> Vertexes { get; private set; }
        public List<int> Triangles { get; private set; }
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

        public RenderMeshData()
        {
            TimeCreated = DateTime.Now;
        }
        /// <summary>
        /// The first call copies the array into a new list, and later calls append to it, so
        /// repeated calls build one coordinate list in call order. SetCoordinates instead replaces
        /// the list.
        /// </summary>
        public void AddCoordinates(double[] coordinates)
        {
            if (Coordinates == null)
            {
                Coordinates = new List<double>(coordinates);
                return;
            }
            Coordinates.AddRange(coordinates);
        }

        public void SetCoordinates(double[] coordinates)
        {
            Coordinates = new List<double>(coordinates);
        }

        /// <summary>
        /// Replaces any earlier edges and tags each edge, made of two indices, with domainId.
        /// Integer division drops a trailing odd index: 7 indices give 3 entity entries, one for
        /// each full edge.
        /// </summary>
        public void SetEdges(int domainId, int[] edges)
        {
            Edges = new List<int>(edges);
            EdgesEntities = Enumerable.Repeat(domainId, edges.Length / 2).ToList();
        }

        /// <summary>
        /// Three indices per triangle, so 9 indices give 3 entries of domainId.
        /// </summary>
        public void SetTriangleIndices(int domainId, int[] triangles)
        {
            Triangles = new List<int>(triangles);
            TrianglesEntities = Enumerable.Repeat(domainId, triangles.Length / 3).ToList();
        }

        /// <summary>
        /// Four indices per quadrilateral, with one domainId entry per quadrilateral.
        /// </summary>
        public void SetQuadIndices(int domainId, int[] quadrilaterals)
        {
            Quadrilaterals = new List<int>(quadrilaterals);
            QuadrilateralsEntities = Enumerable.Repeat(domainId, quadrilaterals.Length / 4).ToList();
        }

        /// <summary>
        /// Same size-and-coordinate comparison as MeshPlotData.IsMeshesSame, here between this
        /// piece and a merged mesh. All compared lists must be non-null on both sides.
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
                if (Coordinates[i] != meshPlotData.Coordinates[i])
                {
                    return false;
                }
            }
            return true;
        }
    }
}
