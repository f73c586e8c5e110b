/*
 * Declares the dual COM interface for a geometry sequence. Paired get_ and plain members read and
 * change its settings. create, feature and selection reach the features and selections it holds.
 * The run members take either no argument or a feature tag. The edge, face, count and adjacency
 * queries return arrays keyed by entity index. Setters that return GeomSequence allow chained
 * calls, while void setters end a chain. Because the interface is dual, COM clients can bind by
 * name or through the vtable, so its Guid and member order must stay fixed once clients depend on
 * them.
 */
using System;
using System.Runtime.InteropServices;
namespace FenteVo
{
    /// <summary>
    /// FenteVo.GeomSequence
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("8cda16ba-93a4-4e01-8436-585b3e32d563")]
    public interface GeomSequence
    {
        /// <summary>
        /// Each setting has a get_ member that reads the value and a same-named member that takes
        /// the new one, as with get_absRepairTol and absRepairTol. Where the setter is void,
        /// nothing can be chained after it.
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
        /// The array is passed by ref, so the callee may replace the caller's reference. move
        /// handles both of its arrays the same way.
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
        /// <summary>
        /// run is void, whereas get_run, runAll, runCurrent and runPre return GeomSequence, so only
        /// these four can start a chain.
        /// </summary>
        void run();
        GeomSequence get_run(string fTag);
        GeomSequence runAll();
        GeomSequence runCurrent();
        GeomSequence runPre(string fTag);
        /// <summary>
        /// Each argument carries [Optional] and is typed object, so callers may omit any of them
        /// and no value is checked at compile time.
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
        /// Edge queries share the shape (int edge, ref double[] s). edgeParamRange needs only the
        /// index, and edgeMaxFaceAngle takes three int arrays by ref instead.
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
        /// Adjacency queries come in pairs. Each 1 form takes fromDim and toDim and returns int[,],
        /// and each 2 form adds fromIdx and returns int[]. The Ext and Orient variants keep the
        /// same shapes.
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
        /// From here the setters return ModelEntity, so a chained call after label, tag or author
        /// continues on ModelEntity's members rather than GeomSequence's.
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
        /// Redeclaring ToString, GetHashCode and Equals puts them in the COM-visible member list. A
        /// C# implementer satisfies them with its inherited object members unless it defines its
        /// own.
        /// </summary>
        string ToString();
        int GetHashCode();
        bool Equals(Object obj);
        PrimitiveModelEntity getContainer();
        string getDisplayString();
    }
}
