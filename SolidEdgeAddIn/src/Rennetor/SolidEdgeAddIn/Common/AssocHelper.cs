using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;

namespace Rennetor.SolidEdgeAddIn.Common
{
    /// <summary>
    /// The ids of one kind of entity (faces, edges or vertices) of a body that were sent at the
    /// last export.
    /// </summary>
    [Serializable]
    public class AssocEntityMap : List<int>
    {
    }

    /// <summary>
    /// A body's label (the instance id "Obj&lt;label&gt;" of its files) and the entity ids sent
    /// with it.
    /// </summary>
    [Serializable]
    public class AssocBodyMap
    {
        public AssocBodyMap(int label)
        {
            Label = label;
        }

        public int Label { get; private set; }
        public AssocEntityMap Faces { get; } = new AssocEntityMap();
        public AssocEntityMap Edges { get; } = new AssocEntityMap();
        public AssocEntityMap Vertices { get; } = new AssocEntityMap();
    }

    /// <summary>
    /// The body maps of a document's exports, by body id and the occurrence that places the
    /// body, so that a body keeps its label from one export to the next.
    /// </summary>
    [Serializable]
    public class AssocGlobalMap
    {
        private readonly Dictionary<string, AssocBodyMap> _Bodies = new Dictionary<string, AssocBodyMap>();
        private int _LastLabel;

        public bool IsEmpty()
        {
            return _Bodies.Count == 0;
        }

        public AssocBodyMap getBodyAssocMap(SolidEdgeGeometry.Body body)
        {
            return getBodyAssocMap(body, null);
        }

        /// <summary>
        /// The body's map, or a new one with the next label for a body not seen before.
        /// </summary>
        public AssocBodyMap getBodyAssocMap(SolidEdgeGeometry.Body body, Array occurrencePersistentID)
        {
            AssocBodyMap bodyMap;
            return _Bodies.TryGetValue(Key(body, occurrencePersistentID), out bodyMap) ? bodyMap : AddBodyAssocMap(body, occurrencePersistentID);
        }

        public AssocBodyMap AddBodyAssocMap(SolidEdgeGeometry.Body body, Array occurrencePersistentID)
        {
            var bodyMap = new AssocBodyMap(++_LastLabel);
            _Bodies[Key(body, occurrencePersistentID)] = bodyMap;
            return bodyMap;
        }

        private static string Key(SolidEdgeGeometry.Body body, Array occurrencePersistentID)
        {
            string occurrence = occurrencePersistentID == null ? "" : string.Join("/", occurrencePersistentID.Cast<object>());
            return occurrence + "|" + body.ID;
        }
    }

    /// <summary>
    /// Reads and writes the global map in the associativity file that the server names at each
    /// export. A missing or empty file gives an empty map.
    /// </summary>
    public static class AssocHelper
    {
        public static AssocGlobalMap GetAssocMap(string assocFileName)
        {
            if (!File.Exists(assocFileName) || new FileInfo(assocFileName).Length == 0)
                return new AssocGlobalMap();
            using (FileStream stream = File.OpenRead(assocFileName))
                return (AssocGlobalMap)new BinaryFormatter().Deserialize(stream);
        }

        public static void StoreAssocMap(string assocFileName, AssocGlobalMap assocGlobalMap)
        {
            using (FileStream stream = File.Create(assocFileName))
                new BinaryFormatter().Serialize(stream, assocGlobalMap);
        }
    }
}
