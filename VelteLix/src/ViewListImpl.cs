using System.Linq;
using VelteLix.Engine;

namespace VelteLix
{
    /// <summary>
    /// This interface defines a list of views.
    /// </summary>
    public class ViewListImpl : ModelEntityListImpl<View>, ViewList
    {

        /// <summary>
        /// List elements are typed as View through the generic base class.
        /// </summary>
        internal ViewListImpl(int ModelID, int ObjectID, int[] ObjectLocation)
            : base(ModelID, ObjectID, ObjectLocation)
        {
        }

        /** Creates a new view based on a geometry 'geom'. */
        public View create( string tag, string geom )
        {
            // The create overloads differ only in their arguments: a geometry tag, a geometry plus
            // a work plane, or an int dimension sent with tag 5.
            return ( View )APIEngine.RunMethod( this, "create", 0, tag, 0, geom );
        }

        /** Creates a new view based on a geometry 'geom' and work plane 'workPlane'. */
        public View create( string tag, string geom, string workPlane )
        {
            return ( View )APIEngine.RunMethod( this, "create", 0, tag, 0, geom, 0, workPlane );
        }

        /** Creates a new view in the manager node of the model. */
        public View create( string tag, int viewdim )
        {
            // Views created this way are tied to a dimension number instead of to a geometry.
            return ( View )APIEngine.RunMethod( this, "create", 0, tag, 5, viewdim );
        }

        /** Adds a new view copied from the view 'tag' and based on a geometry 'geom'. */
        public View copyToGeometry( string newTag, string tag, string geom )
        {
            // The new tag comes first, then the source view's tag, then the geometry tag.
            return ( View )APIEngine.RunMethod( this, "copyToGeometry", 0, newTag, 0, tag, 0, geom );
        }

        /** Adds a new view copied from the view 'tag' and based on a geometry 'geom' and a work plane 'workPlane'. */
        public View copyToWorkPlane( string newTag, string tag, string geom, string workPlane )
        {
            // This works like copyToGeometry but also sends a work plane tag as the last argument.
            return ( View )APIEngine.RunMethod( this, "copyToWorkPlane", 0, newTag, 0, tag, 0, geom, 0, workPlane );
        }

        /** Moves the view(s) of the list to the new list position. */
        public void move( string tag, int newPosition )
        {
             APIEngine.RunMethod( this, "move", 0, tag, 5, newPosition );
        }
		public string docMarker() {
			return (string) APIEngine.RunMethod(this, "docMarker");
    }
		public string docMarker(string arg1) {
			return (string) APIEngine.RunMethod(this, "docMarker", 0, arg1);
    }
		public long timeCreated() {
			return (long) APIEngine.RunMethod(this, "timeCreated");
    }
		public long timeModified() {
			return (long) APIEngine.RunMethod(this, "timeModified");
    }
    }
}
