using System;
using System.Collections.Generic;

namespace Rennetor.CadInterface.Associativity
{
    /// <summary>
    /// An entity of a body found again through its persistent id in its own key context.
    /// </summary>
    public class AssocEntity : IKeyPersistentId
    {
        public byte[] oContextData;
        private string _persistentId;
        private bool _isMatched;

        public AssocEntity(byte[] contextData, string persistentId, int transientKey)
        {
            oContextData = contextData;
            _persistentId = persistentId;
            TransientKey = transientKey;
        }

        public int TransientKey { get; set; }
        public string GetPersistentId() { return _persistentId; }
        public void SetPersistentId(string persistentId) { _persistentId = persistentId; }
        public bool GetIsMatched() { return _isMatched; }
        public void SetIsMatched(bool isMatched) { _isMatched = isMatched; }
    }

    public class AssocEntityList : List<AssocEntity>
    {
        /// <summary>
        /// Drops the entities that were not found again.
        /// </summary>
        public void RemoveUnMatched()
        {
            RemoveAll(entity => !entity.GetIsMatched());
        }
    }

    /// <summary>
    /// The saved entities of one body label.
    /// </summary>
    public class AssocBodyLabel
    {
        public AssocEntityList Faces = new AssocEntityList();
        public AssocEntityList Edges = new AssocEntityList();
        public AssocEntityList Vertices = new AssocEntityList();
    }

    /// <summary>
    /// The current faces, edges and vertices of a body.
    /// </summary>
    public class GeomBodyMap
    {
        public List<Inventor.Face> faces = new List<Inventor.Face>();
        public List<Inventor.Edge> edges = new List<Inventor.Edge>();
        public List<Inventor.Vertex> vertices = new List<Inventor.Vertex>();
    }

    /// <summary>
    /// The bodies of the components mapped in one key context.
    /// </summary>
    public class GeomComponentMap : Dictionary<byte[], GeomBodyMap>
    {
        public GeomComponentMap(int keyContext) : base(new ByteArrayComparer())
        {
            KeyContext = keyContext;
        }

        public int KeyContext { get; private set; }
    }
}
