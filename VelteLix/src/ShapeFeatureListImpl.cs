using VelteLix.Engine;

namespace VelteLix
{
    /// <summary>
    /// This interface defines a list of shape features (for example features in a geometry sequence).
    /// </summary>
    public class ShapeFeatureListImpl : ModelEntityListImpl<ShapeFeature>, ShapeFeatureList
    {

        /// <summary>
        /// List elements are typed as ShapeFeature through the generic base class.
        /// </summary>
        internal ShapeFeatureListImpl(int ModelID, int ObjectID, int[] ObjectLocation)
            : base(ModelID, ObjectID, ObjectLocation)
        {
        }

        /** Creates a shape feature, for example a geometrical shape. */
        public ShapeFeature create( string tag, string sfname )
        {
            // Both the tag and the shape feature name are sent as strings with tag 0; this list
            // has no create overload that takes only a tag.
            return ( ShapeFeature )APIEngine.RunMethod( this, "create", 0, tag, 0, sfname );
        }
    }
}
