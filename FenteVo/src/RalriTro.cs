/*
 * Exposes VelteLix geometry-query objects to COM clients through two wrapper classes,
 * GeomInfoBaseImpl and GeomInfoImpl, each holding one wrapped object in r and forwarding each
 * public member to it. Two-dimensional results pass through ConvertUtils.ja2a into the rectangular
 * arrays the COM side declares, and two-dimensional inputs pass through ConvertUtils.a2ja before
 * the call. Members that get back a VelteLix.ModelEntity or VelteLix.PrimitiveModelEntity return a
 * new ModelEntityImpl or PrimitiveModelEntityImpl, so a call chain leaves these classes after the
 * first such call. Neither class keeps any state beyond r, which the internal constructor sets
 * once.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
    /// <summary>
    /// COM wrapper around a VelteLix.GeomInfoBase that forwards each call to it. With
    /// ClassInterfaceType.None, COM clients see only the members of the GeomInfoBase interface, not
    /// a generated class interface.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class GeomInfoBaseImpl : GeomInfoBase
    {
        /// <summary>
        /// The wrapped object, reached by every member. Its declared type is VelteLix.GeomInfoBase,
        /// but the members below cast it to VelteLix.GeomInfo, VelteLix.ModelEntity or
        /// VelteLix.PrimitiveModelEntity. An r that is not of the needed type fails with
        /// InvalidCastException when that member is called, not when it is stored.
        /// </summary>
        private VelteLix.GeomInfoBase r;

        /// <summary>
        /// Internal, so COM clients cannot create this wrapper; only code in this assembly builds
        /// it around an existing VelteLix object. There is no null check: a null r is stored, and
        /// each later member throws NullReferenceException when it first uses it.
        /// </summary>
        internal GeomInfoBaseImpl(VelteLix.GeomInfoBase r)
        {
            this.r = r;
        }

        /// <summary>
        /// The geometry members from here to voidsAreLabeled each cast r to VelteLix.GeomInfo
        /// before the call, because the field's declared type does not expose them. The cast is
        /// repeated on every call and its result is not kept.
        /// </summary>
        public void check()
        {
            ((VelteLix.GeomInfo)r).check();
        }

        /// <summary>
        /// The ref on s only matches the COM signature. Only the array reference is handed on, so
        /// the wrapped call cannot replace the caller's variable. The double[] result is returned
        /// unconverted.
        /// </summary>
        public double[] edgeCurvature(int edge, ref double[] s)
        {
            return ((VelteLix.GeomInfo)r).edgeCurvature(edge, s);
        }

        /// <summary>
        /// The result goes through ConvertUtils.ja2a, which yields the rectangular double[,]
        /// declared here. edgeDDX, edgeDX, edgeNormal and edgeX below follow the same path and
        /// handle s the same way.
        /// </summary>
        public double[,] edgeDDDX(int edge, ref double[] s)
        {
            return ConvertUtils.ja2a(((VelteLix.GeomInfo)r).edgeDDDX(edge, s));
        }

        public double[,] edgeDDX(int edge, ref double[] s)
        {
            return ConvertUtils.ja2a(((VelteLix.GeomInfo)r).edgeDDX(edge, s));
        }

        public double[,] edgeDX(int edge, ref double[] s)
        {
            return ConvertUtils.ja2a(((VelteLix.GeomInfo)r).edgeDX(edge, s));
        }

        /// <summary>
        /// The three arrays are forwarded as plain arguments. Because only the references are
        /// passed on, a reassignment inside the wrapped call would not reach the caller's
        /// variables.
        /// </summary>
        public double[] edgeMaxFaceAngle(ref int[] edge, ref int[] face1, ref int[] face2)
        {
            return ((VelteLix.GeomInfo)r).edgeMaxFaceAngle(edge, face1, face2);
        }

        public double[,] edgeNormal(int edge, ref double[] s)
        {
            return ConvertUtils.ja2a(((VelteLix.GeomInfo)r).edgeNormal(edge, s));
        }

        public double[] edgeParamRange(int edge)
        {
            return ((VelteLix.GeomInfo)r).edgeParamRange(edge);
        }

        public double[] edgeTorsion(int edge, ref double[] s)
        {
            return ((VelteLix.GeomInfo)r).edgeTorsion(edge, s);
        }

        /// <summary>
        /// featureTag is forwarded in the same position as s in the other edge queries. The result
        /// takes the same ja2a path.
        /// </summary>
        public double[,] edgeX(int edge, ref double[] featureTag)
        {
            return ConvertUtils.ja2a(((VelteLix.GeomInfo)r).edgeX(edge, featureTag));
        }

        public bool exists()
        {
            return ((VelteLix.GeomInfo)r).exists();
        }

        /// <summary>
        /// The conversion runs the other way from the edge queries: the rectangular param from COM
        /// goes through ConvertUtils.a2ja before the call, and the one-dimensional result is
        /// returned as it is. faceMeanCurvature follows the same path.
        /// </summary>
        public double[] faceGaussCurvature(int face, ref double[,] param)
        {
            return ((VelteLix.GeomInfo)r).faceGaussCurvature(face, ConvertUtils.a2ja(param));
        }

        public double[] faceMeanCurvature(int face, ref double[,] param)
        {
            return ((VelteLix.GeomInfo)r).faceMeanCurvature(face, ConvertUtils.a2ja(param));
        }

        /// <summary>
        /// Converts in both directions: param through ConvertUtils.a2ja on the way in, and the
        /// result through ConvertUtils.ja2a on the way out. faceX below does the same.
        /// </summary>
        public double[,] faceNormal(int face, ref double[,] param)
        {
            return ConvertUtils.ja2a(((VelteLix.GeomInfo)r).faceNormal(face, ConvertUtils.a2ja(param)));
        }

        public double[] faceParamRange(int face)
        {
            return ((VelteLix.GeomInfo)r).faceParamRange(face);
        }

        public double[,] faceX(int face, ref double[,] param)
        {
            return ConvertUtils.ja2a(((VelteLix.GeomInfo)r).faceX(face, ConvertUtils.a2ja(param)));
        }

        /// <summary>
        /// VelteLix.GeomInfo overloads getAdj by argument count. Here the two-argument form is
        /// exposed as getAdj1 and converted to int[,], while getAdj2 takes the extra fromIdx and
        /// returns its int[] unconverted. The Ext, ExtOrient and Orient pairs below use the same
        /// 1/2 naming.
        /// </summary>
        public int[,] getAdj1(int fromDim, int toDim)
        {
            return ConvertUtils.ja2a(((VelteLix.GeomInfo)r).getAdj(fromDim, toDim));
        }

        public int[] getAdj2(int fromDim, int toDim, int fromIdx)
        {
            return ((VelteLix.GeomInfo)r).getAdj(fromDim, toDim, fromIdx);
        }

        public int[,] getAdjExt1(int fromDim, int toDim)
        {
            return ConvertUtils.ja2a(((VelteLix.GeomInfo)r).getAdjExt(fromDim, toDim));
        }

        public int[] getAdjExt2(int fromDim, int toDim, int fromIdx)
        {
            return ((VelteLix.GeomInfo)r).getAdjExt(fromDim, toDim, fromIdx);
        }

        public int[,] getAdjExtOrient1(int fromDim, int toDim)
        {
            return ConvertUtils.ja2a(((VelteLix.GeomInfo)r).getAdjExtOrient(fromDim, toDim));
        }

        public int[] getAdjExtOrient2(int fromDim, int toDim, int fromIdx)
        {
            return ((VelteLix.GeomInfo)r).getAdjExtOrient(fromDim, toDim, fromIdx);
        }

        public int[,] getAdjOrient1(int fromDim, int toDim)
        {
            return ConvertUtils.ja2a(((VelteLix.GeomInfo)r).getAdjOrient(fromDim, toDim));
        }

        public int[] getAdjOrient2(int fromDim, int toDim, int fromIdx)
        {
            return ((VelteLix.GeomInfo)r).getAdjOrient(fromDim, toDim, fromIdx);
        }

        /// <summary>
        /// getAdjSparse is forwarded only in its two-argument form, so it has no numbered suffix.
        /// Its result is converted to int[,] like the other whole-table adjacency queries.
        /// </summary>
        public int[,] getAdjSparse(int fromDim, int toDim)
        {
            return ConvertUtils.ja2a(((VelteLix.GeomInfo)r).getAdjSparse(fromDim, toDim));
        }

        public double[] getBoundingBox()
        {
            return ((VelteLix.GeomInfo)r).getBoundingBox();
        }

        public double[,] getEdge()
        {
            return ConvertUtils.ja2a(((VelteLix.GeomInfo)r).getEdge());
        }

        public double[,] getFace()
        {
            return ConvertUtils.ja2a(((VelteLix.GeomInfo)r).getFace());
        }

        /// <summary>
        /// Count queries like this one return the wrapped int directly. getNEntities and
        /// getNEntitiesMesh return their int[] without any conversion step.
        /// </summary>
        public int getNBoundaries()
        {
            return ((VelteLix.GeomInfo)r).getNBoundaries();
        }

        public int getNDomains()
        {
            return ((VelteLix.GeomInfo)r).getNDomains();
        }

        public int getNEdges()
        {
            return ((VelteLix.GeomInfo)r).getNEdges();
        }

        public int[] getNEntities()
        {
            return ((VelteLix.GeomInfo)r).getNEntities();
        }

        public int[] getNEntitiesMesh()
        {
            return ((VelteLix.GeomInfo)r).getNEntitiesMesh();
        }

        public int getNFaces()
        {
            return ((VelteLix.GeomInfo)r).getNFaces();
        }

        public int getNFiniteVoids()
        {
            return ((VelteLix.GeomInfo)r).getNFiniteVoids();
        }

        public int getNVertices()
        {
            return ((VelteLix.GeomInfo)r).getNVertices();
        }

        /// <summary>
        /// This and the other getters with a two-dimensional return type, including the int[,] ones
        /// such as getStartEnd, getUpDown and getUpDownExt, go through ConvertUtils.ja2a.
        /// </summary>
        public double[,] getPEdge()
        {
            return ConvertUtils.ja2a(((VelteLix.GeomInfo)r).getPEdge());
        }

        public double[,] getPVertex()
        {
            return ConvertUtils.ja2a(((VelteLix.GeomInfo)r).getPVertex());
        }

        public double[] getSD()
        {
            return ((VelteLix.GeomInfo)r).getSD();
        }

        public int getSDim()
        {
            return ((VelteLix.GeomInfo)r).getSDim();
        }

        public int[,] getStartEnd()
        {
            return ConvertUtils.ja2a(((VelteLix.GeomInfo)r).getStartEnd());
        }

        public string getType()
        {
            return ((VelteLix.GeomInfo)r).getType();
        }

        public int[,] getUpDown()
        {
            return ConvertUtils.ja2a(((VelteLix.GeomInfo)r).getUpDown());
        }

        public int[,] getUpDownExt()
        {
            return ConvertUtils.ja2a(((VelteLix.GeomInfo)r).getUpDownExt());
        }

        public double[,] getVertex()
        {
            return ConvertUtils.ja2a(((VelteLix.GeomInfo)r).getVertex());
        }

        public double[,] getVertexCoord()
        {
            return ConvertUtils.ja2a(((VelteLix.GeomInfo)r).getVertexCoord());
        }

        public int[] getVertexDomain()
        {
            return ((VelteLix.GeomInfo)r).getVertexDomain();
        }

        public double[,] getVtx()
        {
            return ConvertUtils.ja2a(((VelteLix.GeomInfo)r).getVtx());
        }

        public bool hasCadRep()
        {
            return ((VelteLix.GeomInfo)r).hasCadRep();
        }

        public bool voidsAreLabeled()
        {
            return ((VelteLix.GeomInfo)r).voidsAreLabeled();
        }

        /// <summary>
        /// The wrapped call returns a VelteLix.ModelEntity, which is wrapped in a new
        /// ModelEntityImpl. The caller therefore gets a ModelEntity and not this object, and any
        /// chained call continues through ModelEntityImpl without the geometry members. Each call
        /// makes a new wrapper, even when the same entity comes back.
        /// </summary>
        public ModelEntity active(bool flag)
        {
            VelteLix.ModelEntity a = ((VelteLix.ModelEntity)r).active(flag);
            ModelEntity b = new ModelEntityImpl(a);
            return b;
        }

        /// <summary>
        /// VelteLix has both author() and author(string). The no-argument form is exposed under the
        /// name get_author, while author(string) below keeps the plain name. get_comments,
        /// get_label, get_model, get_name, get_tag and get_version pair with their one-argument
        /// forms the same way.
        /// </summary>
        public string get_author()
        {
            return ((VelteLix.ModelEntity)r).author();
        }

        /// <summary>
        /// Wraps the result the same way active does. comments, label, model, name, resetAuthor,
        /// tag and version below all follow this pattern.
        /// </summary>
        public ModelEntity author(string name)
        {
            VelteLix.ModelEntity a = ((VelteLix.ModelEntity)r).author(name);
            ModelEntity b = new ModelEntityImpl(a);
            return b;
        }

        public string get_comments()
        {
            return ((VelteLix.ModelEntity)r).comments();
        }

        public ModelEntity comments(string comment)
        {
            VelteLix.ModelEntity a = ((VelteLix.ModelEntity)r).comments(comment);
            ModelEntity b = new ModelEntityImpl(a);
            return b;
        }

        public string dateCreated()
        {
            return ((VelteLix.ModelEntity)r).dateCreated();
        }

        public string dateModified()
        {
            return ((VelteLix.ModelEntity)r).dateModified();
        }

        /// <summary>
        /// o1 is declared object with [Optional], so a COM client may omit it. COM interop then
        /// passes System.Reflection.Missing, and the no-argument overload runs. A string selects
        /// the one-argument overload.
        /// </summary>
        public string docMarker([Optional] object o1)
        {
            if (o1 is System.Reflection.Missing)
            {
                return ((VelteLix.ModelEntity)r).docMarker();
            }
            if (o1 is string)
            {
                return ((VelteLix.ModelEntity)r).docMarker((string)o1);
            }
            // Every other value reaches this throw, null included, because null passes neither is
            // test above. For example, passing the integer 5 raises ArgumentException with a
            // message naming GeomInfoBase.docMarker.
            throw new ArgumentException("Invalid argument type for function: GeomInfoBase.docMarker");
        }

        /// <summary>
        /// Dispatches its optional argument exactly as docMarker does, and throws with its own
        /// message naming GeomInfoBase.help.
        /// </summary>
        public string help([Optional] object o1)
        {
            if (o1 is System.Reflection.Missing)
            {
                return ((VelteLix.ModelEntity)r).help();
            }
            if (o1 is string)
            {
                return ((VelteLix.ModelEntity)r).help((string)o1);
            }
            throw new ArgumentException("Invalid argument type for function: GeomInfoBase.help");
        }

        public string icon()
        {
            return ((VelteLix.ModelEntity)r).icon();
        }

        public bool isActive()
        {
            return ((VelteLix.ModelEntity)r).isActive();
        }

        public string get_label()
        {
            return ((VelteLix.ModelEntity)r).label();
        }

        public ModelEntity label(string label)
        {
            VelteLix.ModelEntity a = ((VelteLix.ModelEntity)r).label(label);
            ModelEntity b = new ModelEntityImpl(a);
            return b;
        }

        public string lastModifiedBy()
        {
            return ((VelteLix.ModelEntity)r).lastModifiedBy();
        }

        public string get_model()
        {
            return ((VelteLix.ModelEntity)r).model();
        }

        public ModelEntity model(string modelTag)
        {
            VelteLix.ModelEntity a = ((VelteLix.ModelEntity)r).model(modelTag);
            ModelEntity b = new ModelEntityImpl(a);
            return b;
        }

        public string get_name()
        {
            return ((VelteLix.ModelEntity)r).name();
        }

        public ModelEntity name(string arg0)
        {
            VelteLix.ModelEntity a = ((VelteLix.ModelEntity)r).name(arg0);
            ModelEntity b = new ModelEntityImpl(a);
            return b;
        }

        /// <summary>
        /// Also returns a new ModelEntityImpl around whatever entity the wrapped call returns,
        /// rather than this wrapper.
        /// </summary>
        public ModelEntity resetAuthor(string name)
        {
            VelteLix.ModelEntity a = ((VelteLix.ModelEntity)r).resetAuthor(name);
            ModelEntity b = new ModelEntityImpl(a);
            return b;
        }

        public string scope()
        {
            return ((VelteLix.ModelEntity)r).scope();
        }
        public string get_tag()
        {
            return ((VelteLix.ModelEntity)r).tag();
        }

        public ModelEntity tag(string tag)
        {
            VelteLix.ModelEntity a = ((VelteLix.ModelEntity)r).tag(tag);
            ModelEntity b = new ModelEntityImpl(a);
            return b;
        }
        /// <summary>
        /// timeCreated and timeModified return the wrapped value as long with no conversion step.
        /// </summary>
        public long timeCreated()
        {
            return ((VelteLix.ModelEntity)r).timeCreated();
        }

        public long timeModified()
        {
            return ((VelteLix.ModelEntity)r).timeModified();
        }
        public string get_version()
        {
            return ((VelteLix.ModelEntity)r).version();
        }

        public ModelEntity version(string version)
        {
            VelteLix.ModelEntity a = ((VelteLix.ModelEntity)r).version(version);
            ModelEntity b = new ModelEntityImpl(a);
            return b;
        }
        /// <summary>
        /// ToString, GetHashCode and Equals all defer to r, so two wrappers around the same
        /// VelteLix object print, hash and compare alike. A null r makes each of them throw
        /// NullReferenceException.
        /// </summary>
        public override string ToString()
        {
            return r.ToString();
        }
        public override int GetHashCode()
        {
            return r.GetHashCode();
        }
        public override bool Equals(Object obj)
        {
            // The as test admits only a GeomInfoBaseImpl or a subclass of it. A null obj, a
            // GeomInfoImpl or any other type gives false, even when it wraps the same VelteLix
            // object.
            var impl = obj as GeomInfoBaseImpl;
            if (impl == null)
            {
                return false;
            }
            // The outcome is whatever VelteLix's Equals reports for the two wrapped objects, which
            // keeps this method consistent with GetHashCode above.
            return r.Equals(impl.r);
        }
        /// <summary>
        /// Casts r to VelteLix.PrimitiveModelEntity, a third target type beside GeomInfo and
        /// ModelEntity. The returned container is wrapped in a new PrimitiveModelEntityImpl.
        /// </summary>
        public PrimitiveModelEntity getContainer()
        {
            VelteLix.PrimitiveModelEntity a = ((VelteLix.PrimitiveModelEntity)r).getContainer();
            PrimitiveModelEntity b = new PrimitiveModelEntityImpl(a);
            return b;
        }

        /// <summary>
        /// Uses the same PrimitiveModelEntity cast as getContainer and returns the string
        /// unchanged.
        /// </summary>
        public string getDisplayString()
        {
            return ((VelteLix.PrimitiveModelEntity)r).getDisplayString();
        }
    }

    /// <summary>
    /// COM wrapper around a VelteLix.GeomInfo. Unlike GeomInfoBaseImpl, it calls geometry
    /// members on r directly without a cast, so those calls cannot fail with InvalidCastException.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class GeomInfoImpl : GeomInfo
    {
        /// <summary>
        /// Declared as VelteLix.GeomInfo, so the geometry members need no cast. The one-argument
        /// entity members below also call r directly, which shows that VelteLix.GeomInfo itself
        /// exposes them.
        /// </summary>
        private VelteLix.GeomInfo r;

        /// <summary>
        /// Follows the same construction rule as GeomInfoBaseImpl: internal and without a null
        /// check, so a null r only shows up when a member uses it.
        /// </summary>
        internal GeomInfoImpl(VelteLix.GeomInfo r)
        {
            this.r = r;
        }

        /// <summary>
        /// From here to voidsAreLabeled, each member forwards to r with the same ConvertUtils.ja2a
        /// and a2ja conversions as GeomInfoBaseImpl, but without the per-call cast.
        /// </summary>
        public void check()
        {
            r.check();
        }

        public double[] edgeCurvature(int edge, ref double[] s)
        {
            return r.edgeCurvature(edge, s);
        }

        public double[,] edgeDDDX(int edge, ref double[] s)
        {
            return ConvertUtils.ja2a(r.edgeDDDX(edge, s));
        }

        public double[,] edgeDDX(int edge, ref double[] s)
        {
            return ConvertUtils.ja2a(r.edgeDDX(edge, s));
        }

        public double[,] edgeDX(int edge, ref double[] s)
        {
            return ConvertUtils.ja2a(r.edgeDX(edge, s));
        }

        public double[] edgeMaxFaceAngle(ref int[] edge, ref int[] face1, ref int[] face2)
        {
            return r.edgeMaxFaceAngle(edge, face1, face2);
        }

        public double[,] edgeNormal(int edge, ref double[] s)
        {
            return ConvertUtils.ja2a(r.edgeNormal(edge, s));
        }

        public double[] edgeParamRange(int edge)
        {
            return r.edgeParamRange(edge);
        }

        public double[] edgeTorsion(int edge, ref double[] s)
        {
            return r.edgeTorsion(edge, s);
        }

        public double[,] edgeX(int edge, ref double[] featureTag)
        {
            return ConvertUtils.ja2a(r.edgeX(edge, featureTag));
        }

        public bool exists()
        {
            return r.exists();
        }

        public double[] faceGaussCurvature(int face, ref double[,] param)
        {
            return r.faceGaussCurvature(face, ConvertUtils.a2ja(param));
        }

        public double[] faceMeanCurvature(int face, ref double[,] param)
        {
            return r.faceMeanCurvature(face, ConvertUtils.a2ja(param));
        }

        public double[,] faceNormal(int face, ref double[,] param)
        {
            return ConvertUtils.ja2a(r.faceNormal(face, ConvertUtils.a2ja(param)));
        }

        public double[] faceParamRange(int face)
        {
            return r.faceParamRange(face);
        }

        public double[,] faceX(int face, ref double[,] param)
        {
            return ConvertUtils.ja2a(r.faceX(face, ConvertUtils.a2ja(param)));
        }

        /// <summary>
        /// Splits the overloads the same way as GeomInfoBaseImpl: getAdj1 converts the whole table
        /// to int[,], while getAdj2 adds fromIdx and returns its int[] as it is.
        /// </summary>
        public int[,] getAdj1(int fromDim, int toDim)
        {
            return ConvertUtils.ja2a(r.getAdj(fromDim, toDim));
        }

        public int[] getAdj2(int fromDim, int toDim, int fromIdx)
        {
            return r.getAdj(fromDim, toDim, fromIdx);
        }

        public int[,] getAdjExt1(int fromDim, int toDim)
        {
            return ConvertUtils.ja2a(r.getAdjExt(fromDim, toDim));
        }

        public int[] getAdjExt2(int fromDim, int toDim, int fromIdx)
        {
            return r.getAdjExt(fromDim, toDim, fromIdx);
        }

        public int[,] getAdjExtOrient1(int fromDim, int toDim)
        {
            return ConvertUtils.ja2a(r.getAdjExtOrient(fromDim, toDim));
        }

        public int[] getAdjExtOrient2(int fromDim, int toDim, int fromIdx)
        {
            return r.getAdjExtOrient(fromDim, toDim, fromIdx);
        }

        public int[,] getAdjOrient1(int fromDim, int toDim)
        {
            return ConvertUtils.ja2a(r.getAdjOrient(fromDim, toDim));
        }

        public int[] getAdjOrient2(int fromDim, int toDim, int fromIdx)
        {
            return r.getAdjOrient(fromDim, toDim, fromIdx);
        }

        public int[,] getAdjSparse(int fromDim, int toDim)
        {
            return ConvertUtils.ja2a(r.getAdjSparse(fromDim, toDim));
        }

        public double[] getBoundingBox()
        {
            return r.getBoundingBox();
        }

        public double[,] getEdge()
        {
            return ConvertUtils.ja2a(r.getEdge());
        }

        public double[,] getFace()
        {
            return ConvertUtils.ja2a(r.getFace());
        }

        public int getNBoundaries()
        {
            return r.getNBoundaries();
        }

        public int getNDomains()
        {
            return r.getNDomains();
        }

        public int getNEdges()
        {
            return r.getNEdges();
        }

        public int[] getNEntities()
        {
            return r.getNEntities();
        }

        public int[] getNEntitiesMesh()
        {
            return r.getNEntitiesMesh();
        }

        public int getNFaces()
        {
            return r.getNFaces();
        }

        public int getNFiniteVoids()
        {
            return r.getNFiniteVoids();
        }

        public int getNVertices()
        {
            return r.getNVertices();
        }

        public double[,] getPEdge()
        {
            return ConvertUtils.ja2a(r.getPEdge());
        }

        public double[,] getPVertex()
        {
            return ConvertUtils.ja2a(r.getPVertex());
        }

        public double[] getSD()
        {
            return r.getSD();
        }

        public int getSDim()
        {
            return r.getSDim();
        }

        public int[,] getStartEnd()
        {
            return ConvertUtils.ja2a(r.getStartEnd());
        }

        public string getType()
        {
            return r.getType();
        }

        public int[,] getUpDown()
        {
            return ConvertUtils.ja2a(r.getUpDown());
        }

        public int[,] getUpDownExt()
        {
            return ConvertUtils.ja2a(r.getUpDownExt());
        }

        public double[,] getVertex()
        {
            return ConvertUtils.ja2a(r.getVertex());
        }

        public double[,] getVertexCoord()
        {
            return ConvertUtils.ja2a(r.getVertexCoord());
        }

        public int[] getVertexDomain()
        {
            return r.getVertexDomain();
        }

        public double[,] getVtx()
        {
            return ConvertUtils.ja2a(r.getVtx());
        }

        public bool hasCadRep()
        {
            return r.hasCadRep();
        }

        public bool voidsAreLabeled()
        {
            return r.voidsAreLabeled();
        }

        /// <summary>
        /// Calls r.active directly and wraps the result in a new ModelEntityImpl, so callers leave
        /// this wrapper after the call, as they do with GeomInfoBaseImpl.
        /// </summary>
        public ModelEntity active(bool flag)
        {
            VelteLix.ModelEntity a = r.active(flag);
            ModelEntity b = new ModelEntityImpl(a);
            return b;
        }

        /// <summary>
        /// Unlike the one-argument forms, the no-argument getters cast r to VelteLix.ModelEntity
        /// before the call. They therefore bind to that type's declaration and throw
        /// InvalidCastException if r is not also a VelteLix.ModelEntity.
        /// </summary>
        public string get_author()
        {
            return ((VelteLix.ModelEntity)r).author();
        }

        public ModelEntity author(string name)
        {
            VelteLix.ModelEntity a = r.author(name);
            ModelEntity b = new ModelEntityImpl(a);
            return b;
        }

        public string get_comments()
        {
            return ((VelteLix.ModelEntity)r).comments();
        }

        public ModelEntity comments(string comment)
        {
            VelteLix.ModelEntity a = r.comments(comment);
            ModelEntity b = new ModelEntityImpl(a);
            return b;
        }

        public string dateCreated()
        {
            return ((VelteLix.ModelEntity)r).dateCreated();
        }

        public string dateModified()
        {
            return ((VelteLix.ModelEntity)r).dateModified();
        }

        /// <summary>
        /// Handles the optional argument as GeomInfoBaseImpl.docMarker does: Missing selects the
        /// no-argument overload, a string selects the one-argument overload, and anything else,
        /// including null, throws.
        /// </summary>
        public string docMarker([Optional] object o1)
        {
            if (o1 is System.Reflection.Missing)
            {
                return ((VelteLix.ModelEntity)r).docMarker();
            }
            if (o1 is string)
            {
                return ((VelteLix.ModelEntity)r).docMarker((string)o1);
            }
            // The message names GeomInfo rather than GeomInfoBase, which tells a caller which of
            // the two wrappers rejected the argument.
            throw new ArgumentException("Invalid argument type for function: GeomInfo.docMarker");
        }

        /// <summary>
        /// Uses the same Missing/string dispatch as docMarker, with a message naming GeomInfo.help.
        /// </summary>
        public string help([Optional] object o1)
        {
            if (o1 is System.Reflection.Missing)
            {
                return ((VelteLix.ModelEntity)r).help();
            }
            if (o1 is string)
            {
                return ((VelteLix.ModelEntity)r).help((string)o1);
            }
            throw new ArgumentException("Invalid argument type for function: GeomInfo.help");
        }

        public string icon()
        {
            return ((VelteLix.ModelEntity)r).icon();
        }

        public bool isActive()
        {
            return ((VelteLix.ModelEntity)r).isActive();
        }

        public string get_label()
        {
            return ((VelteLix.ModelEntity)r).label();
        }

        public ModelEntity label(string label)
        {
            VelteLix.ModelEntity a = r.label(label);
            ModelEntity b = new ModelEntityImpl(a);
            return b;
        }

        public string lastModifiedBy()
        {
            return ((VelteLix.ModelEntity)r).lastModifiedBy();
        }

        public string get_model()
        {
            return ((VelteLix.ModelEntity)r).model();
        }

        public ModelEntity model(string modelTag)
        {
            VelteLix.ModelEntity a = r.model(modelTag);
            ModelEntity b = new ModelEntityImpl(a);
            return b;
        }

        public string get_name()
        {
            return ((VelteLix.ModelEntity)r).name();
        }

        public ModelEntity name(string arg0)
        {
            VelteLix.ModelEntity a = r.name(arg0);
            ModelEntity b = new ModelEntityImpl(a);
            return b;
        }

        /// <summary>
        /// Calls r directly and wraps the result in a new ModelEntityImpl, like the other
        /// one-argument entity members.
        /// </summary>
        public ModelEntity resetAuthor(string name)
        {
            VelteLix.ModelEntity a = r.resetAuthor(name);
            ModelEntity b = new ModelEntityImpl(a);
            return b;
        }

        public string scope()
        {
            return ((VelteLix.ModelEntity)r).scope();
        }
        public string get_tag()
        {
            return ((VelteLix.ModelEntity)r).tag();
        }

        public ModelEntity tag(string tag)
        {
            VelteLix.ModelEntity a = r.tag(tag);
            ModelEntity b = new ModelEntityImpl(a);
            return b;
        }
        public long timeCreated()
        {
            return ((VelteLix.ModelEntity)r).timeCreated();
        }

        public long timeModified()
        {
            return ((VelteLix.ModelEntity)r).timeModified();
        }
        public string get_version()
        {
            return ((VelteLix.ModelEntity)r).version();
        }

        public ModelEntity version(string version)
        {
            VelteLix.ModelEntity a = r.version(version);
            ModelEntity b = new ModelEntityImpl(a);
            return b;
        }
        /// <summary>
        /// ToString, GetHashCode and Equals defer to r, as they do in GeomInfoBaseImpl.
        /// </summary>
        public override string ToString()
        {
            return r.ToString();
        }
        public override int GetHashCode()
        {
            return r.GetHashCode();
        }
        public override bool Equals(Object obj)
        {
            // Only GeomInfoImpl instances can compare equal here. A GeomInfoBaseImpl passed in
            // gives false, even when it wraps the same VelteLix object.
            var impl = obj as GeomInfoImpl;
            if (impl == null)
            {
                return false;
            }
            return r.Equals(impl.r);
        }
        /// <summary>
        /// a holds the result of r.getContainer, which is wrapped in a new
        /// PrimitiveModelEntityImpl. No PrimitiveModelEntity cast is made, because
        /// VelteLix.GeomInfo exposes getContainer.
        /// </summary>
        public PrimitiveModelEntity getContainer()
        {
            var a = r.getContainer();
            PrimitiveModelEntity b = new PrimitiveModelEntityImpl(a);
            return b;
        }

        /// <summary>
        /// Forwarded directly, like getContainer, because VelteLix.GeomInfo exposes
        /// getDisplayString. The string is returned unchanged.
        /// </summary>
        public string getDisplayString()
        {
            return r.getDisplayString();
        }
    }
}
