/*
 * Declares what a view adds to ViewFeature. The hide and light accessors come in pairs: a list
 * getter and a getter for one item by tag.
 */
namespace VelteLix
{
	public interface View : ViewFeature
	{
		 HideDrawList hideObjects();
		 HideDraw hideObjects(string tag);
		 HideGeomList hideEntities();
		 HideGeom hideEntities(string tag);
		 HideMeshList hideMesh();
		 HideMesh hideMesh(string tag);
		 ViewFeature axis();
		 ViewFeature camera();
		 ViewFeatureList light();
		 ViewFeature light(string tag);
		 GeomSequence geom();
		 int getSDim();
		 bool isCurrent();
	}
}

