using VelteLix.Engine;

namespace VelteLix
{
    /// <summary>
    /// This interface defines the list of selection features.
    /// </summary>
    public class SelectionListImpl : ModelEntityListImpl<SelectionFeature>, SelectionList
    {

        /// <summary>
        /// List elements are typed as SelectionFeature through the generic base class.
        /// </summary>
        internal SelectionListImpl(int ModelID, int ObjectID, int[] ObjectLocation)
            : base(ModelID, ObjectID, ObjectLocation)
        {
        }
        /** Creates an Selection feature using an automatic feature type. */
        public SelectionFeature create( string tag )
        {
            // Omitting the feature type sends only the tag, which leaves the engine to choose the
            // type.
            return ( SelectionFeature )APIEngine.RunMethod( this, "create", 0, tag );
        }

        /** Creates an Selection feature using the specified feature type. */
        public SelectionFeature create(string tag, string featureType)
        {
            return (SelectionFeature)APIEngine.RunMethod(this, "create", 0, tag, 0, featureType);
        }
        /** Moves the features in the list to the new list position. */
        public void move( string tag, int newPosition )
        {
             // The engine result is discarded, so this method returns nothing to the caller.
             APIEngine.RunMethod( this, "move", 0, tag, 5, newPosition );
        }
    }
}
