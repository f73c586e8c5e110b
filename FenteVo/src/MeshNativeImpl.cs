/*
 * Exposes a VelteLix.MeshNative to COM callers. Geometry and topology queries are forwarded to the
 * wrapped object viewed as GeomInfo; metadata and container calls go to it viewed as ModelEntity
 * or PrimitiveModelEntity. Two-dimensional results pass through ConvertUtils.ja2a before they are
 * returned, and two-dimensional inputs pass through ConvertUtils.a2ja before they are forwarded,
 * so COM callers work with double[,] and int[,] arrays throughout. One-dimensional arrays, scalars
 * and strings pass through unchanged, while entity results are wrapped in new ModelEntityImpl or
 * PrimitiveModelEntityImpl objects on every call. Optional object parameters choose an overload
 * from the argument's runtime type, with Missing meaning omitted.
 */
using VelteLix;
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace FenteVo
{
  #region MeshNativeImpl

  /// <summary>
  /// ClassInterfaceType.None means COM generates no class interface for this type, so COM reaches
  /// it only through the MeshNative interface it implements.
  /// </summary>
  [ComVisible(true)]
  [ClassInterface(ClassInterfaceType.None)]
  public class MeshNativeImpl : MeshNative
  {
    /// <summary>
    /// The wrapped mesh; all geometry queries and metadata calls go to this one object.
    /// </summary>
    private global::VelteLix.MeshNative r;

    /// <summary>
    /// Stores r as given with no null check; a null shows up as an exception on the first member
    /// call.
    /// </summary>
    internal MeshNativeImpl(global::VelteLix.MeshNative r)
    {
      this.r = r;
    }
    /// <summary>
    /// Forwarded with no handling here, so any exception from the wrapped object reaches the caller
    /// unchanged.
    /// </summary>
    public void check()
    {
      ((global::VelteLix.GeomInfo)r).check();
    }
    /// <summary>
    /// s is a ref parameter that this method never assigns, so the caller's variable still refers
    /// to the array it passed; the one-dimensional result is returned unchanged.
    /// </summary>
    public double[] edgeCurvature(int edge, ref double[] s)
    {
      return ((global::VelteLix.GeomInfo)r).edgeCurvature(edge, s);
    }
    /// <summary>
    /// edgeDDDX, edgeDDX, edgeDX, edgeNormal and edgeX share this shape: the same edge index and
    /// array argument as edgeCurvature, with the result run through ConvertUtils.ja2a to produce a
    /// double[,].
    /// </summary>
    public double[,] edgeDDDX(int edge, ref double[] s)
    {
      return ConvertUtils.ja2a(((global::VelteLix.GeomInfo)r).edgeDDDX(edge, s));
    }
    public double[,] edgeDDX(int edge, ref double[] s)
    {
      return ConvertUtils.ja2a(((global::VelteLix.GeomInfo)r).edgeDDX(edge, s));
    }
    public double[,] edgeDX(int edge, ref double[] s)
    {
      return ConvertUtils.ja2a(((global::VelteLix.GeomInfo)r).edgeDX(edge, s));
    }
    /// <summary>
    /// All three index arrays are ref but are passed on as plain arrays and never reassigned, so
    /// the caller's variables keep pointing at the arrays they supplied.
    /// </summary>
    public double[] edgeMaxFaceAngle(ref int[] edge, ref int[] face1, ref int[] face2)
    {
      return ((global::VelteLix.GeomInfo)r).edgeMaxFaceAngle(edge, face1, face2);
    }
    public double[,] edgeNormal(int edge, ref double[] s)
    {
      return ConvertUtils.ja2a(((global::VelteLix.GeomInfo)r).edgeNormal(edge, s));
    }
    public double[] edgeParamRange(int edge)
    {
      return ((global::VelteLix.GeomInfo)r).edgeParamRange(edge);
    }
    public double[] edgeTorsion(int edge, ref double[] s)
    {
      return ((global::VelteLix.GeomInfo)r).edgeTorsion(edge, s);
    }
    /// <summary>
    /// The array parameter named featureTag sits in the same position as s in the other edge
    /// queries and is forwarded the same way.
    /// </summary>
    public double[,] edgeX(int edge, ref double[] featureTag)
    {
      return ConvertUtils.ja2a(((global::VelteLix.GeomInfo)r).edgeX(edge, featureTag));
    }
    public bool exists()
    {
      return ((global::VelteLix.GeomInfo)r).exists();
    }
    /// <summary>
    /// param is converted with ConvertUtils.a2ja before forwarding, and nothing is assigned back to
    /// it, so although param is ref the caller's variable is never reassigned; the result stays
    /// one-dimensional.
    /// </summary>
    public double[] faceGaussCurvature(int face, ref double[,] param)
    {
      return ((global::VelteLix.GeomInfo)r).faceGaussCurvature(face, ConvertUtils.a2ja(param));
    }
    public double[] faceMeanCurvature(int face, ref double[,] param)
    {
      return ((global::VelteLix.GeomInfo)r).faceMeanCurvature(face, ConvertUtils.a2ja(param));
    }
    /// <summary>
    /// faceNormal and faceX convert in both directions: param through a2ja on the way in, and the
    /// result through ja2a on the way out.
    /// </summary>
    public double[,] faceNormal(int face, ref double[,] param)
    {
      return ConvertUtils.ja2a(((global::VelteLix.GeomInfo)r).faceNormal(face, ConvertUtils.a2ja(param)));
    }
    public double[] faceParamRange(int face)
    {
      return ((global::VelteLix.GeomInfo)r).faceParamRange(face);
    }
    public double[,] faceX(int face, ref double[,] param)
    {
      return ConvertUtils.ja2a(((global::VelteLix.GeomInfo)r).faceX(face, ConvertUtils.a2ja(param)));
    }
    /// <summary>
    /// The wrapped object has two getAdj overloads, exposed here as getAdj1 and getAdj2; this form,
    /// without fromIdx, returns a two-dimensional array built by ja2a.
    /// </summary>
    public int[,] getAdj1(int fromDim, int toDim)
    {
      return ConvertUtils.ja2a(((global::VelteLix.GeomInfo)r).getAdj(fromDim, toDim));
    }
    /// <summary>
    /// Adding fromIdx selects the other getAdj overload, and its one-dimensional result is returned
    /// as is.
    /// </summary>
    public int[] getAdj2(int fromDim, int toDim, int fromIdx)
    {
      return ((global::VelteLix.GeomInfo)r).getAdj(fromDim, toDim, fromIdx);
    }
    /// <summary>
    /// The same split applies to getAdjExt, getAdjExtOrient and getAdjOrient: suffix 1 converts a
    /// two-dimensional result, while suffix 2 takes fromIdx and returns a plain int[].
    /// </summary>
    public int[,] getAdjExt1(int fromDim, int toDim)
    {
      return ConvertUtils.ja2a(((global::VelteLix.GeomInfo)r).getAdjExt(fromDim, toDim));
    }
    public int[] getAdjExt2(int fromDim, int toDim, int fromIdx)
    {
      return ((global::VelteLix.GeomInfo)r).getAdjExt(fromDim, toDim, fromIdx);
    }
    public int[,] getAdjExtOrient1(int fromDim, int toDim)
    {
      return ConvertUtils.ja2a(((global::VelteLix.GeomInfo)r).getAdjExtOrient(fromDim, toDim));
    }
    public int[] getAdjExtOrient2(int fromDim, int toDim, int fromIdx)
    {
      return ((global::VelteLix.GeomInfo)r).getAdjExtOrient(fromDim, toDim, fromIdx);
    }
    public int[,] getAdjOrient1(int fromDim, int toDim)
    {
      return ConvertUtils.ja2a(((global::VelteLix.GeomInfo)r).getAdjOrient(fromDim, toDim));
    }
    public int[] getAdjOrient2(int fromDim, int toDim, int fromIdx)
    {
      return ((global::VelteLix.GeomInfo)r).getAdjOrient(fromDim, toDim, fromIdx);
    }
    /// <summary>
    /// getAdjSparse has only the two-argument form here, converted through ja2a like the other
    /// whole-table queries.
    /// </summary>
    public int[,] getAdjSparse(int fromDim, int toDim)
    {
      return ConvertUtils.ja2a(((global::VelteLix.GeomInfo)r).getAdjSparse(fromDim, toDim));
    }
    public double[] getBoundingBox()
    {
      return ((global::VelteLix.GeomInfo)r).getBoundingBox();
    }
    public double[,] getEdge()
    {
      return ConvertUtils.ja2a(((global::VelteLix.GeomInfo)r).getEdge());
    }
    public double[,] getFace()
    {
      return ConvertUtils.ja2a(((global::VelteLix.GeomInfo)r).getFace());
    }
    public int getNBoundaries()
    {
      return ((global::VelteLix.GeomInfo)r).getNBoundaries();
    }
    public int getNDomains()
    {
      return ((global::VelteLix.GeomInfo)r).getNDomains();
    }
    public int getNEdges()
    {
      return ((global::VelteLix.GeomInfo)r).getNEdges();
    }
    /// <summary>
    /// One-dimensional int results such as this and getNEntitiesMesh need no conversion and are
    /// returned exactly as the wrapped object gives them.
    /// </summary>
    public int[] getNEntities()
    {
      return ((global::VelteLix.GeomInfo)r).getNEntities();
    }
    public int[] getNEntitiesMesh()
    {
      return ((global::VelteLix.GeomInfo)r).getNEntitiesMesh();
    }
    public int getNFaces()
    {
      return ((global::VelteLix.GeomInfo)r).getNFaces();
    }
    public int getNFiniteVoids()
    {
      return ((global::VelteLix.GeomInfo)r).getNFiniteVoids();
    }
    public int getNVertices()
    {
      return ((global::VelteLix.GeomInfo)r).getNVertices();
    }
    public double[,] getPEdge()
    {
      return ConvertUtils.ja2a(((global::VelteLix.GeomInfo)r).getPEdge());
    }
    public double[,] getPVertex()
    {
      return ConvertUtils.ja2a(((global::VelteLix.GeomInfo)r).getPVertex());
    }
    public double[] getSD()
    {
      return ((global::VelteLix.GeomInfo)r).getSD();
    }
    public int getSDim()
    {
      return ((global::VelteLix.GeomInfo)r).getSDim();
    }
    /// <summary>
    /// ja2a also produces int[,] results, as here and in getUpDown and getUpDownExt.
    /// </summary>
    public int[,] getStartEnd()
    {
      return ConvertUtils.ja2a(((global::VelteLix.GeomInfo)r).getStartEnd());
    }
    public string getType()
    {
      return ((global::VelteLix.GeomInfo)r).getType();
    }
    public int[,] getUpDown()
    {
      return ConvertUtils.ja2a(((global::VelteLix.GeomInfo)r).getUpDown());
    }
    public int[,] getUpDownExt()
    {
      return ConvertUtils.ja2a(((global::VelteLix.GeomInfo)r).getUpDownExt());
    }
    public double[,] getVertex()
    {
      return ConvertUtils.ja2a(((global::VelteLix.GeomInfo)r).getVertex());
    }
    public double[,] getVertexCoord()
    {
      return ConvertUtils.ja2a(((global::VelteLix.GeomInfo)r).getVertexCoord());
    }
    public int[] getVertexDomain()
    {
      return ((global::VelteLix.GeomInfo)r).getVertexDomain();
    }
    public double[,] getVtx()
    {
      return ConvertUtils.ja2a(((global::VelteLix.GeomInfo)r).getVtx());
    }
    public bool hasCadRep()
    {
      return ((global::VelteLix.GeomInfo)r).hasCadRep();
    }
    public bool voidsAreLabeled()
    {
      return ((global::VelteLix.GeomInfo)r).voidsAreLabeled();
    }
    /// <summary>
    /// Returns a new ModelEntityImpl, not a MeshNativeImpl, so the geometry members cannot be
    /// reached from the returned object.
    /// </summary>
    public ModelEntity active(bool flag)
    {
      global::VelteLix.ModelEntity ret0 = ((global::VelteLix.ModelEntity)r).active(flag);
      ModelEntity ret1 = new ModelEntityImpl(ret0);
      return ret1;
    }
    /// <summary>
    /// Names with the get_ prefix separate the reads from the same-named one-argument setters, each
    /// of which returns a new ModelEntityImpl.
    /// </summary>
    public string get_author()
    {
      return ((global::VelteLix.ModelEntity)r).author();
    }
    public ModelEntity author(string name)
    {
      global::VelteLix.ModelEntity ret0 = ((global::VelteLix.ModelEntity)r).author(name);
      ModelEntity ret1 = new ModelEntityImpl(ret0);
      return ret1;
    }
    public string get_comments()
    {
      return ((global::VelteLix.ModelEntity)r).comments();
    }
    public ModelEntity comments(string comment)
    {
      global::VelteLix.ModelEntity ret0 = ((global::VelteLix.ModelEntity)r).comments(comment);
      ModelEntity ret1 = new ModelEntityImpl(ret0);
      return ret1;
    }
    public string dateCreated()
    {
      return ((global::VelteLix.ModelEntity)r).dateCreated();
    }
    public string dateModified()
    {
      return ((global::VelteLix.ModelEntity)r).dateModified();
    }
    /// <summary>
    /// If the argument is omitted (Missing), the no-argument docMarker is called, and a string
    /// calls the one-argument form; null or any other type throws ArgumentException naming
    /// MeshNative.docMarker.
    /// </summary>
    public string docMarker([Optional] object o1)
    {
      if (o1 is Missing)
      {
        return ((global::VelteLix.ModelEntity)r).docMarker();
      }
      else if (o1 is string)
      {
        return ((global::VelteLix.ModelEntity)r).docMarker((string)o1);
      }
      else
      {
        throw new ArgumentException("Invalid argument type for function: MeshNative.docMarker");
      }
    }
    /// <summary>
    /// Uses the same dispatch as docMarker, onto the two help overloads.
    /// </summary>
    public string help([Optional] object o1)
    {
      if (o1 is Missing)
      {
        return ((global::VelteLix.ModelEntity)r).help();
      }
      else if (o1 is string)
      {
        return ((global::VelteLix.ModelEntity)r).help((string)o1);
      }
      else
      {
        throw new ArgumentException("Invalid argument type for function: MeshNative.help");
      }
    }
    public string icon()
    {
      return ((global::VelteLix.ModelEntity)r).icon();
    }
    public bool isActive()
    {
      return ((global::VelteLix.ModelEntity)r).isActive();
    }
    public string get_label()
    {
      return ((global::VelteLix.ModelEntity)r).label();
    }
    public ModelEntity label(string label)
    {
      global::VelteLix.ModelEntity ret0 = ((global::VelteLix.ModelEntity)r).label(label);
      ModelEntity ret1 = new ModelEntityImpl(ret0);
      return ret1;
    }
    public string lastModifiedBy()
    {
      return ((global::VelteLix.ModelEntity)r).lastModifiedBy();
    }
    public string get_model()
    {
      return ((global::VelteLix.ModelEntity)r).model();
    }
    public ModelEntity model(string modelTag)
    {
      global::VelteLix.ModelEntity ret0 = ((global::VelteLix.ModelEntity)r).model(modelTag);
      ModelEntity ret1 = new ModelEntityImpl(ret0);
      return ret1;
    }
    public string get_name()
    {
      return ((global::VelteLix.ModelEntity)r).name();
    }
    public ModelEntity name(string arg0)
    {
      global::VelteLix.ModelEntity ret0 = ((global::VelteLix.ModelEntity)r).name(arg0);
      ModelEntity ret1 = new ModelEntityImpl(ret0);
      return ret1;
    }
    public ModelEntity resetAuthor(string name)
    {
      global::VelteLix.ModelEntity ret0 = ((global::VelteLix.ModelEntity)r).resetAuthor(name);
      ModelEntity ret1 = new ModelEntityImpl(ret0);
      return ret1;
    }
    public string scope()
    {
      return ((global::VelteLix.ModelEntity)r).scope();
    }
    public string get_tag()
    {
      return ((global::VelteLix.ModelEntity)r).tag();
    }
    public ModelEntity tag(string tag)
    {
      global::VelteLix.ModelEntity ret0 = ((global::VelteLix.ModelEntity)r).tag(tag);
      ModelEntity ret1 = new ModelEntityImpl(ret0);
      return ret1;
    }
    public long timeCreated()
    {
      return ((global::VelteLix.ModelEntity)r).timeCreated();
    }
    public long timeModified()
    {
      return ((global::VelteLix.ModelEntity)r).timeModified();
    }
    public string get_version()
    {
      return ((global::VelteLix.ModelEntity)r).version();
    }
    public ModelEntity version(string version)
    {
      global::VelteLix.ModelEntity ret0 = ((global::VelteLix.ModelEntity)r).version(version);
      ModelEntity ret1 = new ModelEntityImpl(ret0);
      return ret1;
    }
    /// <summary>
    /// ToString and GetHashCode come from the wrapped object, so all wrappers around one object
    /// share them.
    /// </summary>
    public override string ToString()
    {
      return ((object)r).ToString();
    }
    public override int GetHashCode()
    {
      return ((object)r).GetHashCode();
    }
    /// <summary>
    /// Equal only to another MeshNativeImpl whose wrapped object is accepted by r's Equals; null or
    /// a different wrapper type around the same object gives false.
    /// </summary>
    public override bool Equals(object obj)
    {
      MeshNativeImpl ret0 = obj as MeshNativeImpl;
      if (ret0 == null)
      {
        return false;
      }
      return ((object)r).Equals(ret0.r);
    }
    /// <summary>
    /// The container is returned as a new PrimitiveModelEntityImpl.
    /// </summary>
    public PrimitiveModelEntity getContainer()
    {
      global::VelteLix.PrimitiveModelEntity ret0 = ((global::VelteLix.PrimitiveModelEntity)r).getContainer();
      PrimitiveModelEntity ret1 = new PrimitiveModelEntityImpl(ret0);
      return ret1;
    }
    public string getDisplayString()
    {
      return ((global::VelteLix.PrimitiveModelEntity)r).getDisplayString();
    }
  }

  #endregion MeshNativeImpl

}
