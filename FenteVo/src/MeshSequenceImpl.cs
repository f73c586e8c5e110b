using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
namespace FenteVo
{
    //
    // This file contains the definition for the following Rennetor interface : 
	// MeshSequence
    //
    // For the purpose of interoperability with COM and VBA, it was necessary to flatten
    // out the Rennetor class hierarchy.  The net result is that each class now
    // contains one single copy of each method or symbol in the Rennetor SDK.  The copy
    // consists of the method described by the original Rennetor VBA SDK and a copy
    // of each version of the method described by the original Java SDK.
    //
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class MeshSequenceImpl : MeshSequence
    {
		// Impl of MeshSequenceImpl
		private VelteLix.MeshSequence r;
		/// <summary>
		/// The wrapped sequence is stored without a null check. All members below forward to it.
		/// </summary>
		internal MeshSequenceImpl(VelteLix.MeshSequence r){
			this.r = r;
		}
		// JNI OVERLOAD 10, null
		// AUTO-CREATE of autoMeshSize property.
		// JNI OVERLOAD 9, double
		// C# OVERLOAD 0, double
		// double autoMeshSize()
		// VBA autoMeshSize
		// (Source: MeshSequence)
		public double get_autoMeshSize(){
			// The getter form of autoMeshSize. The setter form below returns a new wrapper for
			// chaining.
			return r.autoMeshSize();
		}
		// JNI OVERLOAD 10, MeshSequence
		// C# OVERLOAD 1, MeshSequence
		// MeshSequence autoMeshSize(double flag)
		// VBA autoMeshSize(_double)
		// (Source: MeshSequence)
		// JNI OVERLOAD 11, void
		// C# OVERLOAD 2, void
		// void automatic(boolean flag)
		// VBA automatic(_boolean)
		// (Source: MeshSequence)
		public MeshSequence autoMeshSize(double size){
			// The size is forwarded unvalidated. Range checks, if any, happen in the wrapped API.
			VelteLix.MeshSequence wr = r.autoMeshSize(size);
			MeshSequence nr = new MeshSequenceImpl(wr);
			return nr;
		}
		// JNI OVERLOAD 0, void
		// C# OVERLOAD 0, void
		// void automatic(bool automatic)
		// VBA automatic(_boolean)
		// (Source: MeshSequence)
		public void automatic(bool automatic){
			// The parameter shadows the method name; the flag is forwarded unchanged.
			r.automatic(automatic);
		}
		// JNI OVERLOAD 11, null
		// AUTO-CREATE of current property.
		// JNI OVERLOAD 1, void
		// C# OVERLOAD 0, void
		// void clearMesh()
		// VBA clearMesh
		// (Source: MeshSequence)
		// JNI OVERLOAD 12, MeshSequence
		// C# OVERLOAD 1, MeshSequence
		// MeshSequence current(String name)
		// VBA current(_string)
		// (Source: MeshSequence)
		public void clearMesh(){
			// Forwards directly. Nothing cached in this wrapper needs clearing, since it holds
			// only r.
			r.clearMesh();
		}
		// JNI OVERLOAD 2, MeshFeature
		// C# OVERLOAD 0, MeshFeature
		// MeshFeature create(String tag, String oper)
		// VBA create(_string, _string)
		// (Source: MeshSequence)
		public MeshFeature create(string tag, string oper){
			// Both tag and operation strings go through unchanged. The new feature is wrapped as
			// MeshFeatureImpl.
			VelteLix.MeshFeature wr = r.create(tag, oper);
			MeshFeature nr = new MeshFeatureImpl(wr);
			return nr;
		}
		// JNI OVERLOAD 13, string
		// C# OVERLOAD 0, string
		// String current()
		// VBA current
		// (Source: MeshSequence)
		public string get_current(){
			return r.current();
		}
		// JNI OVERLOAD 14, MeshSequence
		// C# OVERLOAD 1, MeshSequence
		// MeshSequence current(String name)
		// VBA current(_string)
		// (Source: MeshSequence)
		public MeshSequence current(string fname){
			// Returns a new MeshSequenceImpl around whatever r returns, even if that is the same
			// sequence.
			VelteLix.MeshSequence wr = r.current(fname);
			MeshSequence nr = new MeshSequenceImpl(wr);
			return nr;
		}
		// JNI OVERLOAD 3, MeshData
		// C# OVERLOAD 0, MeshData
		// MeshData data()
		// VBA data
		// (Source: MeshSequence)
		public MeshData data(){
			// Each call wraps the data object in a new MeshDataImpl.
			VelteLix.MeshData wr = r.data();
			MeshData nr = new MeshDataImpl(wr);
			return nr;
		}
		// JNI OVERLOAD 4, MeshExport
		// C# OVERLOAD 0, MeshExport
		// MeshExport export()
		// VBA export
		// (Source: MeshSequence)
		public MeshExport export(){
			VelteLix.MeshExport wr = r.export();
			MeshExport nr = new MeshExportImpl(wr);
			return nr;
		}
		// JNI OVERLOAD 15, string
		// C# OVERLOAD 0, string
		// String export(String filename)
		// VBA export(_string)
		// (Source: MeshSequence)
		public string get_export(string filename){
			// The string-returning export(filename) is exposed under the name get_export, so COM
			// callers see it apart from the object-returning export().
			return r.export(filename);
		}
		// JNI OVERLOAD 5, MeshFeatureList
		// C# OVERLOAD 0, MeshFeatureList
		// MeshFeatureList feature()
		// VBA feature
		// (Source: MeshSequence)
		public MeshFeatureList feature(){
			VelteLix.MeshFeatureList wr = r.feature();
			MeshFeatureList nr = new MeshFeatureListImpl(wr);
			return nr;
		}
		// JNI OVERLOAD 6, MeshFeature
		// C# OVERLOAD 1, MeshFeature
		// MeshFeature feature(String name)
		// VBA feature(_string)
		// (Source: MeshSequence)
		public MeshFeature get_feature(string fname){
			// Indexed lookup of one feature by tag. The list form without a tag is exposed as
			// feature().
			VelteLix.MeshFeature wr = r.feature(fname);
			MeshFeature nr = new MeshFeatureImpl(wr);
			return nr;
		}
		// JNI OVERLOAD 16, null
		// AUTO-CREATE of geom property.
		// JNI OVERLOAD 16, string
		// C# OVERLOAD 0, string
		// String geom()
		// VBA geom
		// (Source: MeshStatistics)
		public string geom(){
			// A plain forward; the geom name is a string here, unlike the Selection-returning geom
			// on selections.
			return r.geom();
		}
		// JNI OVERLOAD 17, int[]
		// C# OVERLOAD 0, int[]
		// int[] getElem()
		// VBA getElem
		// (Source: MeshSequence)
		// JNI OVERLOAD 18, int[]
		// C# OVERLOAD 1, int[]
		// int[] getElem(String meshPart)
		// VBA getElem(_string)
		// (Source: MeshSequence)
		// JNI OVERLOAD 19, int[]
		// C# OVERLOAD 2, int[]
		// int[] getElem(int elemNum, int vertNum)
		// VBA getElem(_int, _int)
		// (Source: MeshSequence)
		// JNI OVERLOAD 20, int[]
		// C# OVERLOAD 3, int[]
		// int[] getElem(String meshPart, int elemNum, int vertNum)
		// VBA getElem(_string, _int, _int)
		// (Source: MeshSequence)
		// JNI OVERLOAD 0, int[,]
		// C# OVERLOAD 0, int[,]
		// int[][] getElem()
		// VBA !!!int[]
		// (Source: MeshStatistics)
		// JNI OVERLOAD 1, int[][]
		// C# OVERLOAD 1, int[][]
		// int[][] getElem(String partType)
		// VBA !!!int[][]
		// (Source: MeshStatistics)
		// JNI OVERLOAD 2, int[][]
		// C# OVERLOAD 2, int[][]
		// int[][] getElem(int vertNum)
		// VBA !!!int[]()
		// (Source: MeshStatistics)
		// JNI OVERLOAD 3, int[][]
		// C# OVERLOAD 3, int[][]
		// int[][] getElem(String partType, int vertNum)
		// VBA !!!int[]()
		// (Source: MeshStatistics)
		// JNI OVERLOAD 4, int[][]
		// C# OVERLOAD 4, int[][]
		// int[][] getElem(int elemNum, int vertNum)
		// VBA !!!int[]()
		// (Source: MeshStatistics)
		// JNI OVERLOAD 5, int[][]
		// C# OVERLOAD 5, int[][]
		// int[][] getElem(String partType, int elemNum, int vertNum)
		// VBA !!!int[]()
		// (Source: MeshStatistics)
		public int[,] getElem([Optional] object o1, [Optional] object o2, [Optional] object o3){
			// Only two shapes are dispatched: a string alone, or a string with two integers. Calls
			// with no arguments or with integers only throw.
			if(o1 is String && o2 is System.Reflection.Missing && o3 is System.Reflection.Missing)
				return ConvertUtils.ja2a(r.getElem((string)o1));
			// Both integer arguments may be Int32 or Int16, and each is widened with
			// Convert.ToInt32. For example, ("tri", 0, 3) becomes getElem("tri", 0, 3).
			if(o1 is String && (o2 is Int32 || o2 is Int16) && (o3 is Int32 || o3 is Int16))
				return ConvertUtils.ja2a(r.getElem((string)o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3)));
			// Also reached when a string is given with only one integer, or when any argument is
			// null.
			throw new System.ArgumentException("Invalid argument type for function: MeshSequence.getElem");
		}
		// JNI OVERLOAD 21, int[]
		// C# OVERLOAD 0, int[]
		// int[] getElemEntity()
		// VBA getElemEntity
		// (Source: MeshSequence)
		// JNI OVERLOAD 22, int[]
		// C# OVERLOAD 1, int[]
		// int[] getElemEntity(String meshPart)
		// VBA getElemEntity(_string)
		// (Source: MeshSequence)
		// JNI OVERLOAD 23, int[]
		// C# OVERLOAD 2, int[]
		// int[] getElemEntity(int elemNum, int vertNum)
		// VBA getElemEntity(_int, _int)
		// (Source: MeshSequence)
		// JNI OVERLOAD 24, int[]
		// C# OVERLOAD 3, int[]
		// int[] getElemEntity(String meshPart, int elemNum, int vertNum)
		// VBA getElemEntity(_string, _int, _int)
		// (Source: MeshSequence)
		public int[] getElemEntity([Optional] object o1, [Optional] object o2, [Optional] object o3){
			// Same accepted shapes as getElem, but the flat int[] result is returned without
			// conversion.
			if(o1 is String && o2 is System.Reflection.Missing && o3 is System.Reflection.Missing)
				return r.getElemEntity((string)o1);
			if(o1 is String && (o2 is Int32 || o2 is Int16) && (o3 is Int32 || o3 is Int16))
				return r.getElemEntity((string)o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3));
			// The parameterless and integer-only forms listed above are not dispatched and land
			// here.
			throw new System.ArgumentException("Invalid argument type for function: MeshSequence.getElemEntity");
		}
		// JNI OVERLOAD 25, int[]
		// C# OVERLOAD 0, int[]
		// int[] getGeomEntities(String type)
		// VBA getGeomEntities(_string)
		// (Source: MeshSequence)
		public int[] getGeomEntities(string type){
			return r.getGeomEntities(type);
		}
		// JNI OVERLOAD 26, double
		// C# OVERLOAD 0, double
		// double getMaxGrowthRate()
		// VBA getMaxGrowthRate
		// (Source: MeshSequence)
		public double getMaxGrowthRate(){
			return r.getMaxGrowthRate();
		}
		// JNI OVERLOAD 27, double
		// C# OVERLOAD 0, double
		// double getMaxVolume()
		// VBA getMaxVolume
		// (Source: MeshSequence)
		// JNI OVERLOAD 28, double
		// C# OVERLOAD 1, double
		// double getMaxVolume(String meshPart)
		// VBA getMaxVolume(_string)
		// (Source: MeshSequence)
		public double getMaxVolume([Optional] object o1){
			// Pattern shared by the statistics getters below: an omitted argument calls the
			// whole-mesh overload, and a string restricts the call to that mesh part.
			if(o1 is System.Reflection.Missing)
				return r.getMaxVolume();
			// String and string are the same type in C#; an explicit null is not a string and
			// throws.
			if(o1 is String)
				return r.getMaxVolume((string)o1);
			throw new System.ArgumentException("Invalid argument type for function: MeshSequence.getMaxVolume");
		}
		// JNI OVERLOAD 29, double
		// C# OVERLOAD 0, double
		// double getMeanGrowthRate()
		// VBA getMeanGrowthRate
		// (Source: MeshSequence)
		public double getMeanGrowthRate(){
			return r.getMeanGrowthRate();
		}
		// JNI OVERLOAD 30, double
		// C# OVERLOAD 0, double
		// double getMeanQuality()
		// VBA getMeanQuality
		// (Source: MeshSequence)
		// JNI OVERLOAD 31, double
		// C# OVERLOAD 1, double
		// double getMeanQuality(String meshpart)
		// VBA getMeanQuality(_string)
		// (Source: MeshSequence)
		public double getMeanQuality([Optional] object o1){
			if(o1 is System.Reflection.Missing)
				return r.getMeanQuality();
			if(o1 is String)
				return r.getMeanQuality((string)o1);
			throw new System.ArgumentException("Invalid argument type for function: MeshSequence.getMeanQuality");
		}
		// JNI OVERLOAD 32, double
		// C# OVERLOAD 0, double
		// double getMinQuality()
		// VBA getMinQuality
		// (Source: MeshSequence)
		// JNI OVERLOAD 33, double
		// C# OVERLOAD 1, double
		// double getMinQuality(String meshpart)
		// VBA getMinQuality(_string)
		// (Source: MeshSequence)
		public double getMinQuality([Optional] object o1){
			if(o1 is System.Reflection.Missing)
				return r.getMinQuality();
			if(o1 is String)
				return r.getMinQuality((string)o1);
			throw new System.ArgumentException("Invalid argument type for function: MeshSequence.getMinQuality");
		}
		// JNI OVERLOAD 34, double
		// C# OVERLOAD 0, double
		// double getMinVolume()
		// VBA getMinVolume
		// (Source: MeshSequence)
		// JNI OVERLOAD 35, double
		// C# OVERLOAD 1, double
		// double getMinVolume(String meshPart)
		// VBA getMinVolume(_string)
		// (Source: MeshSequence)
		public double getMinVolume([Optional] object o1){
			if(o1 is System.Reflection.Missing)
				return r.getMinVolume();
			if(o1 is String)
				return r.getMinVolume((string)o1);
			throw new System.ArgumentException("Invalid argument type for function: MeshSequence.getMinVolume");
		}
		// JNI OVERLOAD 36, int
		// C# OVERLOAD 0, int
		// int getNumElem()
		// VBA getNumElem
		// (Source: MeshSequence)
		// JNI OVERLOAD 37, int
		// C# OVERLOAD 1, int
		// int getNumElem(String meshPart)
		// VBA getNumElem(_string)
		// (Source: MeshSequence)
		public int getNumElem([Optional] object o1){
			if(o1 is System.Reflection.Missing)
				return r.getNumElem();
			if(o1 is String)
				return r.getNumElem((string)o1);
			throw new System.ArgumentException("Invalid argument type for function: MeshSequence.getNumElem");
		}
		// JNI OVERLOAD 38, int
		// C# OVERLOAD 0, int
		// int getNumVertex()
		// VBA getNumVertex
		// (Source: MeshSequence)
		public int getNumVertex(){
			return r.getNumVertex();
		}
		// JNI OVERLOAD 39, int[]
		// C# OVERLOAD 0, int[]
		// int[] getQualityDistr(int numDiv)
		// VBA getQualityDistr(_int)
		// (Source: MeshSequence)
		// JNI OVERLOAD 40, int[]
		// C# OVERLOAD 1, int[]
		// int[] getQualityDistr(String meshpart, int numDiv)
		// VBA getQualityDistr(_string, _int)
		// (Source: MeshSequence)
		public int[] getQualityDistr([Optional] object o1, [Optional] object o2){
			// The integer-only form requires the second argument to be omitted. A division count
			// with a trailing extra argument throws.
			if((o1 is Int32 || o1 is Int16) && o2 is System.Reflection.Missing)
				return r.getQualityDistr(System.Convert.ToInt32(o1));
			// The mesh part must come first. For example, ("tet", 10) asks for 10 divisions of
			// that part, while (10, "tet") throws.
			if(o1 is String && (o2 is Int32 || o2 is Int16))
				return r.getQualityDistr((string)o1, System.Convert.ToInt32(o2));
			throw new System.ArgumentException("Invalid argument type for function: MeshSequence.getQualityDistr");
		}
		// JNI OVERLOAD 41, int
		// C# OVERLOAD 0, int
		// int getSDim()
		// VBA getSDim
		// (Source: MeshSequence)
		public int getSDim(){
			return r.getSDim();
		}
		// JNI OVERLOAD 42, String[]
		// C# OVERLOAD 0, String[]
		// String[] getTypes()
		// VBA getTypes
		// (Source: MeshSequence)
		public string[] getTypes(){
			return r.getTypes();
		}
		// JNI OVERLOAD 43, double[]
		// C# OVERLOAD 0, double[]
		// double[] getVertex()
		// VBA getVertex
		// (Source: MeshSequence)
		// JNI OVERLOAD 44, double[]
		// C# OVERLOAD 1, double[]
		// double[] getVertex(int elemNum, int edgeNum)
		// VBA getVertex(_int, _int)
		// (Source: MeshSequence)
		// JNI OVERLOAD 0, double[,]
		// C# OVERLOAD 0, double[,]
		// double[][] getVertex()
		// VBA !!!double[]()
		// (Source: MeshStatistics)
		// JNI OVERLOAD 1, double[][]
		// C# OVERLOAD 1, double[][]
		// double[][] getVertex(int elemNum, int edgeNum)
		// VBA !!!double[]()
		// (Source: MeshStatistics)
		public double[,] getVertex([Optional] object o1, [Optional] object o2){
			// An omitted first argument selects getVertex() even if a second argument is supplied;
			// o2 is not inspected here.
			if(o1 is System.Reflection.Missing)
				return ConvertUtils.ja2a(r.getVertex());
			// Both indices must be present and integral. A single index throws.
			if((o1 is Int32 || o1 is Int16) && (o2 is Int32 || o2 is Int16))
				return ConvertUtils.ja2a(r.getVertex(System.Convert.ToInt32(o1), System.Convert.ToInt32(o2)));
			throw new System.ArgumentException("Invalid argument type for function: MeshSequence.getVertex");
		}
		// JNI OVERLOAD 45, double
		// C# OVERLOAD 0, double
		// double getVolume()
		// VBA getVolume
		// (Source: MeshSequence)
		// JNI OVERLOAD 46, double
		// C# OVERLOAD 1, double
		// double getVolume(String meshPart)
		// VBA getVolume(_string)
		// (Source: MeshSequence)
		public double getVolume([Optional] object o1){
			if(o1 is System.Reflection.Missing)
				return r.getVolume();
			if(o1 is String)
				return r.getVolume((string)o1);
			throw new System.ArgumentException("Invalid argument type for function: MeshSequence.getVolume");
		}
		// JNI OVERLOAD 47, bool
		// C# OVERLOAD 0, bool
		// boolean hasProblems()
		// VBA hasProblems
		// (Source: MeshSequence)
		public bool hasProblems(){
			return r.hasProblems();
		}
		// JNI OVERLOAD 48, bool
		// C# OVERLOAD 0, bool
		// boolean hasSecondOrderElements()
		// VBA hasSecondOrderElements
		// (Source: MeshSequence)
		public bool hasSecondOrderElements(){
			return r.hasSecondOrderElements();
		}
		// JNI OVERLOAD 6, GeomInfo
		// C# OVERLOAD 0, GeomInfo
		// GeomInfo info()
		// VBA info
		// (Source: MeshStatistics)
		public GeomInfo info(){
			// The geometry info is wrapped as GeomInfoImpl. info and infoCurrent differ only in
			// which wrapped call they make.
			VelteLix.GeomInfo wr = r.info();
			GeomInfo nr = new GeomInfoImpl(wr);
			return nr;
		}
		// JNI OVERLOAD 7, GeomInfo
		// C# OVERLOAD 0, GeomInfo
		// GeomInfo infoCurrent()
		// VBA infoCurrent
		// (Source: MeshStatistics)
		public GeomInfo infoCurrent(){
			VelteLix.GeomInfo wr = r.infoCurrent();
			GeomInfo nr = new GeomInfoImpl(wr);
			return nr;
		}
		// JNI OVERLOAD 49, bool
		// C# OVERLOAD 0, bool
		// boolean isAutomatic()
		// VBA isAutomatic
		// (Source: MeshSequence)
		public bool isAutomatic(){
			return r.isAutomatic();
		}
		// JNI OVERLOAD 8, bool
		// C# OVERLOAD 0, bool
		// boolean isComplete()
		// VBA isComplete
		// (Source: MeshStatistics)
		public bool isComplete(){
			return r.isComplete();
		}
		// JNI OVERLOAD 9, bool
		// C# OVERLOAD 0, bool
		// boolean isEmpty()
		// VBA isEmpty
		// (Source: MeshStatistics)
		public bool isEmpty(){
			return r.isEmpty();
		}
		// JNI OVERLOAD 10, String[]
		// C# OVERLOAD 0, String[]
		// String[] problems()
		// VBA problems
		// (Source: MeshStatistics)
		public string[] problems(){
			return r.problems();
		}
		// JNI OVERLOAD 50, void
		// C# OVERLOAD 0, void
		// void run()
		// VBA run
		// (Source: MeshSequence)
		// JNI OVERLOAD 51, void
		// C# OVERLOAD 1, void
		// void run(String feature)
		// VBA run(_string)
		// (Source: MeshSequence)
		public void run([Optional] object o1){
			// An omitted argument runs the whole sequence, and a string runs up to the named
			// feature. Each branch returns at once, so the throw is reached only for other types.
			if(o1 is System.Reflection.Missing){
				r.run();
				return;
			}
			// An explicit null is neither Missing nor a string, so it does not run anything and
			// throws.
			if(o1 is String){
				r.run((string)o1);
				return;
			}
			throw new System.ArgumentException("Invalid argument type for function: MeshSequence.run");
		}
		// JNI OVERLOAD 52, void
		// C# OVERLOAD 0, void
		// void runCurrent()
		// VBA runCurrent
		// (Source: MeshSequence)
		public void runCurrent(){
			r.runCurrent();
		}
		// JNI OVERLOAD 11, MeshStatistics
		// C# OVERLOAD 0, MeshStatistics
		// MeshStatistics stat()
		// VBA stat
		// (Source: MeshStatistics)
		public MeshStatistics stat(){
			// The statistics object is wrapped as MeshStatisticsImpl, a separate wrapper from this
			// sequence.
			VelteLix.MeshStatistics wr = r.stat();
			MeshStatistics nr = new MeshStatisticsImpl(wr);
			return nr;
		}
		// JNI OVERLOAD 12, ModelEntity
		// C# OVERLOAD 0, ModelEntity
		// ModelEntity active(boolean flag)
		// VBA active(_boolean)
		// (Source: ModelEntity)
		public ModelEntity active(bool flag){
			// Like the selection wrapper, ModelEntity members return a ModelEntityImpl rather than
			// this MeshSequenceImpl.
			VelteLix.ModelEntity wr = ((VelteLix.ModelEntity)r).active(flag);
			ModelEntity nr = new ModelEntityImpl(wr);
			return nr;
		}
		// JNI OVERLOAD 13, null
		// C# OVERLOAD 0, null
		// AUTO-CREATE of author property.
		// JNI OVERLOAD 13, string
		// C# OVERLOAD 0, string
		// String author()
		// VBA author
		// (Source: ModelEntity)
		public string get_author(){
			return ((VelteLix.ModelEntity)r).author();
		}
		// JNI OVERLOAD 14, ModelEntity
		// C# OVERLOAD 0, ModelEntity
		// ModelEntity author(String name)
		// VBA author(_string)
		// (Source: ModelEntity)
		public ModelEntity author(string name){
			VelteLix.ModelEntity wr = ((VelteLix.ModelEntity)r).author(name);
			ModelEntity nr = new ModelEntityImpl(wr);
			return nr;
		}
		// JNI OVERLOAD 15, null
		// C# OVERLOAD 0, null
		// AUTO-CREATE of comments property.
		// JNI OVERLOAD 15, string
		// C# OVERLOAD 0, string
		// String comments()
		// VBA comments
		// (Source: ModelEntity)
		public string get_comments(){
			return ((VelteLix.ModelEntity)r).comments();
		}
		// JNI OVERLOAD 16, ModelEntity
		// C# OVERLOAD 0, ModelEntity
		// ModelEntity comments(String comment)
		// VBA comments(_string)
		// (Source: ModelEntity)
		public ModelEntity comments(string comment){
			VelteLix.ModelEntity wr = ((VelteLix.ModelEntity)r).comments(comment);
			ModelEntity nr = new ModelEntityImpl(wr);
			return nr;
		}
		// JNI OVERLOAD 17, string
		// C# OVERLOAD 0, string
		// String dateCreated()
		// VBA dateCreated
		// (Source: ModelEntity)
		public string dateCreated(){
			return ((VelteLix.ModelEntity)r).dateCreated();
		}
		// JNI OVERLOAD 18, string
		// C# OVERLOAD 0, string
		// String dateModified()
		// VBA dateModified
		// (Source: ModelEntity)
		public string dateModified(){
			return ((VelteLix.ModelEntity)r).dateModified();
		}
		// JNI OVERLOAD 19, string
		// C# OVERLOAD 0, string
		// String docMarker()
		// VBA docMarker
		// (Source: ModelEntity)
		// JNI OVERLOAD 20, string
		// C# OVERLOAD 1, string
		// String docMarker(String category)
		// VBA docMarker(_string)
		// (Source: ModelEntity)
		public string docMarker([Optional] object o1){
			// Omitted selects docMarker(), a string selects docMarker(category), and null or other
			// types throw.
			if(o1 is System.Reflection.Missing)
				return ((VelteLix.ModelEntity)r).docMarker();
			if(o1 is string)
				return ((VelteLix.ModelEntity)r).docMarker((string)o1);
			throw new System.ArgumentException("Invalid argument type for function: MeshSequence.docMarker");
		}
		// JNI OVERLOAD 21, string
		// C# OVERLOAD 0, string
		// String help()
		// VBA help
		// (Source: ModelEntity)
		// JNI OVERLOAD 22, string
		// C# OVERLOAD 1, string
		// String help(String category)
		// VBA help(_string)
		// (Source: ModelEntity)
		public string help([Optional] object o1){
			// Same dispatch as docMarker for the help text.
			if(o1 is System.Reflection.Missing)
				return ((VelteLix.ModelEntity)r).help();
			if(o1 is string)
				return ((VelteLix.ModelEntity)r).help((string)o1);
			throw new System.ArgumentException("Invalid argument type for function: MeshSequence.help");
		}
		// JNI OVERLOAD 23, string
		// C# OVERLOAD 0, string
		// String icon()
		// VBA icon
		// (Source: ModelEntity)
		public string icon(){
			return ((VelteLix.ModelEntity)r).icon();
		}
		// JNI OVERLOAD 24, bool
		// C# OVERLOAD 0, bool
		// boolean isActive()
		// VBA isActive
		// (Source: ModelEntity)
		public bool isActive(){
			return ((VelteLix.ModelEntity)r).isActive();
		}
		// JNI OVERLOAD 25, null
		// C# OVERLOAD 0, null
		// AUTO-CREATE of label property.
		// JNI OVERLOAD 25, string
		// C# OVERLOAD 0, string
		// String label()
		// VBA label
		// (Source: ModelEntity)
		public string get_label(){
			return ((VelteLix.ModelEntity)r).label();
		}
		// JNI OVERLOAD 26, void
		// C# OVERLOAD 0, void
		// void label(String label)
		// VBA label(_string)
		// (Source: ModelEntity)
		public ModelEntity label(string label){
			// The returned wrapper exposes only ModelEntity members; further sequence calls need
			// the original object.
			VelteLix.ModelEntity wr = ((VelteLix.ModelEntity)r).label(label);
			ModelEntity nr = new ModelEntityImpl(wr);
			return nr;
		}
		// JNI OVERLOAD 27, string
		// C# OVERLOAD 0, string
		// String lastModifiedBy()
		// VBA lastModifiedBy
		// (Source: ModelEntity)
		public string lastModifiedBy(){
			return ((VelteLix.ModelEntity)r).lastModifiedBy();
		}
		// JNI OVERLOAD 26, null
		// C# OVERLOAD 0, null
		// AUTO-CREATE of model property.
		// JNI OVERLOAD 28, string
		// C# OVERLOAD 0, string
		// String model()
		// VBA model
		// (Source: ModelEntity)
		public string get_model(){
			return ((VelteLix.ModelEntity)r).model();
		}
		// JNI OVERLOAD 29, void
		// C# OVERLOAD 0, void
		// void model(String modelTag)
		// VBA model(_string)
		// (Source: ModelEntity)
		public ModelEntity model(string modelTag){
			VelteLix.ModelEntity wr = ((VelteLix.ModelEntity)r).model(modelTag);
			ModelEntity nr = new ModelEntityImpl(wr);
			return nr;
		}
		// JNI OVERLOAD 27, null
		// C# OVERLOAD 0, null
		// AUTO-CREATE of name property.
		// JNI OVERLOAD 30, string
		// C# OVERLOAD 0, string
		// String name()
		// VBA name
		// (Source: ModelEntity)
		public string get_name(){
			return ((VelteLix.ModelEntity)r).name();
		}
		// JNI OVERLOAD 31, void
		// C# OVERLOAD 0, void
		// void name(String)
		// VBA name(_string)
		// (Source: ModelEntity)
		public ModelEntity name(string arg0){
			VelteLix.ModelEntity wr = ((VelteLix.ModelEntity)r).name(arg0);
			ModelEntity nr = new ModelEntityImpl(wr);
			return nr;
		}
		// JNI OVERLOAD 32, void
		// C# OVERLOAD 0, void
		// void resetAuthor(String name)
		// VBA resetAuthor(_string)
		// (Source: ModelEntity)
		public ModelEntity resetAuthor(string name){
			VelteLix.ModelEntity wr = ((VelteLix.ModelEntity)r).resetAuthor(name);
			ModelEntity nr = new ModelEntityImpl(wr);
			return nr;
		}
		// JNI OVERLOAD 33, string
		// C# OVERLOAD 0, string
		// String scope()
		// VBA scope
		// (Source: ModelEntity)
		public string scope(){
			return ((VelteLix.ModelEntity)r).scope();
		}
		// JNI OVERLOAD 28, null
		// C# OVERLOAD 0, null
		// AUTO-CREATE of tag property.
		// JNI OVERLOAD 34, string
		// C# OVERLOAD 0, string
		// String tag()
		// VBA tag
		// (Source: ModelEntity)
		public string get_tag(){
			return ((VelteLix.ModelEntity)r).tag();
		}
		// JNI OVERLOAD 35, void
		// C# OVERLOAD 0, void
		// void tag(String tag)
		// VBA tag(_string)
		// (Source: ModelEntity)
		public ModelEntity tag(string tag){
			VelteLix.ModelEntity wr = ((VelteLix.ModelEntity)r).tag(tag);
			ModelEntity nr = new ModelEntityImpl(wr);
			return nr;
		}
		// JNI OVERLOAD 36, long
		// C# OVERLOAD 0, long
		// long timeCreated()
		// VBA timeCreated
		// (Source: ModelEntity)
		public long timeCreated(){
			return ((VelteLix.ModelEntity)r).timeCreated();
		}
		// JNI OVERLOAD 37, long
		// C# OVERLOAD 0, long
		// long timeModified()
		// VBA timeModified
		// (Source: ModelEntity)
		public long timeModified(){
			return ((VelteLix.ModelEntity)r).timeModified();
		}
		// JNI OVERLOAD 29, null
		// C# OVERLOAD 0, null
		// AUTO-CREATE of version property.
		// JNI OVERLOAD 38, string
		// C# OVERLOAD 0, string
		// String version()
		// VBA version
		// (Source: ModelEntity)
		public string get_version(){
			return ((VelteLix.ModelEntity)r).version();
		}
		// JNI OVERLOAD 39, void
		// C# OVERLOAD 0, void
		// void version(String version)
		// VBA version(_string)
		// (Source: ModelEntity)
		public ModelEntity version(string version){
			VelteLix.ModelEntity wr = ((VelteLix.ModelEntity)r).version(version);
			ModelEntity nr = new ModelEntityImpl(wr);
			return nr;
		}
		// JNI OVERLOAD 0, null
		// This special method is needed for AbstractCollection constructors
		// in order to keep the emulated _global_this references separate
		// when mixing instances in the same array.
		public override string ToString(){
			// The text comes from the wrapped object.
			return r.ToString();
		}
		// JNI OVERLOAD 0, int
		// C# OVERLOAD 0, int
		// Make a _global_this reference dependent hash based on implementation object r.
		public override int GetHashCode(){
			// The hash follows the wrapped object so that it stays consistent with Equals.
			return r.GetHashCode();
		}
		// JNI OVERLOAD 0, bool
		// C# OVERLOAD 0, bool
		// Override Object equals() to shallow compare emulated JS objects
		// Dont sweat the stupid cast, it's because we don't know the correct type
		public override bool Equals(object obj){
			// Only another MeshSequenceImpl can compare equal, even if some other wrapper type
			// holds the same object.
			MeshSequenceImpl other = obj as MeshSequenceImpl;
			if(other == null) return false;
			// Equality is delegated to the wrapped sequences, so separate wrappers of one sequence
			// compare equal.
			return r.Equals(other.r);
		}
		// JNI OVERLOAD 40, PrimitiveModelEntity
		// C# OVERLOAD 0, PrimitiveModelEntity
		// PrimitiveModelEntity getContainer()
		// VBA getContainer
		// (Source: PrimitiveModelEntity)
		public PrimitiveModelEntity getContainer(){
			// The cast throws InvalidCastException if the sequence is not a PrimitiveModelEntity.
			VelteLix.PrimitiveModelEntity wr = ((VelteLix.PrimitiveModelEntity)r).getContainer();
			PrimitiveModelEntity nr = new PrimitiveModelEntityImpl(wr);
			return nr;
		}
		// JNI OVERLOAD 41, String
		// C# OVERLOAD 0, String
		// String getDisplayString()
		// VBA getDisplayString
		// (Source: PrimitiveModelEntity)
		public string getDisplayString(){
			return ((VelteLix.PrimitiveModelEntity)r).getDisplayString();
		}
	}
}
