/*
 * Declares twelve COM-visible interfaces for a geometry object model: lists of sequences and
 * objects, measures, geometric objects, selections and features. There is no executable logic,
 * only signatures. Each interface is marked dual, so a COM client can bind early through the
 * vtable or late through IDispatch. Each also carries a fixed GUID that identifies it to those
 * clients. Each one repeats the same block of entity members, from active through
 * getDisplayString, so a client holding any of these interfaces can read and set tag, label,
 * author and related values without switching interface. Values cross the boundary as strings,
 * numbers and arrays, and optional object parameters arrive as variants.
 */
namespace FenteVo
{

using System;
using System.Runtime.InteropServices;

/// <summary>
/// With dual binding, vtable slots follow the declaration order below. Inserting, removing or
/// reordering a member shifts the slot of every member after it and breaks clients already built
/// against this GUID. The same holds for each interface in this namespace, so a new member belongs
/// at the end, or in a new interface with its own GUID.
/// </summary>
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
[Guid("4c5f6d88-5f37-4a5b-9720-941496ff996c")]
public interface GeomList
{
  /// <summary>
  /// Add geometry sequence to this geometry list.
  /// </summary>
  /// <returns>the new geometry sequence</returns>
  GeomSequence create([Optional()] object o1,
                      [Optional()] object o2,
                      [Optional()] object o3);

  /// <summary>
  /// The two ref string arrays can be replaced by the callee, and the caller then sees the new
  /// arrays. The plain string between them is input only.
  /// </summary>
  void link(ref string[] arg0, string arg1, ref string[] arg2);

  /// <summary>
  /// tags and partTagsInFile are passed by reference, so the implementation can hand back new
  /// arrays through them while it works on the file named by filename. A caller must pass array
  /// variables rather than expressions.
  /// </summary>
  void load(ref string[]            tags, string filename,
            ref string[] partTagsInFile);

  void run();

  void clear();

  GeomSequence copy([Optional()] object o1,
                    [Optional()] object o2,
                    [Optional()] object o3);

  /// <summary>
  /// Unlike copy, all three parameters here are typed strings, so a caller must name the new tag,
  /// the source tag and the insertAfter tag explicitly instead of relying on optional arguments.
  /// </summary>
  GeomSequence copyTo(string newTag, string tag, string insertAfter);

  /// <summary>
  /// duplicate has no insertAfter argument, while duplicateTo below adds one. Both return the
  /// resulting GeomSequence.
  /// </summary>
  GeomSequence duplicate(string newTag, string tag);

  GeomSequence duplicateTo(string newTag, string tag, string insertAfter);

  GeomSequence get(string tag);

  int index(string tag);

  void remove(string tag);

  int size();

  string[] tags();

  string uniquetag(string tag);

  /// <summary>
  /// The one-argument entity methods (active, author, comments, label, model, name, resetAuthor,
  /// tag, version) take a value and return ModelEntity, so a caller can continue with ModelEntity
  /// members on the result. The readers are separate get_-prefixed methods, so each pair is not a
  /// property and each side holds its own slot.
  /// </summary>
  ModelEntity active(bool flag);

  string get_author();

  ModelEntity author(string name);

  string get_comments();

  ModelEntity comments(string comment);

  /// <summary>
  /// dateCreated and dateModified return strings, whereas timeCreated and timeModified further down
  /// return long values.
  /// </summary>
  string dateCreated();

  string dateModified();

  string docMarker([Optional()] object o1);

  string help([Optional()] object o1);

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

  /// <summary>
  /// ToString, GetHashCode and Equals are declared here as interface members, so they take their
  /// own slots for COM clients. An implementing class satisfies them implicitly with its public
  /// overrides of the Object methods. Removing them would shift the slots of getContainer,
  /// getDisplayString and move.
  /// </summary>
  string ToString();

  int GetHashCode();

  bool Equals(object obj);

  PrimitiveModelEntity getContainer();

  string getDisplayString();

