/*
 * Exposes a VelteLix.GeomContainer to COM clients by holding it in one field and forwarding every
 * call to it. Scalars, strings, booleans and one-dimensional arrays come back from the wrapped
 * object as they are, while results declared as two-dimensional arrays pass through
 * ConvertUtils.ja2a, and two-dimensional face parameters go the other way through
 * ConvertUtils.a2ja before the call. Calls that return a model entity hand back a new wrapper
 * instead of the wrapped object's own result. Identity, hashing and text all come from the wrapped
 * object, so two wrappers around equal objects behave as equal.
 */
using System.Runtime.InteropServices;

namespace FenteVo
{
    /// <summary>
    /// With ClassInterfaceType.None no class interface is generated, so COM clients reach this
    /// object only through the GeomContainer interface it implements.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class GeomContainerImpl : GeomContainer
    {
        /// <summary>
        /// Set once by the constructor and never replaced; every member reads it, and it is not
        /// checked for null, so a null here would surface as a NullReferenceException on the first
        /// call.
        /// </summary>
        private VelteLix.GeomContainer r;

        /// <summary>
        /// Internal, so only code in this assembly can wrap a VelteLix container; COM clients get
        /// instances from other wrappers rather than creating them.
        /// </summary>
        internal GeomContainerImpl(VelteLix.GeomContainer r)
        {
            this.r = r;
        }

        public void check()
        {
             // Any exception thrown by the wrapped check reaches the caller unchanged, since
             // nothing here catches it.
             r.check();
        }

        public System.Double[] edgeCurvature(System.Int32 edge,ref System.Double[] s)
        {
            // The ref on s has no effect inward: s goes to r as a plain argument, so changes r
            // makes to the array's elements are seen by the caller, but r cannot give the caller a
            // different array.
            return r.edgeCurvature(edge, s);
        }

        public System.Double[,] edgeDDDX(System.Int32 edge,ref System.Double[] s)
        {
            // The same ref rule as edgeCurvature applies to s here and in the other edge methods
            // that take it.
            return ConvertUtils.ja2a(r.edgeDDDX(edge, s));
        }

        public System.Double[,] edgeDDX(System.Int32 edge,ref System.Double[] s)
        {
            return ConvertUtils.ja2a(r.edgeDDX(edge, s));
        }

        public System.Double[,] edgeDX(System.Int32 edge,ref System.Double[] s)
        {
            return ConvertUtils.ja2a(r.edgeDX(edge, s));
        }

        public System.Double[] edgeMaxFaceAngle(ref System.Int32[] edge,ref System.Int32[] face1,ref System.Int32[] face2)
        {
            // All three ref arrays go to r as plain arguments, so only element changes made by r
            // reach the caller.
            return r.edgeMaxFaceAngle(edge, face1, face2);
        }

        public System.Double[,] edgeNormal(System.Int32 edge,ref System.Double[] s)
        {
            return ConvertUtils.ja2a(r.edgeNormal(edge, s));
        }

        public System.Double[] edgeParamRange(System.Int32 edge)
        {
            return r.edgeParamRange(edge);
        }

        public System.Double[] edgeTorsion(System.Int32 edge,ref System.Double[] s)
        {
            return r.edgeTorsion(edge, s);
        }

        public System.Double[,] edgeX(System.Int32 edge,ref System.Double[] featureTag)
        {
            return ConvertUtils.ja2a(r.edgeX(edge, featureTag));
        }

        public System.Boolean exists()
        {
            return r.exists();
        }

        public System.Double[] faceGaussCurvature(System.Int32 face,ref System.Double[,] param)
        {
            // Unlike the edge methods, param is converted by ConvertUtils.a2ja before r sees it,
            // so r works on the converted value rather than on the caller's array.
            return r.faceGaussCurvature(face, ConvertUtils.a2ja(param));
        }

        public System.Double[] faceMeanCurvature(System.Int32 face,ref System.Double[,] param)
        {
            return r.faceMeanCurvature(face, ConvertUtils.a2ja(param));
        }

        public System.Double[,] faceNormal(System.Int32 face,ref System.Double[,] param)
        {
            return ConvertUtils.ja2a(r.faceNormal(face, ConvertUtils.a2ja(param)));
        }

        public System.Double[] faceParamRange(System.Int32 face)
        {
            return r.faceParamRange(face);
        }

        public System.Double[,] faceX(System.Int32 face,ref System.Double[,] param)
        {
            return ConvertUtils.ja2a(r.faceX(face, ConvertUtils.a2ja(param)));
        }

        public System.Int32[,] getAdj1(System.Int32 fromDim,System.Int32 toDim)
        {
            // The suffix-1 form calls the two-argument overload of getAdj and returns a
            // two-dimensional result; getAdj2 adds fromIdx and returns r's one-dimensional result
            // as it is. The getAdjExt, getAdjExtOrient and getAdjOrient pairs below follow the
            // same split.
            return ConvertUtils.ja2a(r.getAdj(fromDim, toDim));
        }

        public System.Int32[] getAdj2(System.Int32 fromDim,System.Int32 toDim,System.Int32 fromIdx)
        {
            return r.getAdj(fromDim, toDim, fromIdx);
        }

        public System.Int32[,] getAdjExt1(System.Int32 fromDim,System.Int32 toDim)
        {
            return ConvertUtils.ja2a(r.getAdjExt(fromDim, toDim));
        }

        public System.Int32[] getAdjExt2(System.Int32 fromDim,System.Int32 toDim,System.Int32 fromIdx)
        {
            return r.getAdjExt(fromDim, toDim, fromIdx);
        }

        public System.Int32[,] getAdjExtOrient1(System.Int32 fromDim,System.Int32 toDim)
        {
            return ConvertUtils.ja2a(r.getAdjExtOrient(fromDim, toDim));
        }

        public System.Int32[] getAdjExtOrient2(System.Int32 fromDim,System.Int32 toDim,System.Int32 fromIdx)
        {
            return r.getAdjExtOrient(fromDim, toDim, fromIdx);
        }

        public System.Int32[,] getAdjOrient1(System.Int32 fromDim,System.Int32 toDim)
        {
            return ConvertUtils.ja2a(r.getAdjOrient(fromDim, toDim));
        }

        public System.Int32[] getAdjOrient2(System.Int32 fromDim,System.Int32 toDim,System.Int32 fromIdx)
        {
            return r.getAdjOrient(fromDim, toDim, fromIdx);
        }

        public System.Int32[,] getAdjSparse(System.Int32 fromDim,System.Int32 toDim)
        {
            // Has no per-index variant; only the two-argument call exists here.
            return ConvertUtils.ja2a(r.getAdjSparse(fromDim, toDim));
        }

        public System.Double[] getBoundingBox()
        {
            return r.getBoundingBox();
        }

        public System.Double[,] getEdge()
        {
            return ConvertUtils.ja2a(r.getEdge());
        }

        public System.Double[,] getFace()
        {
            return ConvertUtils.ja2a(r.getFace());
        }

        public System.Int32 getNBoundaries()
        {
            return r.getNBoundaries();
        }

        public System.Int32 getNDomains()
        {
            return r.getNDomains();
        }

        public System.Int32 getNEdges()
        {
            return r.getNEdges();
        }

        /// <summary>
        /// Returned as r gives it, with no count or ordering checked here.
        /// </summary>
        public System.Int32[] getNEntities()
        {
            return r.getNEntities();
        }

        public System.Int32[] getNEntitiesMesh()
        {
            return r.getNEntitiesMesh();
        }

        public System.Int32 getNFaces()
        {
            return r.getNFaces();
        }

        public System.Int32 getNFiniteVoids()
        {
            return r.getNFiniteVoids();
        }

        public System.Int32 getNVertices()
        {
            return r.getNVertices();
        }

        public System.Double[,] getPEdge()
        {
            return ConvertUtils.ja2a(r.getPEdge());
        }

        public System.Double[,] getPVertex()
        {
            return ConvertUtils.ja2a(r.getPVertex());
        }

        public System.Double[] getSD()
        {
            return r.getSD();
        }

        public System.Int32 getSDim()
        {
            return r.getSDim();
        }

        public System.Int32[,] getStartEnd()
        {
            return ConvertUtils.ja2a(r.getStartEnd());
        }

        /// <summary>
        /// Named getType, so it sits beside the GetType inherited from object; only the casing
        /// tells the two apart.
        /// </summary>
        public System.String getType()
        {
            return r.getType();
        }

        public System.Int32[,] getUpDown()
        {
            return ConvertUtils.ja2a(r.getUpDown());
        }

        public System.Int32[,] getUpDownExt()
        {
            return ConvertUtils.ja2a(r.getUpDownExt());
        }

        public System.Double[,] getVertex()
        {
            return ConvertUtils.ja2a(r.getVertex());
        }

        public System.Double[,] getVertexCoord()
        {
            return ConvertUtils.ja2a(r.getVertexCoord());
        }

        public System.Int32[] getVertexDomain()
        {
            return r.getVertexDomain();
        }

        public System.Double[,] getVtx()
        {
            return ConvertUtils.ja2a(r.getVtx());
        }

        public System.Boolean hasCadRep()
        {
            return r.hasCadRep();
        }

        public System.Boolean voidsAreLabeled()
        {
            return r.voidsAreLabeled();
        }

        /// <summary>
        /// This wraps the returned entity in a new ModelEntityImpl on each call, so COM clients
        /// never receive a raw VelteLix object. The same pattern is used by every setter that
        /// returns a ModelEntity.
        /// </summary>
        public ModelEntity active(System.Boolean flag)
        {
            VelteLix.ModelEntity r0 = r.active(flag);
                ModelEntity r1 = new ModelEntityImpl(r0);
                return r1;
        }

        public System.String get_author()
        {
            // The get_ prefix marks the read form; the same name without the prefix takes a value
            // and returns a model entity, and label, model, name, tag and version follow the same
            // split.
            return r.author();
        }

        public ModelEntity author(System.String name)
        {
            VelteLix.ModelEntity r0 = r.author(name);
                ModelEntity r1 = new ModelEntityImpl(r0);
                return r1;
        }

        public System.String get_comments()
        {
            return r.comments();
        }

        public ModelEntity comments(System.String comment)
        {
            VelteLix.ModelEntity r0 = r.comments(comment);
                ModelEntity r1 = new ModelEntityImpl(r0);
                return r1;
        }

        public System.String dateCreated()
        {
            return r.dateCreated();
        }

        public System.String dateModified()
        {
            return r.dateModified();
        }

        /// <summary>
        /// A COM client that omits an optional argument passes System.Reflection.Missing, which
        /// picks the parameterless overload. A string picks the one-argument overload; null,
        /// numbers and every other type fall through to the ArgumentException, because null is
        /// never matched by a type test.
        /// </summary>
        public System.String docMarker([System.Runtime.InteropServices.Optional] object o1)
        {
            if (o1 is System.Reflection.Missing)
            {
                return r.docMarker();
            } else if (o1 is System.String)
            {
                return r.docMarker( (System.String) o1 );
            }
            throw new System.ArgumentException("Invalid argument type for function: GeomContainer.docMarker");
        }

        public System.String help([System.Runtime.InteropServices.Optional] object o1)
        {
            // Same dispatch as docMarker: Missing calls the parameterless help, a string calls
            // help with that string, and anything else, null included, throws.
            if (o1 is System.Reflection.Missing)
            {
                return r.help();
            } else if (o1 is System.String)
            {
                return r.help( (System.String) o1 );
            }
            throw new System.ArgumentException("Invalid argument type for function: GeomContainer.help");
        }

        public System.String icon()
        {
            return r.icon();
        }

        public System.Boolean isActive()
        {
            return r.isActive();
        }

        public System.String get_label()
        {
            return r.label();
        }

        public ModelEntity label(System.String label)
        {
            VelteLix.ModelEntity r0 = r.label(label);
                ModelEntity r1 = new ModelEntityImpl(r0);
                return r1;
        }

        public System.String lastModifiedBy()
        {
            return r.lastModifiedBy();
        }

        public System.String get_model()
        {
            return r.model();
        }

        public ModelEntity model(System.String modelTag)
        {
            VelteLix.ModelEntity r0 = r.model(modelTag);
                ModelEntity r1 = new ModelEntityImpl(r0);
                return r1;
        }

        public System.String get_name()
        {
            return r.name();
        }

        public ModelEntity name(System.String arg0)
        {
            VelteLix.ModelEntity r0 = r.name(arg0);
                ModelEntity r1 = new ModelEntityImpl(r0);
                return r1;
        }

        public ModelEntity resetAuthor(System.String name)
        {
            VelteLix.ModelEntity r0 = r.resetAuthor(name);
                ModelEntity r1 = new ModelEntityImpl(r0);
                return r1;
        }

        public System.String scope()
        {
            return r.scope();
        }

        public System.String get_tag()
        {
            return r.tag();
        }

        public ModelEntity tag(System.String tag)
        {
            VelteLix.ModelEntity r0 = r.tag(tag);
                ModelEntity r1 = new ModelEntityImpl(r0);
                return r1;
        }

        /// <summary>
        /// Returns the Int64 value from r unchanged, alongside the string form given by
        /// dateCreated.
        /// </summary>
        public System.Int64 timeCreated()
        {
            return r.timeCreated();
        }

        public System.Int64 timeModified()
        {
            return r.timeModified();
        }

        public System.String get_version()
        {
            return r.version();
        }

        public ModelEntity version(System.String version)
        {
            VelteLix.ModelEntity r0 = r.version(version);
                ModelEntity r1 = new ModelEntityImpl(r0);
                return r1;
        }

        public override System.String ToString()
        {
            // The text is whatever the wrapped object produces, so wrappers add nothing of their
            // own to it.
            return r.ToString();
        }

        public override int GetHashCode()
        {
            // Taken from the wrapped object so that it stays consistent with Equals, which also
            // compares the wrapped objects.
            return r.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // The as cast yields null for a null obj or for any object that is not a
            // GeomContainerImpl or a subclass, and both cases return false. For two wrappers,
            // equality is whatever r.Equals decides about their wrapped objects, so separate
            // wrappers around the same VelteLix container compare equal.
            var other = obj as GeomContainerImpl;
            if (other == null) return false;
            return r.Equals(other.r);
        }

        public PrimitiveModelEntity getContainer()
        {
            // Wraps the result in a PrimitiveModelEntityImpl rather than a ModelEntityImpl,
            // matching the PrimitiveModelEntity return type; a new wrapper is made on each call.
            VelteLix.PrimitiveModelEntity r0 = r.getContainer();
                PrimitiveModelEntity r1 = new PrimitiveModelEntityImpl(r0);
                return r1;
        }

        public System.String getDisplayString()
        {
            // Delegated unchanged, like ToString, so any formatting is decided by the wrapped
            // object.
            return r.getDisplayString();
        }

    }
}
