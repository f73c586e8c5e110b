namespace VelteLix
{
    using global::Rennetor.CommunicationUtil;
    using VelteLix;
    using VelteLix.Engine;
    using global::Rennetor.NData;
    using global::RallaVik;
    using System;
    using System.Linq;

    /// <summary>
    /// Implementation class of PrimitiveModelEntity.
    /// Represents model entties in the model tree that cover that cannot be represented by the standard classes
    /// Model, ModelNode, Feature or GeomSequence (e.g., Feature_filter, Feature_diff, Feature_unite, Feature_adjacent)
    /// The able to serve a new object being located inside the structure must keep a count of what objects has been returned
    /// so that once a getObjectLocation is performed this number is the object may be appoopriately located.
    /// Hence a new instance of the class is never instantianted externally of the engine
    /// </summary>
    public class PrimitiveModelEntityImpl : PrimitiveModelEntity
    {
        /// <summary>
        /// Type codes of the arguments that proxies send: a scalar's code, plus TYPE_Array1 for
        /// its array or TYPE_Array2 for its matrix (DataTypeSerializer's numbering).
        /// </summary>
        protected const int TYPE_String = DataTypeSerializer.STRING;
        protected const int TYPE_Boolean = DataTypeSerializer.BOOLEAN;
        protected const int TYPE_Integer = DataTypeSerializer.INT;
        protected const int TYPE_Double = DataTypeSerializer.DOUBLE;
        protected const int TYPE_Array1 = 1;
        protected const int TYPE_Array2 = 2;

        public int ModelID { get; private set; }
        public int ObjectID { get; private set; }
        public int[] ObjectLocation { get; private set; }

        internal PrimitiveModelEntityImpl(int ModelID, int ObjectID, int[] ObjectLocation)
        {
            this.ModelID = ModelID;
            this.ObjectID = ObjectID;
            this.ObjectLocation = ObjectLocation;
        }

        public String getDisplayString() { return (String)APIEngine.RunMethod(this, "getDisplayString"); }

        public PrimitiveModelEntity getContainer() { return (PrimitiveModelEntity)APIEngine.RunMethod(this, "getContainer"); }

        /// <summary>
        /// Two entities are equal when they have the same model id and object id and their
        /// locations are either both null or hold the same elements.
        /// </summary>
        public override bool Equals(Object obj)
        {
            // Does not account for possibility of client restart...
            PrimitiveModelEntityImpl other = obj as PrimitiveModelEntityImpl;
            // The reference check covers both locations being null.
            return other != null && ModelID == other.ModelID && ObjectID == other.ObjectID
                && (ObjectLocation == other.ObjectLocation
                    || (ObjectLocation != null && other.ObjectLocation != null && ObjectLocation.SequenceEqual(other.ObjectLocation)));
        }

        /// <summary>
        /// The location is left out so that hashing stays cheap. Equal entities still get equal
        /// hashes, because equality needs the same ids.
        /// </summary>
        public override int GetHashCode()
        {
            // Collisions seem to happen quite often in practice, because the ObjectLocation is not taken into account
            // (although e.g. equal lists have the same objectID). However, using the location (e.g. creating a new
            // map for years) slows down considerably, so we just leave it like this.
            return 8191 * ModelID ^ ObjectID;
        }

        public override String ToString()
        {
            // We use the java representation, to be sure that we don't include anything in the hashCode that THIS
            // implementation cannot reproduce.
            return (String)APIEngine.RunMethod(this, "toString");
        }
       
    }
}
