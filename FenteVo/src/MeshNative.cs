/*
 * Declares a dual COM interface for querying geometric data. It covers evaluation of edges and
 * faces at given parameter values, adjacency between entities of different dimensions, entity
 * counts, coordinate tables and bounding data. Each adjacency query comes in a whole-table form
 * and a single-entity form, and the evaluations take parameter arrays by reference. The usual
 * entity metadata follows.
 */
namespace FenteVo
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid and the member order define the binary contract for early-bound clients.
    /// </summary>
    [Guid("fbc4ea11-854f-45ea-bbf2-289302db38a6"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface MeshNative
    {
        void check();
        /// <summary>
        /// Parameter arrays are passed by ref, so they marshal in both directions and the callee
        /// may hand back a different array; callers should not assume that their original array is
        /// unchanged.
        /// </summary>
        double[] edgeCurvature(int edge, ref double[] s);
        double[,] edgeDDDX(int edge, ref double[] s);
        double[,] edgeDDX(int edge, ref double[] s);
        double[,] edgeDX(int edge, ref double[] s);
        /// <summary>
        /// All three arrays are by reference, and they fill out alongside the returned values.
        /// </summary>
        double[] edgeMaxFaceAngle(ref int[] edge, ref int[] face1, ref int[] face2);
        double[,] edgeNormal(int edge, ref double[] s);
        double[] edgeParamRange(int edge);
        double[] edgeTorsion(int edge, ref double[] s);
        /// <summary>
        /// The second parameter here is named featureTag, unlike the s parameter used by the other
        /// edge evaluators.
        /// </summary>
        double[,] edgeX(int edge, ref double[] featureTag);
        bool exists();
        /// <summary>
        /// Face evaluators take a two-dimensional parameter array, where the edge evaluators take a
        /// flat one.
        /// </summary>
        double[] faceGaussCurvature(int face, ref double[,] param);
        double[] faceMeanCurvature(int face, ref double[,] param);
        double[,] faceNormal(int face, ref double[,] param);
        double[] faceParamRange(int face);
        double[,] faceX(int face, ref double[,] param);
        /// <summary>
        /// Each adjacency query has two forms: a 1 form that returns a matrix for a pair of
        /// dimensions, and a 2 form that adds fromIdx to narrow the result to one entity and
        /// returns a flat array. The Ext and Orient variants follow the same split.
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
        /// <summary>
        /// getNEntities and getNEntitiesMesh return arrays, whereas the other count members each
        /// return a single int.
        /// </summary>
        int[] getNEntities();
        int[] getNEntitiesMesh();
        int getNFaces();
        int getNFiniteVoids();
        int getNVertices();
        double[,] getPEdge();
        double[,] getPVertex();
        double[] getSD();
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
        /// <summary>
        /// The entity metadata repeats ModelEntity, because a COM-visible interface shows only the
        /// members it declares itself.
        /// </summary>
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