  /// <summary>
  /// move sits after the shared entity block, in the last slot of GeomList. It addresses the target
  /// position by int rather than by tag.
  /// </summary>
  void move(string tag, int newPosition);
}
/// <summary>
/// GeomMeasure and GeomMeasureFinal declare the same five measuring methods and the same entity
/// block. Only selection differs, returning GeomObjectSelection here and MeshSelection there. The
/// two keep separate GUIDs, so a pointer to one cannot be used as the other.
/// </summary>
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
[Guid("d0643cb5-a152-4f3e-b2c3-c1ea760fb707")]
public interface GeomMeasure
{
  double getBoundaryVolume();

  int[] getNEntities();

  double getVolume();

  double[] getVtxCoord();

  double[] getVtxDistance();

  GeomObjectSelection selection();

  ModelEntity active(bool flag);

  string get_author();

  ModelEntity author(string name);

  string get_comments();

  ModelEntity comments(string comment);

  string dateCreated();

  string dateModified();

  string docMarker([Optional()] object o1);

  string help([Optional()] object o1);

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

/// <summary>
/// Final geometry measures for the geometry sequence.
/// </summary>
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
[Guid("5a31b528-86dc-477f-8f12-464e85c2525a")]
public interface GeomMeasureFinal
{
  double getBoundaryVolume();

  int[] getNEntities();

  double getVolume();

  double[] getVtxCoord();

  double[] getVtxDistance();

  /// <summary>
  /// This is the only member whose return type differs from GeomMeasure, and it stays in the same
  /// slot position.
  /// </summary>
  MeshSelection selection();

  ModelEntity active(bool flag);

  string get_author();

  ModelEntity author(string name);

  string get_comments();

  ModelEntity comments(string comment);

  string dateCreated();

  string dateModified();

  string docMarker([Optional()] object o1);

