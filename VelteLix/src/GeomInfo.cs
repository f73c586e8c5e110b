/*
 * Query contract for geometry: entity counts, coordinates, bounding box, adjacency between entity
 * dimensions, and evaluation of edges and faces at given parameter values.
 */
using System;

namespace VelteLix
{
    public interface GeomInfo : ModelEntity, PrimitiveModelEntity
    {
        void check();
        /// <summary>
        /// Edge evaluators take one edge index and an array s of parameter values. Scalar results
        /// such as curvature and torsion come back as double[], while position, normal and
        /// derivative results come back as double[][].
        /// </summary>
        double[] edgeCurvature(int edge, double[] s);
        double[][] edgeDDDX(int edge,double[] s);
        double[][] edgeDDX(int edge,double[] s);
        double[][] edgeDX(int edge,double[] s);
        double[] edgeMaxFaceAngle(int[] edge,int[] face1,int[] face2);
        double[][] edgeNormal(int edge, double[] s);
        double[] edgeParamRange(int edge);
        double[] edgeTorsion(int edge, double[] s);
        double[][] edgeX(int edge,double[] s);
        /// <summary>
        /// Face evaluators take a face index and a double[][] param, and array depth grows with
        /// derivative order: faceX gives double[][], faceDX double[][][] and faceDDX
        /// double[][][][].
        /// </summary>
        double[][][][] faceDDX(int face,double[][] param);
        double[][][] faceDX(int face,double[][] param);
        double[][][] faceFF1(int face,double[][] param);
        double[][][] faceFF2(int face,double[][] param);
        double[] faceGaussCurvature(int face, double[][] param);
        double[] faceMeanCurvature(int face, double[][] param);
        double[][] faceNormal(int face, double[][] param);
        double[] faceParamRange(int face);
        double[][] faceX(int face,double[][] param);
        /// <summary>
        /// Adjacency queries come in pairs. The two-argument form returns an int[][] covering
        /// fromDim to toDim, and the three-argument form adds fromIdx and returns a single int[].
        /// </summary>
        int[][] getAdj(int fromDim, int toDim);
        int[] getAdj(int fromDim, int toDim, int fromIdx);
        int[][] getAdjOrient(int fromDim, int toDim);
        int[] getAdjOrient(int fromDim, int toDim, int fromIdx);
        int[][] getAdjSparse(int fromDim, int toDim);
        double[] getBoundingBox();
        double[][] getEdge();
        double[][] getFace();
        int getNBoundaries();
        int getNDomains();
        int getNEdges();
        int getNFaces();
        int[] getNEntities();
        int[] getNEntitiesMesh();
        int getNVertices();
        double[][] getPEdge();
        double[][] getPVertex();
        double[] getSD();
        int getSDim();
        int[][] getStartEnd();
        System.String  getType();
        int[][] getUpDown();
        int[][] getUpDownExt();
        double[][] getVertex();
        double[][] getVertexCoord();
        int[] getVertexDomain();
        double[][] getVtx();
        bool hasCadRep();
        bool exists();
        bool voidsAreLabeled();
    		 /// <summary>
    		 /// The Ext variants repeat the getAdj and getAdjOrient shapes, each with a
    		 /// two-argument int[][] form and a three-argument int[] form.
    		 /// </summary>
    		 int[][] getAdjExt(int fromDim, int toDim);
		 int[] getAdjExt(int fromDim, int toDim, int fromIdx);
		 int[][] getAdjExtOrient(int fromDim, int toDim);
		 int[] getAdjExtOrient(int fromDim, int toDim, int fromIdx);
		 int getNFiniteVoids();
};
};
