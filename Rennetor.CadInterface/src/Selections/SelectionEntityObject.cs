using System;
using System.Runtime.Serialization;

namespace Rennetor.CadInterface.Selections
{
    /// <summary>
    /// One entity of a named selection: the Inventor object while the document is open, and what
    /// finds it again in a later session (reference key with its key context, or the document's
    /// internal name for a whole part or assembly).
    /// </summary>
    [Serializable]
    public class SelectionEntityObject : ISerializable
    {
        public const int UNKNOWN = 0;
        public const int VERTEX = 1;
        public const int EDGE = 2;
        public const int FACE = 3;
        public const int BODY = 4;
        public const int COMPONENT = 5;
        public const int OBJECT = 6;

        public object entity;
        public byte[] EntityId = new byte[0];
        public byte[] ContextData = new byte[0];
        public string DocumentGuid = "";
        public int transientKey;
        public int SelectionEntityType = UNKNOWN;

        /// <summary>
        /// The serialization info this object was read from, kept for the reader to pick apart.
        /// </summary>
        public SerializationInfo infoSaved;

        public SelectionEntityObject() { }

        public SelectionEntityObject(byte[] entityId, byte[] contextData)
        {
            EntityId = entityId;
            ContextData = contextData;
        }

        protected SelectionEntityObject(SerializationInfo info, StreamingContext context)
        {
            infoSaved = info;
        }

        /// <summary>
        /// The Inventor object itself is not written, only what finds it again.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("EntityId", EntityId);
            info.AddValue("ContextData", ContextData);
            info.AddValue("DocumentGuid", DocumentGuid);
            info.AddValue("SelectionEntityType", SelectionEntityType);
        }
    }
}
