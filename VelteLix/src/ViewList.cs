/*
 * Declares the view list. Views are created for a geometry, a geometry with a work plane, or a
 * plain dimension, and can be copied under a new tag into a geometry or a work plane. docMarker
 * returns strings and the times come as longs.
 */
using System;

namespace VelteLix
{
    public interface ViewList : ModelEntityList<View>, IListMove
    {
        View create(String tag, String geom);

        View create(String tag, String geom, String workPlane);

        View create(String tag, int viewdim);

        View copyToGeometry(String newTag, String tag, String geom);

        View copyToWorkPlane(String newTag, String tag, String geom, String workPlane);
    		 string docMarker();
		 string docMarker(string arg1);
		 long timeCreated();
		 long timeModified();
    }
}
