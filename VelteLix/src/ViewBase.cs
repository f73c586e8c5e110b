/*
 * Declares a view with hide lists for objects, entities and mesh, each as a whole list or as one
 * item by tag. It also exposes axis, camera and light features, where light is available as a list
 * or by tag.
 */
using System;

namespace VelteLix
{
    public interface ViewBase : PropFeature, SelectionEntity
    {
        HideDrawList hideObjects();

        HideDraw hideObjects(String tag);

        HideGeomList hideEntities();

        HideGeom hideEntities(String tag);

        HideMeshList hideMesh();

        HideMesh hideMesh(String tag);

        ViewFeature axis();

        ViewFeature camera();

        ViewFeatureList light();

        ViewFeature light(String tag);
    }
}
