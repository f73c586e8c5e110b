using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Rennetor.CadInterface.Associativity
{
    /// <summary>
    /// Compares reference keys and context data by content.
    /// </summary>
    [Serializable]
    public class ByteArrayComparer : IEqualityComparer<byte[]>
    {
        public bool Equals(byte[] x, byte[] y)
        {
            return x == null ? y == null : y != null && x.SequenceEqual(y);
        }

        public int GetHashCode(byte[] key)
        {
            int hash = 17;
            foreach (byte b in key)
                hash = hash * 31 + b;
            return hash;
        }
    }

    /// <summary>
    /// What was sent of a document at an export: per key context, the components (occurrence
    /// reference keys, empty for a part) with their bodies, plus the document's identity, the
    /// revision it had and the serialized key context.
    /// </summary>
    [Serializable]
    public class GeomContextDataDictionary : Dictionary<byte[], List<GeomComponentDictionary>>
    {
        public const int PARTDOCUMENT = 1;
        public const int ASSEMBLYDOCUMENT = 2;

        public int DocumentType;
        public string DocumentGuid = "";
        public string HiddenEntities = "";
        public int KeyContext;
        public string RevisionId = "";
        public byte[] ContextData = new byte[0];

        public GeomContextDataDictionary() : base(new ByteArrayComparer()) { }

        public GeomContextDataDictionary(byte[] contextData, List<GeomComponentDictionary> components) : this()
        {
            Add(contextData, components);
        }

        protected GeomContextDataDictionary(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            DocumentType = info.GetInt32("DocumentType");
            DocumentGuid = info.GetString("DocumentGuid");
            HiddenEntities = info.GetString("HiddenEntities");
            KeyContext = info.GetInt32("KeyContext");
            RevisionId = info.GetString("RevisionId");
            ContextData = (byte[])info.GetValue("ContextData", typeof(byte[]));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("DocumentType", DocumentType);
            info.AddValue("DocumentGuid", DocumentGuid);
            info.AddValue("HiddenEntities", HiddenEntities);
            info.AddValue("KeyContext", KeyContext);
            info.AddValue("RevisionId", RevisionId);
            info.AddValue("ContextData", ContextData);
        }

        /// <summary>
        /// The entities of the body with this reference key, or null.
        /// </summary>
        internal GeomEntityDictionary FindBody(byte[] contextData, byte[] bodyKey)
        {
            List<GeomComponentDictionary> components;
            if (!TryGetValue(contextData, out components))
                return null;
            foreach (GeomComponentDictionary component in components)
                foreach (List<GeomBodyDictionary> bodies in component.Values)
                    foreach (GeomBodyDictionary body in bodies)
                        if (body.ContainsKey(bodyKey))
                            return body[bodyKey];
            return null;
        }
    }

    /// <summary>
    /// Occurrence reference key to the bodies placed by that occurrence.
    /// </summary>
    [Serializable]
    public class GeomComponentDictionary : Dictionary<byte[], List<GeomBodyDictionary>>
    {
        public GeomComponentDictionary() : base(new ByteArrayComparer()) { }
        protected GeomComponentDictionary(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// Body reference key to the body's entities.
    /// </summary>
    [Serializable]
    public class GeomBodyDictionary : Dictionary<byte[], GeomEntityDictionary>
    {
        public GeomBodyDictionary() : base(new ByteArrayComparer()) { }
        protected GeomBodyDictionary(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// A body's label and its faces, edges and vertices: persistent id to transient key, with the
    /// transient key each had at the previous export (-1 when new).
    /// </summary>
    [Serializable]
    public class GeomEntityDictionary : Dictionary<string, int>
    {
        public int BodyNumber;
        public bool Changed = true;
        public Dictionary<string, int> PreviousKeys = new Dictionary<string, int>();

        public GeomEntityDictionary() { }

        protected GeomEntityDictionary(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            BodyNumber = info.GetInt32("BodyNumber");
            Changed = info.GetBoolean("Changed");
            PreviousKeys = (Dictionary<string, int>)info.GetValue("PreviousKeys", typeof(Dictionary<string, int>));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("BodyNumber", BodyNumber);
            info.AddValue("Changed", Changed);
            info.AddValue("PreviousKeys", PreviousKeys);
        }
    }

    /// <summary>
    /// Labels and key context that hold across the documents of one export.
    /// </summary>
    public class AssocGlobalMap
    {
        public int nextBodyLabel;
        public byte[] oContextData = new byte[0];
        public string HiddenEntities = "";
    }

    /// <summary>
    /// Writes the dictionary of an export to the associativity file and reads it back.
    /// </summary>
    public static class SerializeDeserialize
    {
        public static void SaveContextDataDictionary(string fileName, GeomContextDataDictionary dictionary)
        {
            using (FileStream stream = File.Create(fileName))
                new BinaryFormatter().Serialize(stream, dictionary);
        }

        /// <summary>
        /// An empty dictionary when the file is missing, empty or not a dictionary.
        /// </summary>
        public static GeomContextDataDictionary GetContextDataDictionary(string fileName)
        {
            try
            {
                using (FileStream stream = File.OpenRead(fileName))
                    return (GeomContextDataDictionary)new BinaryFormatter().Deserialize(stream);
            }
            catch (Exception)
            {
                return new GeomContextDataDictionary();
            }
        }
    }

    public static class AssocHelper
    {
        /// <summary>
        /// The global map of the associativity file: the highest body label used and the record
        /// of hidden entities (null for a file written before hidden entities were recorded).
        /// </summary>
        public static AssocGlobalMap GetAssocMap(string fileName)
        {
            GeomContextDataDictionary saved = SerializeDeserialize.GetContextDataDictionary(fileName);
            var map = new AssocGlobalMap();
            if (saved.Count != 0)
            {
                map.HiddenEntities = saved.HiddenEntities;
                map.nextBodyLabel = saved.Values.SelectMany(c => c).SelectMany(c => c.Values).SelectMany(b => b)
                    .SelectMany(b => b.Values).Select(e => e.BodyNumber).DefaultIfEmpty(0).Max();
            }
            return map;
        }
    }
}
