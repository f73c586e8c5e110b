using System;
using System.Collections.Generic;
using System.Linq;

namespace Rennetor.CadInterface.Associativity
{
    public static class InventorUtil
    {
        /// <summary>
        /// The object a reference key binds to (the first one when it binds to several), or null
        /// when it binds to nothing.
        /// </summary>
        public static object GetObjectFromReferenceKey(Inventor.Document document, byte[] referenceKey, byte[] contextData, int keyContext, out object matchType)
        {
            matchType = null;
            try
            {
                object found = document.ReferenceKeyManager.BindKeyToObject(ref referenceKey, keyContext, out matchType);
                Inventor.ObjectCollection collection = found as Inventor.ObjectCollection;
                return collection != null ? collection[1] : found;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// "Transform: " and the 16 values of the matrix, the translation converted from cm to the
        /// document's length unit.
        /// </summary>
        public static string TransformToString(Inventor.Matrix transform, Inventor.Document document)
        {
            if (transform == null)
                return "Transform: None";
            double[] matrix = new double[16];
            transform.GetMatrixData(ref matrix);
            Inventor.UnitsOfMeasure units = document.UnitsOfMeasure;
            var values = new List<double>(matrix);
            for (int row = 0; row < 3; row++)
                values[row * 4 + 3] = units.ConvertUnits(matrix[row * 4 + 3], "cm", units.LengthUnits);
            return "Transform: " + string.Join(",", values);
        }

        /// <summary>
        /// Groups the faces of a body into shells joined by manifold edges. It fails when a
        /// manifold edge does not bound exactly two faces.
        /// </summary>
        public static bool GetManifold(Dictionary<int, List<int>> faceEdgeGroups, List<int> nonManifoldEdges,
            out Dictionary<int, Dictionary<int, List<int>>> shells)
        {
            shells = new Dictionary<int, Dictionary<int, List<int>>>();
            var facesOfEdge = new Dictionary<int, List<int>>();
            foreach (var face in faceEdgeGroups)
                foreach (int edge in face.Value.Where(e => !nonManifoldEdges.Contains(e)))
                {
                    if (!facesOfEdge.ContainsKey(edge)) facesOfEdge[edge] = new List<int>();
                    facesOfEdge[edge].Add(face.Key);
                }
            if (facesOfEdge.Values.Any(faces => faces.Count != 2))
                return false;

            var shellOfFace = new Dictionary<int, int>();
            foreach (int start in faceEdgeGroups.Keys)
            {
                if (shellOfFace.ContainsKey(start))
                    continue;
                int shell = shells.Count;
                shells[shell] = new Dictionary<int, List<int>>();
                var pending = new Stack<int>(new[] { start });
                shellOfFace[start] = shell;
                while (pending.Count != 0)
                {
                    int face = pending.Pop();
                    shells[shell][face] = faceEdgeGroups[face];
                    foreach (int edge in faceEdgeGroups[face].Where(facesOfEdge.ContainsKey))
                        foreach (int neighbour in facesOfEdge[edge].Where(n => !shellOfFace.ContainsKey(n)))
                        {
                            shellOfFace[neighbour] = shell;
                            pending.Push(neighbour);
                        }
                }
            }
            return true;
        }
    }
}
