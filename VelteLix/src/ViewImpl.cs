using System.Linq;
using VelteLix.Engine;

namespace VelteLix
{
    /// <summary>
    /// This interface defines the common properties in 2D and 3D views. The implementing class defines a 2D or 3D view depending on the number of coordinates.
    /// </summary>
    public class ViewImpl : ViewFeatureImpl, View
    {

        /// <summary>
        /// The engine object decides whether the view is 2D or 3D, and this wrapper does not check
        /// which.
        /// </summary>
        internal ViewImpl(int ModelID, int ObjectID, int[] ObjectLocation)
            : base(ModelID, ObjectID, ObjectLocation)
        {
        }
        /** Returns a reference to the objects hidden from drawings in the view. */
        public HideDrawList hideObjects()
        {
            // Calls without a tag return the whole list, while the tagged overloads return one
            // member of it.
            return ( HideDrawList )APIEngine.RunMethod( this, "hideObjects");
        }
        
        /** Returns a reference to the object with specified tag that defines what geometric objects that are hidden from drawings in the view. */
        public HideDraw hideObjects( string tag )
        {
            return ( HideDraw )APIEngine.RunMethod( this, "hideObjects", 0, tag );
        }

        /** Returns a reference to the geometric entities hidden from operations in the view. */
        public HideGeomList hideEntities()
        {
            return ( HideGeomList )APIEngine.RunMethod( this, "hideEntities");
        }
        
        /** Returns a reference to the object with specified tag that defines what geometric entities to hide from operations in the view. */
        public HideGeom hideEntities( string tag )
        {
            return ( HideGeom )APIEngine.RunMethod( this, "hideEntities", 0, tag );
        }

        /** Returns a reference to the objects hidden from mesh operations in the view. */
        public HideMeshList hideMesh()
        {
            return ( HideMeshList )APIEngine.RunMethod( this, "hideMesh");
        }
        
        /** Returns a reference to the object with specified tag that defines the hiding of objects from mesh operations in the view. */
        public HideMesh hideMesh( string tag )
        {
            return ( HideMesh )APIEngine.RunMethod( this, "hideMesh", 0, tag );
        }

        /** Returns a reference to the axis in the view. */
        public ViewFeature axis()
        {
            // Axis and camera both come back typed only as ViewFeature, with no more specific
            // type.
            return ( ViewFeature )APIEngine.RunMethod( this, "axis");
        }

        /** Returns a reference to the camera in the view. */
        public ViewFeature camera()
        {
            return ( ViewFeature )APIEngine.RunMethod( this, "camera");
        }
        
        /** Returns a reference to the list of lights in the view. */
        public ViewFeatureList light()
        {
            // Lights come back as a ViewFeatureList, and light(tag) returns one entry from that
            // list.
            return ( ViewFeatureList )APIEngine.RunMethod( this, "light");
        }
        
        /** Returns a reference to the light with specified tag in the view. */
        public ViewFeature light( string tag )
        {
            return ( ViewFeature )APIEngine.RunMethod( this, "light", 0, tag );
        }
		public GeomSequence geom() {
			return (GeomSequence) APIEngine.RunMethod(this, "geom");
    }
		public int getSDim() {
			return (int) APIEngine.RunMethod(this, "getSDim");
    }
		public bool isCurrent() {
			return (bool) APIEngine.RunMethod(this, "isCurrent");
    }
    }
}
