/*
 * Forwards each GeomObject interface call to one wrapped VelteLix.GeomObject, casting it per call
 * to the library role that declares the member: GeomInfo for geometry queries, ModelEntity for
 * metadata, and PrimitiveModelEntity for container and display text. Array results from the
 * library pass through ConvertUtils.ja2a and come back as rectangular arrays, and rectangular
 * parameters go the other way through a2ja. Entity results are wrapped in fresh ModelEntityImpl or
 * PrimitiveModelEntityImpl objects, so each call that returns an entity hands out a new wrapper.
 * The only state is the reference set by the internal constructor.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.CustomMarshalers;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;

namespace FenteVo {
  #region Impl
  /// <summary>
  /// COM-visible wrapper around one VelteLix.GeomObject; with ClassInterfaceType.None, clients
  /// reach it only through the GeomObject interface, so members added here but not declared on that
  /// interface stay invisible over COM.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  [ComVisible(true)]
  public class GeomObjectImpl : GeomObject {
    /// <summary>
    /// The only state, set once by the constructor and read by every member. Each cast below is an
    /// as cast, so if the object lacks the role asked for, the cast yields null and the call throws
    /// NullReferenceException, not InvalidCastException.
    /// </summary>
    private VelteLix.GeomObject r;
    /// <summary>
    /// Internal, so COM clients cannot construct one; instances come from other wrappers such as
    /// GeomObjectListImpl. There is no null check here, so a null reference fails only when a
    /// member is first called.
    /// </summary>
    internal GeomObjectImpl(VelteLix.GeomObject r) {
      this.r = r;
    }
    public void check() {
      (r as VelteLix.GeomInfo).check();
    }
    /// <summary>
    /// s is handed to the library as it is, and this method assigns nothing back to the ref
    /// parameter. The double[] result is returned with no conversion.
    /// </summary>
    public double[] edgeCurvature(int edge, ref double[] s) {
      return (r as VelteLix.GeomInfo).edgeCurvature(edge, s);
    }
    /// <summary>
    /// Same pattern as edgeCurvature, except that the library result goes through
    /// ConvertUtils.ja2a, so the caller receives a rectangular double[,].
    /// </summary>
    public double[,] edgeDDDX(int edge, ref double[] s) {
      return ConvertUtils.ja2a((r as VelteLix.GeomInfo).edgeDDDX(edge, s));
    }
    public double[,] edgeDDX(int edge, ref double[] s) {
      return ConvertUtils.ja2a((r as VelteLix.GeomInfo).edgeDDX(edge, s));
    }
    public double[,] edgeDX(int edge, ref double[] s) {
      return ConvertUtils.ja2a((r as VelteLix.GeomInfo).edgeDX(edge, s));
    }
    /// <summary>
    /// All three ref arrays go to the library directly, and this wrapper assigns nothing to them.
    /// </summary>
    public double[] edgeMaxFaceAngle(ref int[] edge, ref int[] face1, ref int[] face2) {
      return (r as VelteLix.GeomInfo).edgeMaxFaceAngle(edge, face1, face2);
    }
    public double[,] edgeNormal(int edge, ref double[] s) {
      return ConvertUtils.ja2a((r as VelteLix.GeomInfo).edgeNormal(edge, s));
    }
    public double[] edgeParamRange(int edge) {
      return (r as VelteLix.GeomInfo).edgeParamRange(edge);
    }
    public double[] edgeTorsion(int edge, ref double[] s) {
      return (r as VelteLix.GeomInfo).edgeTorsion(edge, s);
    }
    public double[,] edgeX(int edge, ref double[] featureTag) {
      return ConvertUtils.ja2a((r as VelteLix.GeomInfo).edgeX(edge, featureTag));
    }
    public bool exists() {
      return (r as VelteLix.GeomInfo).exists();
    }
    /// <summary>
    /// param arrives as a rectangular array and is converted by ConvertUtils.a2ja before the call.
    /// The double[] result is returned unchanged.
    /// </summary>
    public double[] faceGaussCurvature(int face, ref double[,] param) {
      return (r as VelteLix.GeomInfo).faceGaussCurvature(face, ConvertUtils.a2ja(param));
    }
    public double[] faceMeanCurvature(int face, ref double[,] param) {
      return (r as VelteLix.GeomInfo).faceMeanCurvature(face, ConvertUtils.a2ja(param));
    }
    /// <summary>
    /// Both directions convert here: param goes in through a2ja and the result comes out through
    /// ja2a.
    /// </summary>
    public double[,] faceNormal(int face, ref double[,] param) {
      return ConvertUtils.ja2a((r as VelteLix.GeomInfo).faceNormal(face, ConvertUtils.a2ja(param)));
    }
    public double[] faceParamRange(int face) {
      return (r as VelteLix.GeomInfo).faceParamRange(face);
    }
    public double[,] faceX(int face, ref double[,] param) {
      return ConvertUtils.ja2a((r as VelteLix.GeomInfo).faceX(face, ConvertUtils.a2ja(param)));
    }
    /// <summary>
    /// The library's getAdj has a two-argument form and a form that also takes fromIdx. Here they
    /// become getAdj1, which returns int[,] through ja2a, and getAdj2, which returns the library's
    /// int[] unchanged. getAdjExt, getAdjExtOrient and getAdjOrient below are split into 1 and 2
    /// the same way.
    /// </summary>
    public int[,] getAdj1(int fromDim, int toDim) {
      return ConvertUtils.ja2a((r as VelteLix.GeomInfo).getAdj(fromDim, toDim));
    }
    public int[] getAdj2(int fromDim, int toDim, int fromIdx) {
      return (r as VelteLix.GeomInfo).getAdj(fromDim, toDim, fromIdx);
    }
    public int[,] getAdjExt1(int fromDim, int toDim) {
      return ConvertUtils.ja2a((r as VelteLix.GeomInfo).getAdjExt(fromDim, toDim));
    }
    public int[] getAdjExt2(int fromDim, int toDim, int fromIdx) {
      return (r as VelteLix.GeomInfo).getAdjExt(fromDim, toDim, fromIdx);
    }
    public int[,] getAdjExtOrient1(int fromDim, int toDim) {
      return ConvertUtils.ja2a((r as VelteLix.GeomInfo).getAdjExtOrient(fromDim, toDim));
    }
    public int[] getAdjExtOrient2(int fromDim, int toDim, int fromIdx) {
      return (r as VelteLix.GeomInfo).getAdjExtOrient(fromDim, toDim, fromIdx);
    }
    public int[,] getAdjOrient1(int fromDim, int toDim) {
      return ConvertUtils.ja2a((r as VelteLix.GeomInfo).getAdjOrient(fromDim, toDim));
    }
    public int[] getAdjOrient2(int fromDim, int toDim, int fromIdx) {
      return (r as VelteLix.GeomInfo).getAdjOrient(fromDim, toDim, fromIdx);
    }
    /// <summary>
    /// Only the two-argument form of getAdjSparse appears here, returned through ja2a as int[,].
    /// </summary>
    public int[,] getAdjSparse(int fromDim, int toDim) {
      return ConvertUtils.ja2a((r as VelteLix.GeomInfo).getAdjSparse(fromDim, toDim));
    }
    public double[] getBoundingBox() {
      return (r as VelteLix.GeomInfo).getBoundingBox();
    }
    public double[,] getEdge() {
      return ConvertUtils.ja2a((r as VelteLix.GeomInfo).getEdge());
    }
    public double[,] getFace() {
      return ConvertUtils.ja2a((r as VelteLix.GeomInfo).getFace());
    }
    public int getNBoundaries() {
      return (r as VelteLix.GeomInfo).getNBoundaries();
    }
    public int getNDomains() {
      return (r as VelteLix.GeomInfo).getNDomains();
    }
    public int getNEdges() {
      return (r as VelteLix.GeomInfo).getNEdges();
    }
    /// <summary>
    /// getNEntities and getNEntitiesMesh return the library's int array unchanged.
    /// </summary>
    public int[] getNEntities() {
      return (r as VelteLix.GeomInfo).getNEntities();
    }
    public int[] getNEntitiesMesh() {
      return (r as VelteLix.GeomInfo).getNEntitiesMesh();
    }
    public int getNFaces() {
      return (r as VelteLix.GeomInfo).getNFaces();
    }
    public int getNFiniteVoids() {
      return (r as VelteLix.GeomInfo).getNFiniteVoids();
    }
    public int getNVertices() {
      return (r as VelteLix.GeomInfo).getNVertices();
    }
    public double[,] getPEdge() {
      return ConvertUtils.ja2a((r as VelteLix.GeomInfo).getPEdge());
    }
    public double[,] getPVertex() {
      return ConvertUtils.ja2a((r as VelteLix.GeomInfo).getPVertex());
    }
    public double[] getSD() {
      return (r as VelteLix.GeomInfo).getSD();
    }
    public int getSDim() {
      return (r as VelteLix.GeomInfo).getSDim();
    }
    public int[,] getStartEnd() {
      return ConvertUtils.ja2a((r as VelteLix.GeomInfo).getStartEnd());
    }
    public string getType() {
      return (r as VelteLix.GeomInfo).getType();
    }
    public int[,] getUpDown() {
      return ConvertUtils.ja2a((r as VelteLix.GeomInfo).getUpDown());
    }
    public int[,] getUpDownExt() {
      return ConvertUtils.ja2a((r as VelteLix.GeomInfo).getUpDownExt());
    }
    public double[,] getVertex() {
      return ConvertUtils.ja2a((r as VelteLix.GeomInfo).getVertex());
    }
    public double[,] getVertexCoord() {
      return ConvertUtils.ja2a((r as VelteLix.GeomInfo).getVertexCoord());
    }
    public int[] getVertexDomain() {
      return (r as VelteLix.GeomInfo).getVertexDomain();
    }
    public double[,] getVtx() {
      return ConvertUtils.ja2a((r as VelteLix.GeomInfo).getVtx());
    }
    public bool hasCadRep() {
      return (r as VelteLix.GeomInfo).hasCadRep();
    }
    public bool voidsAreLabeled() {
      return (r as VelteLix.GeomInfo).voidsAreLabeled();
    }
    /// <summary>
    /// Each setter returns a new ModelEntityImpl around the library's result. A client therefore
    /// gets the ModelEntity interface back, not GeomObject, and any call chained on it continues on
    /// ModelEntity.
    /// </summary>
    public ModelEntity active(bool flag) {
      VelteLix.ModelEntity result = (r as VelteLix.ModelEntity).active(flag);
      ModelEntity convResult = new ModelEntityImpl(result);
      return convResult;
    }
    /// <summary>
    /// Getter half of the library's author pair; the setter half is author(string) below. label,
    /// comments, model, name, tag and version are split the same way into a get_ method and a
    /// setter.
    /// </summary>
    public string get_author() {
      return (r as VelteLix.ModelEntity).author();
    }
    public ModelEntity author(string name) {
      VelteLix.ModelEntity result = (r as VelteLix.ModelEntity).author(name);
      ModelEntity convResult = new ModelEntityImpl(result);
      return convResult;
    }
    public string get_comments() {
      return (r as VelteLix.ModelEntity).comments();
    }
    public ModelEntity comments(string comment) {
      VelteLix.ModelEntity result = (r as VelteLix.ModelEntity).comments(comment);
      ModelEntity convResult = new ModelEntityImpl(result);
      return convResult;
    }
    public string dateCreated() {
      return (r as VelteLix.ModelEntity).dateCreated();
    }
    public string dateModified() {
      return (r as VelteLix.ModelEntity).dateModified();
    }
    /// <summary>
    /// o1 is an [Optional] object, so a COM client may leave it out, and an omitted argument
    /// arrives as System.Reflection.Missing. Missing selects the library's no-argument docMarker,
    /// and a string selects the one-argument form. Anything else, null included, throws
    /// ArgumentException. For example, docMarker(42) fails with a message ending in
    /// GeomObject.docMarker.
    /// </summary>
    public string docMarker([Optional]object o1) {
      if (o1 is System.Reflection.Missing) {
        return (r as VelteLix.ModelEntity).docMarker();
      } else if (o1 is string) {
        return (r as VelteLix.ModelEntity).docMarker((string)o1);
      } else {
      	throw new ArgumentException("Invalid argument type for function: " + "GeomObject" + ".docMarker");
      }
    }
    /// <summary>
    /// Same dispatch as docMarker: Missing calls help() and a string calls help(string). Any other
    /// value, or null, throws ArgumentException naming GeomObject.help.
    /// </summary>
    public string help([Optional]object o1) {
      if (o1 is System.Reflection.Missing) {
        return (r as VelteLix.ModelEntity).help();
      } else if (o1 is string) {
        return (r as VelteLix.ModelEntity).help((string)o1);
      } else {
      	throw new ArgumentException("Invalid argument type for function: " + "GeomObject" + ".help");
      }
    }
    public string icon() {
      return (r as VelteLix.ModelEntity).icon();
    }
    public bool isActive() {
      return (r as VelteLix.ModelEntity).isActive();
    }
    public string get_label() {
      return (r as VelteLix.ModelEntity).label();
    }
    public ModelEntity label(string label) {
      VelteLix.ModelEntity result = (r as VelteLix.ModelEntity).label(label);
      ModelEntity convResult = new ModelEntityImpl(result);
      return convResult;
    }
    public string lastModifiedBy() {
      return (r as VelteLix.ModelEntity).lastModifiedBy();
    }
    public string get_model() {
      return (r as VelteLix.ModelEntity).model();
    }
    public ModelEntity model(string modelTag) {
      VelteLix.ModelEntity result = (r as VelteLix.ModelEntity).model(modelTag);
      ModelEntity convResult = new ModelEntityImpl(result);
      return convResult;
    }
    public string get_name() {
      return (r as VelteLix.ModelEntity).name();
    }
    public ModelEntity name(string arg0) {
      VelteLix.ModelEntity result = (r as VelteLix.ModelEntity).name(arg0);
      ModelEntity convResult = new ModelEntityImpl(result);
      return convResult;
    }
    /// <summary>
    /// Follows the setter pattern and returns a new ModelEntityImpl around the library's result.
    /// </summary>
    public ModelEntity resetAuthor(string name) {
      VelteLix.ModelEntity result = (r as VelteLix.ModelEntity).resetAuthor(name);
      ModelEntity convResult = new ModelEntityImpl(result);
      return convResult;
    }
    public string scope() {
      return (r as VelteLix.ModelEntity).scope();
    }
    public string get_tag() {
      return (r as VelteLix.ModelEntity).tag();
    }
    public ModelEntity tag(string tag) {
      VelteLix.ModelEntity result = (r as VelteLix.ModelEntity).tag(tag);
      ModelEntity convResult = new ModelEntityImpl(result);
      return convResult;
    }
    public long timeCreated() {
      return (r as VelteLix.ModelEntity).timeCreated();
    }
    public long timeModified() {
      return (r as VelteLix.ModelEntity).timeModified();
    }
    public string get_version() {
      return (r as VelteLix.ModelEntity).version();
    }
    public ModelEntity version(string version) {
      VelteLix.ModelEntity result = (r as VelteLix.ModelEntity).version(version);
      ModelEntity convResult = new ModelEntityImpl(result);
      return convResult;
    }
    /// <summary>
    /// ToString, GetHashCode and Equals all defer to the wrapped library object. Two GeomObjectImpl
    /// instances around the same library object therefore hash alike and compare by that object.
    /// This matters because the list wrapper builds a new GeomObjectImpl on every get, create, copy
    /// or duplicate.
    /// </summary>
    public override String ToString() {
      return r.ToString();
    }
    public override int GetHashCode() {
      return r.GetHashCode();
    }
    /// <summary>
    /// Any object that is not a GeomObjectImpl, null included, compares unequal; otherwise the
    /// result is whatever the wrapped objects' Equals returns.
    /// </summary>
    public override bool Equals(Object obj) {
      GeomObjectImpl rhs = obj as GeomObjectImpl;
      if (rhs == null) {
        return false;
      }
      return r.Equals(rhs.r);
    }
    /// <summary>
    /// Casts to PrimitiveModelEntity, a third role besides GeomInfo and ModelEntity, and wraps the
    /// container in a new PrimitiveModelEntityImpl.
    /// </summary>
    public PrimitiveModelEntity getContainer() {
      var result = (r as VelteLix.PrimitiveModelEntity).getContainer();
      PrimitiveModelEntity convResult = new PrimitiveModelEntityImpl(result);
      return convResult;
    }
    public string getDisplayString() {
      return (r as VelteLix.PrimitiveModelEntity).getDisplayString();
    }
  }
  #endregion
}