  string help([Optional()] object o1);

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

/// <summary>
/// Combines status queries, errors through warnings, with a name-keyed property store. The typed
/// getters read a property by name as a scalar, a one-dimensional array or a two-dimensional
/// matrix. set, setEntry and setIndex write through optional variant arguments, and move and remove
/// return PropFeature.
/// </summary>
[Guid("ed206ccb-0cd9-42e1-a0bc-29fd30f0dedf")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface GeomMeshFeature
{
  string[] errors();

  bool hasError();

  bool hasProblem();

  bool hasWarning();

  void importData();

  bool isBuilt();

  string message();

  string[] problems();

  string status();

  string[] warnings();

  string[] getAllowedPropertyValues(string name);

  bool getBoolean(string name);

  bool[] getBooleanArray(string name);

  /// <summary>
  /// The matrix getters return rectangular C# arrays, which cross the COM boundary as
  /// two-dimensional SAFEARRAYs. A jagged array would not marshal to the same shape.
  /// </summary>
  bool[,] getBooleanMatrix(string name);

  double getDouble(string name);

  double[] getDoubleArray(string name);

  double[,] getDoubleMatrix(string name);

  int getEntryKeyIndex(string name,
                       string key);

  string[] getEntryKeys(string name);

  int getInt(string name);

  int[] getIntArray(string name);

  int[,] getIntMatrix(string name);

  /// <summary>
  /// Unlike its sibling getters, which take a single name string, getString takes up to three
  /// optional variants. It can be called with one argument like them, or with more.
  /// </summary>
  string getString([Optional()] object o1, [Optional()] object o2,
                   [Optional()] object o3);

  string[] getStringArray(string name);

  string[,] getStringMatrix(string name);

  string getType();

  string getValueType(string name);

  bool hasProperty(string name);

  bool hasSelection();

  /// <summary>
  /// move takes a property name, a first and a last index and a new position. remove takes a name
  /// and a single index. Both return PropFeature rather than this interface.
  /// </summary>
  PropFeature move(string name, int firstIndex, int lastIndex, int newPosition);

  string[] properties();

  PropFeature remove(string name, int index);

  /// <summary>
  /// selection takes no argument and returns LocalSelection, while get_selection takes a name and
  /// returns AbstractSelection.
  /// </summary>
  LocalSelection selection();

  AbstractSelection get_selection(string name);

  /// <summary>
  /// set takes two optional variants, setEntry three and setIndex four. Of the three, only set
  /// returns nothing, so setEntry and setIndex are the ones whose result a caller can keep using.
  /// </summary>
  void set([Optional()] object o1, [Optional()] object o2);

  PropFeature setEntry([Optional()] object o1, [Optional()] object o2, [Optional()] object o3);

  PropFeature setIndex([Optional()] object o1, [Optional()] object o2, [Optional()] object o3,
                       [Optional()] object o4);

  ModelEntity active(bool flag);

  string get_author();

  ModelEntity author(string name);

  string get_comments();

  ModelEntity comments(string comment);

  string dateCreated();

  string dateModified();

  string docMarker([Optional()] object o1);

  string help([Optional()] object o1);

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

/// <summary>
/// A 3D, 2D, 1D object.
/// </summary>
[Guid("46623403-2a96-4119-a10f-dcb04fa7451c")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface GeomObject
{
  void check();

  /// <summary>
  /// The edge curve queries take an edge number and pass the parameter array s by reference. The
  /// callee can replace s, and the caller then sees the replacement alongside the returned array or
  /// matrix.
  /// </summary>
  double[] edgeCurvature(int edge, ref double[] s);

  double[,] edgeDDDX(int edge, ref double[] s);

  double[,] edgeDDX(int edge, ref double[] s);

  double[,] edgeDX(int edge, ref double[] s);

  /// <summary>
  /// edgeMaxFaceAngle passes edge, face1 and face2 all by reference as int arrays. Each of them can
  /// be replaced by the callee as well as the returned double array.
  /// </summary>
  double[] edgeMaxFaceAngle(ref int[] edge, ref int[] face1, ref int[] face2);

  double[,] edgeNormal(int edge, ref double[] s);

  double[] edgeParamRange(int edge);

  double[] edgeTorsion(int edge, ref double[] s);

  /// <summary>
  /// edgeX takes its by-reference double array under the name featureTag, in the position where the
  /// other edge queries take s.
  /// </summary>
  double[,] edgeX(int edge, ref double[] featureTag);

  bool exists();

  /// <summary>
  /// The face queries mirror the edge queries, but their parameter argument is a by-reference
  /// two-dimensional double array rather than a one-dimensional one.
  /// </summary>
  double[] faceGaussCurvature(int face, ref double[,] param);

  double[] faceMeanCurvature(int face, ref double[,] param);

  double[,] faceNormal(int face, ref double[,] param);

  double[] faceParamRange(int face);

  double[,] faceX(int face, ref double[,] param);

  /// <summary>
  /// Adjacency queries come in pairs. The 1 form takes fromDim and toDim and returns a
  /// two-dimensional int array, while the 2 form adds fromIdx and returns a one-dimensional array.
  /// The Ext, Orient and ExtOrient variants follow the same split, and getAdjSparse has only the
  /// matrix form.
  /// </summary>
  int[,] getAdj1(int fromDim, int toDim);

  int[] getAdj2(int fromDim, int toDim, int fromIdx);

  int[,] getAdjExt1(int fromDim, int toDim);

  int[] getAdjExt2(int fromDim, int toDim, int fromIdx);

  int[,] getAdjExtOrient1(int fromDim, int toDim);

  int[] getAdjExtOrient2(int fromDim, int toDim, int fromIdx);

  int[,] getAdjOrient1(int fromDim, int toDim);

  int[] getAdjOrient2(int fromDim, int toDim, int fromIdx);

  int[,] getAdjSparse(int fromDim, int toDim);

  double[] getBoundingBox();

  double[,] getEdge();

  double[,] getFace();

  int getNBoundaries();

  int getNDomains();

  int getNEdges();

  int[] getNEntities();

  int[] getNEntitiesMesh();

  int getNFaces();

  int getNFiniteVoids();

  int getNVertices();

  double[,] getPEdge();

  double[,] getPVertex();

  double[] getSD();

  /// <summary>
  /// getSDim returns a single int, while getSD returns a double array.
  /// </summary>
  int getSDim();

  int[,] getStartEnd();

  string getType();

  int[,] getUpDown();

  int[,] getUpDownExt();

  double[,] getVertex();

  double[,] getVertexCoord();

  int[] getVertexDomain();

  double[,] getVtx();

  bool hasCadRep();

  bool voidsAreLabeled();

  ModelEntity active(bool flag);

  string get_author();

  ModelEntity author(string name);

  string get_comments();

  ModelEntity comments(string comment);

  string dateCreated();

  string dateModified();

  string docMarker([Optional()] object o1);

  string help([Optional()] object o1);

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
/// <summary>
/// addGroup, removeGroup and setGroup take the details array by reference and return
/// GeomObjectGroupSelection, so further group calls can follow on the result. set returns nothing.
/// </summary>
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
[Guid("ee2f6d89-e65c-4480-aeb4-17554c2ab84c")]
public interface GeomObjectGroupSelection
{
  GeomObjectGroupSelection addGroup(ref int[] details);

  int[] group();

  int[] groupEntities(int detail);

  string[] groupNames();

  string groupObject(int detail);

  GeomObjectGroupSelection removeGroup(ref int[] details);

  void set([Optional()] object o1, [Optional()] object o2, [Optional()] object o3);

  GeomObjectGroupSelection setGroup(ref int[] details);

  int size();

  int[] entities([Optional()] object o1, [Optional()] object o2);

  string get_named();

  /// <summary>
  /// named returns GeomObjectSelection rather than this group type, so a chain continued after it
  /// is on the plain selection interface and loses the group members.
  /// </summary>
  GeomObjectSelection named(string selTag);

  string[] objects();

  int[] dimension();

  string geom();

  int[] interiorEntities(int dim);

  bool isGeom();

  bool isGlobal();

  bool isInheriting();

  ModelEntity active(bool flag);

  string get_author();

  ModelEntity author(string name);

  string get_comments();

  ModelEntity comments(string comment);

  string dateCreated();

  string dateModified();

  string docMarker([Optional()] object o1);

  string help([Optional()] object o1);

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

/// <summary>
/// Mirrors the list members of GeomList but returns GeomObject, and create takes only a tag. Unlike
/// GeomList, it declares no link, load, run or move.
/// </summary>
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
[Guid("b380519f-f9f8-453b-a140-d9fb60df5a06")]
public interface GeomObjectList
{
  GeomObject create(string tag);

  void clear();

  GeomObject copy([Optional()] object o1, [Optional()] object o2, [Optional()] object o3);

  GeomObject copyTo(string newTag, string tag, string insertAfter);

  GeomObject duplicate(string newTag, string tag);

  GeomObject duplicateTo(string newTag, string tag, string insertAfter);

  GeomObject get(string tag);

  int index(string tag);

  void remove(string tag);

  int size();

  string[] tags();

  string uniquetag(string tag);

  ModelEntity active(bool flag);

  string get_author();

  ModelEntity author(string name);

  string get_comments();

  ModelEntity comments(string comment);

  string dateCreated();

  string dateModified();

  string docMarker([Optional()] object o1);

  string help([Optional()] object o1);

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
[Guid("2a525c7e-78ad-4769-963e-b265f8991f44")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface GeomObjectSelection
{
  /// <summary>
  /// add, all, clear, init, named and remove return GeomObjectSelection while set returns void. A
  /// chain of edits can therefore continue through the former but has to end at set.
  /// </summary>
  GeomObjectSelection add([Optional()] object o1, [Optional()] object o2,
                          [Optional()] object o3);

  GeomObjectSelection all([Optional()] object o1);

  GeomObjectSelection clear([Optional()] object o1);

  int[] entities([Optional()] object o1, [Optional()] object o2);

  GeomObjectSelection init([Optional()] object o1);

  string get_named();

  GeomObjectSelection named(string selTag);

  string[] objects();

  GeomObjectSelection remove([Optional()] object o1, [Optional()] object o2,
                             [Optional()] object o3);

  void set([Optional()] object o1, [Optional()] object o2, [Optional()] object o3);

  int[] dimension();

  string geom();

  int[] interiorEntities(int dim);

  bool isGeom();

  bool isGlobal();

  bool isInheriting();

  ModelEntity active(bool flag);

  string get_author();

  ModelEntity author(string name);

  string get_comments();

  ModelEntity comments(string comment);

  string dateCreated();

  string dateModified();

  string docMarker([Optional()] object o1);

  string help([Optional()] object o1);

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
/// <summary>
/// Repeats the members of GeomObjectSelection by declaration rather than by inheritance, and places
/// get_show and show first. Because those two take the first slots, the selection members sit at
/// different vtable positions here, so this interface cannot be used as a GeomObjectSelection.
/// </summary>
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
[Guid("7d94652f-592d-4be4-a212-f674a599a277")]
public interface GeomObjectSelectionFeature
{
  bool get_show();

  /// <summary>
  /// show returns this feature type, while add, all, clear, init, named and remove return the plain
  /// GeomObjectSelection. In a chain, show has to come before any of those calls.
  /// </summary>
  GeomObjectSelectionFeature show(bool newShow);

  GeomObjectSelection add([Optional()] object o1, [Optional()] object o2,
                          [Optional()] object o3);

  GeomObjectSelection all([Optional()] object o1);

  GeomObjectSelection clear([Optional()] object o1);

  int[] entities([Optional()] object o1, [Optional()] object o2);

  GeomObjectSelection init([Optional()] object o1);

  string get_named();

  GeomObjectSelection named(string selTag);

  string[] objects();

  GeomObjectSelection remove([Optional()] object o1, [Optional()] object o2,
                             [Optional()] object o3);

  void set([Optional()] object o1, [Optional()] object o2, [Optional()] object o3);

  int[] dimension();

  string geom();

  int[] interiorEntities(int dim);

  bool isGeom();

  bool isGlobal();

  bool isInheriting();

  ModelEntity active(bool flag);

  string get_author();

  ModelEntity author(string name);

  string get_comments();

  ModelEntity comments(string comment);

  string dateCreated();

  string dateModified();

  string docMarker([Optional()] object o1);

  string help([Optional()] object o1);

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
[Guid("6da0ee40-5a02-48c4-8da3-24ec6af596e5")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface GeomObjectSelectionFeatureList
{
  /// <summary>
  /// create here takes a selection type string as well as a tag, whereas GeomObjectList.create
  /// takes only a tag.
  /// </summary>
  GeomObjectSelectionFeature create(string selectionTag, string selectionType);

  void clear();

  GeomObjectSelectionFeature copy([Optional()] object o1, [Optional()] object o2, [Optional()] object o3);

  GeomObjectSelectionFeature copyTo(string newTag, string tag, string insertAfter);

  GeomObjectSelectionFeature duplicate(string newTag, string tag);

  GeomObjectSelectionFeature duplicateTo(string newTag, string tag, string insertAfter);

  GeomObjectSelectionFeature get(string tag);

  int index(string tag);

  void remove(string tag);

  int size();

  string[] tags();

  string uniquetag(string tag);

  ModelEntity active(bool flag);

  string get_author();

  ModelEntity author(string name);

  string get_comments();

  ModelEntity comments(string comment);

  string dateCreated();

  string dateModified();

  string docMarker([Optional()] object o1);

  string help([Optional()] object o1);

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
/// <summary>
/// Combines three kinds of member. Nested features and problems are reached through create,
/// feature, get_feature, problem and get_problem. Vertices and edges are edited by integer. Status
/// and name-keyed property members also appear on GeomMeshFeature, though get_selection here
/// returns GeomObjectSelection rather than AbstractSelection.
/// </summary>
[Guid("9abadb7a-f270-4ffe-a6ec-af5b834a2c88")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface GeomProblemFeature
{
  GeomFeature create(string featureTag, string featureType);

  GeomObjectGroupSelection detail();

  /// <summary>
  /// edgeNew and vertexNew take no arguments and return an int. edgeDelete, vertexDelete,
  /// vertexSnap and both disconnect methods each take a single int.
  /// </summary>
  void edgeDelete(int edge);

  int edgeNew();

  void endVertexDisconnect(int edge);

  GeomFeatureList feature();

  GeomFeature get_feature(string tag);

  GeomFeature find();

  GeomSequence geom();

  void importData();

  void importToTable();

  string[] objectNames();

  string[] outputSelection();

  GeomProblemFeatureList problem();

  GeomProblemFeature get_problem(string fTag);

  LocalSelection selection();

  GeomObjectSelection get_selection(string name);

  void startVertexDisconnect(int edge);

  /// <summary>
  /// Both flags are required, so a caller always states separately whether to add parameters and
  /// whether to overwrite values.
  /// </summary>
  void updateCadParamTable(bool addParameters,
                           bool overwriteValues);

  void vertexDelete(int vertex);

  int vertexNew();

  void vertexSnap(int vertex);

  string[] errors();

  bool hasError();

  bool hasProblem();

  bool hasWarning();

  bool isBuilt();

  string message();

  string[] problems();

  string status();

  string[] warnings();

  string[] getAllowedPropertyValues(string name);

  bool getBoolean(string name);

  bool[] getBooleanArray(string name);

  bool[,] getBooleanMatrix(string name);

  double getDouble(string name);

  double[] getDoubleArray(string name);

  double[,] getDoubleMatrix(string name);

  int getEntryKeyIndex(string name,
                       string key);

  string[] getEntryKeys(string name);

  int getInt(string name);

  int[] getIntArray(string name);

  int[,] getIntMatrix(string name);

  /// <summary>
  /// As on GeomMeshFeature, getString alone among the typed getters takes optional variants instead
  /// of one name string.
  /// </summary>
  string getString([Optional()] object o1, [Optional()] object o2, [Optional()] object o3);

  string[] getStringArray(string name);

  string[,] getStringMatrix(string name);

  string getType();

  string getValueType(string name);

  bool hasProperty(string name);

  bool hasSelection();

  PropFeature move(string name, int firstIndex, int lastIndex, int newPosition);

  string[] properties();

  PropFeature remove(string name, int index);

  void set([Optional()] object o1, [Optional()] object o2);

  PropFeature setEntry([Optional()] object o1, [Optional()] object o2, [Optional()] object o3);

  PropFeature setIndex([Optional()] object o1, [Optional()] object o2, [Optional()] object o3,
                       [Optional()] object o4);

  ModelEntity active(bool flag);

  string get_author();

  ModelEntity author(string name);

  string get_comments();

  ModelEntity comments(string comment);

  string dateCreated();

  string dateModified();

  string docMarker([Optional()] object o1);

  string help([Optional()] object o1);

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

/// <summary>
/// The geometry problem feature list.
/// </summary>
[Guid("32edd64c-5bf1-42b9-8050-093c0a353a19")]
[InterfaceType(ComInterfaceType.InterfaceIsDual)]
public interface GeomProblemFeatureList
{
  /// <summary>
  /// create and createAfter return GeomFeature, but copy, copyTo, duplicate, duplicateTo and get
  /// return PropFeature. A feature fetched back by tag therefore comes out under a different
  /// interface from the one create gave.
  /// </summary>
  GeomFeature create(string featureTag, string featureType);

  /// <summary>
  /// createAfter adds positionTag to the arguments of create, naming the existing feature that the
  /// new one is placed relative to.
  /// </summary>
  GeomFeature createAfter(string featureTag, string featureType, string positionTag);

  void clear();

  PropFeature copy([Optional()] object o1, [Optional()] object o2, [Optional()] object o3);

  PropFeature copyTo(string newTag, string tag, string insertAfter);

  PropFeature duplicate(string newTag, string tag);

  PropFeature duplicateTo(string newTag, string tag, string insertAfter);

  PropFeature get(string tag);

  int index(string tag);

  void remove(string tag);

  int size();

  string[] tags();

  string uniquetag(string tag);

  ModelEntity active(bool flag);

  string get_author();

  ModelEntity author(string name);

  string get_comments();

  ModelEntity comments(string comment);

  string dateCreated();

  string dateModified();

  string docMarker([Optional()] object o1);

  string help([Optional()] object o1);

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

  /// <summary>
  /// As in GeomList, move comes after the shared entity block and takes an int position. Any
  /// further member belongs after it to keep the existing slots.
  /// </summary>
  void move(string tag, int newPosition);
}

}
