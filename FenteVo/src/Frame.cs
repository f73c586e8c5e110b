/*
 * Declares a dual COM interface for a frame entity with coordinate names, a geometry tag and an
 * order setting. It also has predicates that report which kind of frame it is, members that return
 * the related geometry, material, mesh and spatial frames, and the shared entity metadata.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{

[Guid("a232237c-4b3a-416a-ad46-c52620b0dd94"),
 InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface Frame
{

  string[] get_coord();
  /// <summary>
  /// coord takes two untyped optional arguments, while get_coord returns a string array.
  /// </summary>
  Frame coord([Optional] object o1, [Optional] object o2);
  string get_geom();
  Frame geom(string gtag);
  Frame geometryFrame();
  string identifier();
  string[] inPlaneCoord();
  bool isGeometryFrame();
  bool isMaterialFrame();
  bool isMeshFrame();
  bool isSpatialFrame();
  Frame materialFrame();
  Frame meshFrame();
  int get_sorder();
  Frame sorder(int order);
  Frame spatialFrame();
  /// <summary>
  /// sshape returns the whole FrameFeatureList, and get_sshape returns a single FrameFeature by
  /// tag.
  /// </summary>
  FrameFeatureList sshape();
  FrameFeature get_sshape(string tag);

  string varNameSuffix();
  ModelEntity active(bool flag);
  string get_author();
  ModelEntity author(string name);
  string get_comments();
  ModelEntity comments(string comment);
  string dateCreated();
  string dateModified();
  string docMarker([Optional] object o1);
  string help([Optional] object o1);
  string icon();
  bool isActive();
  string get_label();
  ModelEntity label(string label);
  string lastModifiedBy();
  string get_model();
  ModelEntity model(string modelTag);
  string get_name();
  ModelEntity name(string arg0);
  ModelEntity resetAuthor(string name);
  string scope();
  string get_tag();
  ModelEntity tag(string tag);
  long timeCreated();
  long timeModified();
  string get_version();
  ModelEntity version(string version);
  string ToString();
  int GetHashCode();
  bool Equals(object obj);
  PrimitiveModelEntity getContainer();
  string getDisplayString();
}

}
