/*
 * Declares a COM dual interface with the same geometry queries as GeomInfo and GeomContainer:
 * counts, coordinates, parameter ranges, adjacency between dimensions, and edge and face queries
 * by index. Its own GUID gives it a separate COM identity. Since the member order is identical,
 * changing it here without matching changes keeps the three interfaces from sharing one
 * implementation pattern.
 */
using System;
using Rennetor;
using System.Runtime.InteropServices;

namespace FenteVo
{
	[Guid("bd418514-8994-409f-974c-29fd82d042d1")]
	[InterfaceType(ComInterfaceType.InterfaceIsDual)]
	public interface GeomInfoBase
	{
		void check();
		/// <summary>
		/// Every ref array parameter can be replaced by the callee, so the caller's variable may
		/// point to a new array after the call returns.
		/// </summary>
		double[] edgeCurvature(int edge, ref double[] s);
		double[,] edgeDDDX(int edge, ref double[] s);
		double[,] edgeDDX(int edge, ref double[] s);
		double[,] edgeDX(int edge, ref double[] s);
		/// <summary>
		/// edgeMaxFaceAngle takes three int arrays by ref and no index, unlike the other edge
		/// members, which start with an int edge.
		/// </summary>
		double[] edgeMaxFaceAngle(ref int[] edge, ref int[] face1, ref int[] face2);
		double[,] edgeNormal(int edge, ref double[] s);
		double[] edgeParamRange(int edge);
		double[] edgeTorsion(int edge, ref double[] s);
		/// <summary>
		/// The by-ref array of edgeX is named featureTag but typed double[], like the s arrays of
		/// the neighbouring edge members.
		/// </summary>
		double[,] edgeX(int edge, ref double[] featureTag);
		bool exists();
		double[] faceGaussCurvature(int face, ref double[,] param);
		double[] faceMeanCurvature(int face, ref double[,] param);
		double[,] faceNormal(int face, ref double[,] param);
		double[] faceParamRange(int face);
		double[,] faceX(int face, ref double[,] param);
		/// <summary>
		/// Each adjacency query comes in a form with fromDim and toDim returning int[,], and one
		/// adding fromIdx returning int[]. This holds for plain, Ext, Orient and ExtOrient variants
		/// alike.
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
		/// getNEntities and getNEntitiesMesh return arrays of counts, whereas getNVertices,
		/// getNEdges, getNFaces and the domain and boundary counters return a single int.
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
		/// <summary>
		/// getStartEnd, getUpDown and getUpDownExt return int matrices, while getVertex, getEdge,
		/// getFace and getVtx return double matrices.
		/// </summary>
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
