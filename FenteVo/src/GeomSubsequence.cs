/*
 * Declares a dual COM interface with the same members, in the same order, as GeomSequence, under
 * its own Guid. Its setters, its run members and stepInto return GeomSequence, not
 * GeomSubsequence, so the first chained call moves the caller onto the GeomSequence interface.
 * Vtable layout follows member order, so adding, removing or reordering members here would break
 * clients bound early to this Guid.
 */
using System;
using System.Runtime.InteropServices;
namespace FenteVo
{
    /// <summary>
    /// FenteVo.GeomSubsequence
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("b4c63ef6-7964-4118-89b7-1a8efc8eb208")]
    public interface GeomSubsequence
    {
        /// <summary>
        /// As in GeomSequence, each setting has a get_ reader and a same-named setter.
        /// absRepairTol, repairTol and repairTolType are void and end any chain.
        /// </summary>
        double get_absRepairTol();
        void absRepairTol(double absrepairtol);
        string get_angularUnit();
        GeomSequence angularUnit(string angularUnit);
        string get_autoRebuild();
        GeomSequence autoRebuild(string auto);
        GeomSequence axisymmetric(bool isaxi);
        string commentsInFile();
        GeomFeature create(string tag, string type);
        string current();
        string dateModifiedInFile();
        GeomDefeature defeaturing(string tag);
        /// <summary>
        /// delete and move take their arrays by ref, so after the call the caller's variables may
        /// point at arrays the callee supplied.
        /// </summary>
        void delete(ref string[] obj);
        GeomExport export();
        string get_export(string filename);
        string exportFinal(string filename);
        GeomFeatureList feature();
        GeomFeature get_feature(string fTag);
        string get_filename();
        void filename(string filename);
        string get_geomRep();
        GeomSequence geomRep(string geomrep);
        double geomScaleFactor();
        ModelParam inputParam();
        void insertFile(string filename, string sequencename);
        void insertSequence(string modeltag, string sequencename);
        bool isAxisymmetric();
        string labelInFile();
        string get_lengthUnit();
        GeomSequence lengthUnit(string lengthUnit);
        bool linked();
        bool loaded();
        ModelParam localParam();
        GeomMeasure measure();
        GeomMeasureFinal measureFinal();
        void move(ref string[] obj, ref double[] dist);
        GeomObject obj(string name);
        string[] objectNames();
        bool get_partVariant();
        GeomSequence partVariant(bool isPartVariant);
        string[] problems();
        void relink();
        void reload();
        double get_repairTol();
        void repairTol(double repairtol);
        string get_repairTolType();
        void repairTolType(string repairtoltype);
        void run();
        GeomSequence get_run(string fTag);
        GeomSequence runAll();
        GeomSequence runCurrent();
        GeomSequence runPre(string fTag);
        /// <summary>
        /// scale, docMarker and help take [Optional] object arguments, so any of them may be left
        /// out and type checks fall to the implementation.
        /// </summary>
        void scale([Optional] Object o1, [Optional] Object o2, [Optional] Object o3);
        bool get_scaleUnitValue();
        GeomSequence scaleUnitValue(bool scale);
        GeomObjectSelectionFeatureList selection();
        GeomObjectSelectionFeature get_selection(string selTag);
        void setGeom(string fileName);
        GeomSequence stepInto(string partInstanceTag);
        string get_tagInFile();
        GeomSequence tagInFile(string tag);
        string versionInFile();
        void check();
        /// <summary>
        /// Edge queries share the shape (int edge, ref double[] s) and face queries the shape (int
        /// face, ref double[,] param). edgeParamRange and faceParamRange take only the index.
        /// </summary>
        double[] edgeCurvature(int edge, ref double[] s);
        double[,] edgeDDDX(int edge, ref double[] s);
        double[,] edgeDDX(int edge, ref double[] s);
        double[,] edgeDX(int edge, ref double[] s);
        double[] edgeMaxFaceAngle(ref int[] edge, ref int[] face1, ref int[] face2);
        double[,] edgeNormal(int edge, ref double[] s);
        double[] edgeParamRange(int edge);
        double[] edgeTorsion(int edge, ref double[] s);
        double[,] edgeX(int edge, ref double[] featureTag);
        bool exists();
        double[] faceGaussCurvature(int face, ref double[,] param);
        double[] faceMeanCurvature(int face, ref double[,] param);
        double[,] faceNormal(int face, ref double[,] param);
        double[] faceParamRange(int face);
        double[,] faceX(int face, ref double[,] param);
        /// <summary>
        /// The 1 forms return int[,] from fromDim and toDim alone, and the 2 forms add fromIdx and
        /// return int[]. getAdjSparse takes only the 1 form's inputs.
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
        /// <summary>
        /// getNEntities and getNEntitiesMesh return int[], while the other getN members return a
        /// single int.
        /// </summary>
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
        /// The setters below hand back ModelEntity, so chaining after them leaves both this
        /// interface and GeomSequence.
        /// </summary>
        ModelEntity active(bool flag);
        string get_author();
        ModelEntity author(string name);
        string get_comments();
        ModelEntity comments(string comment);
        string dateCreated();
        string dateModified();
        string docMarker([Optional] Object o1);
        string help([Optional] Object o1);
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
        /// ToString, GetHashCode and Equals are listed so COM clients can reach them. A C# class
        /// implementing the interface meets them with its object members.
        /// </summary>
        string ToString();
        int GetHashCode();
        bool Equals(Object obj);
        PrimitiveModelEntity getContainer();
        string getDisplayString();
    }
}
