/*
 * Declares a COM dual interface for reading geometry information: entity counts, coordinate and
 * parameter arrays, adjacency tables between dimensions, and per-edge and per-face queries. It
 * lists the same members in the same order as GeomContainer and GeomInfoBase. Its separate GUID
 * still makes it a distinct COM interface, so a QueryInterface or cast for it succeeds only on
 * objects implementing it.
 */
using System;
using Rennetor;
using System.Runtime.InteropServices;

namespace FenteVo
{
	[Guid("5e5eb348-d7d6-4b51-98ad-43e098f2282e")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface GeomInfo
	{
		void check();
		/// <summary>
		/// The edge queries take an int edge index and a double[] passed by ref, and return either
		/// a double[] or a double[,]. For example, edgeCurvature returns one array while edgeDX
		/// returns a matrix.
		/// </summary>
		double[] edgeCurvature(int edge, ref double[] s);
		double[,] edgeDDDX(int edge, ref double[] s);
		double[,] edgeDDX(int edge, ref double[] s);
		double[,] edgeDX(int edge, ref double[] s);
		double[] edgeMaxFaceAngle(ref int[] edge, ref int[] face1, ref int[] face2);
		double[,] edgeNormal(int edge, ref double[] s);
		/// <summary>
		/// edgeParamRange and faceParamRange take only an index and return a double[].
		/// </summary>
		double[] edgeParamRange(int edge);
		double[] edgeTorsion(int edge, ref double[] s);
		double[,] edgeX(int edge, ref double[] featureTag);
		bool exists();
		/// <summary>
		/// The face queries take a double[,] by ref rather than a one-dimensional array, so a
		/// matching two-dimensional array has to be passed.
		/// </summary>
		double[] faceGaussCurvature(int face, ref double[,] param);
		double[] faceMeanCurvature(int face, ref double[,] param);
		double[,] faceNormal(int face, ref double[,] param);
		double[] faceParamRange(int face);
		double[,] faceX(int face, ref double[,] param);
		int[,] getAdj1(int fromDim, int toDim);
		/// <summary>
		/// Forms ending in 2 add a fromIdx argument and return int[], while forms ending in 1 take
		/// only the two dimensions and return int[,].
		/// </summary>
		int[] getAdj2(int fromDim, int toDim, int fromIdx);
		int[,] getAdjExt1(int fromDim, int toDim);
		int[] getAdjExt2(int fromDim, int toDim, int fromIdx);
		int[,] getAdjExtOrient1(int fromDim, int toDim);
		int[] getAdjExtOrient2(int fromDim, int toDim, int fromIdx);
		int[,] getAdjOrient1(int fromDim, int toDim);
		int[] getAdjOrient2(int fromDim, int toDim, int fromIdx);
		/// <summary>
		/// getAdjSparse returns an int[,] and has no fromIdx variant.
		/// </summary>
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
		/// getSDim returns a single int, while getSD returns a double[].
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
		/// <summary>
		/// hasCadRep and voidsAreLabeled return bool and take no arguments.
		/// </summary>
		bool hasCadRep();
		bool voidsAreLabeled();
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
