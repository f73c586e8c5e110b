/*
 * Proxy for a view, reaching its hide lists for drawn objects, geometric entities and mesh, plus
 * its axis, camera and lights. Collection accessors come in pairs on one remote name: with no
 * argument the list is returned, and with a tag one member, each cast to the matching type.
 */
using Rennetor;
using Communication;
using VelteLix.Engine;

namespace VelteLix //-----------------------------------------------------------
{ 
  public class ViewBaseImpl: PropFeatureImpl, ViewBase {

  internal ViewBaseImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
  #region ViewBase interface
  public HideDrawList hideObjects() { return (HideDrawList) APIEngine.RunMethod(this, "hideObjects"); }
  public HideDraw hideObjects(string tag) { return (HideDraw) APIEngine.RunMethod(this, "hideObjects", TYPE_String, tag); }
  public HideGeomList hideEntities() { return (HideGeomList) APIEngine.RunMethod(this, "hideEntities"); }
  public HideGeom hideEntities(string tag) { return (HideGeom) APIEngine.RunMethod(this, "hideEntities", TYPE_String, tag); }
  public HideMeshList hideMesh() { return (HideMeshList) APIEngine.RunMethod(this, "hideMesh"); }
  public HideMesh hideMesh(string tag) { return (HideMesh) APIEngine.RunMethod(this, "hideMesh", TYPE_String, tag); }
  /// <summary>
  /// Axis and camera take no tag and each return one ViewFeature, unlike light, which has both list
  /// and tagged forms.
  /// </summary>
  public ViewFeature axis() { return (ViewFeature) APIEngine.RunMethod(this, "axis"); }
  public ViewFeature camera() { return (ViewFeature) APIEngine.RunMethod(this, "camera"); }
  public ViewFeatureList light() { return (ViewFeatureList) APIEngine.RunMethod(this, "light"); }
  public ViewFeature light(string tag) { return (ViewFeature) APIEngine.RunMethod(this, "light", TYPE_String, tag); }
  #endregion ViewBase interface

  } //-------------------------------------------------------------------------
} //-------------------------------------------------------------------------
