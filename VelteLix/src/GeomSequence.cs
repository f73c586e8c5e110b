
/*
 * Geometry sequence contract that combines GeomInfo queries with the feature list, named
 * selections, measurement, file loading and linking, export, units, repair tolerances and run
 * control. Most settings come as getter and setter pairs. The setters that return GeomSequence can
 * be chained, while the setters for filename, repairTolType, repairTol and absRepairTol return
 * void.
 */
namespace VelteLix
{
    public interface GeomSequence : GeomContainer, GeomInfo, ModelEntity, PrimitiveModelEntity
    {
        //
        // VelteLix.GeomSequence methods
        //

        string angularUnit();
        GeomSequence angularUnit(string angularUnit);
        ModelParam inputParam();
        GeomSequence axisymmetric(bool isaxi);
        string current();
        GeomDefeature defeaturing(string tag);
        void delete(string [] obj);
        bool loaded();
        bool linked();
        GeomFeature create(string tag, string type);
        string filename();
        void filename(string filename);
        string tagInFile();
        GeomSequence tagInFile(string tag);
        string labelInFile();
        string versionInFile();
        string dateModifiedInFile();
        string commentsInFile();
        void reload();
        void relink();
        /// <summary>
        /// export() returns a GeomExport settings object, while export(filename) and
        /// exportFinal(filename) return a string.
        /// </summary>
        GeomExport export();
        string export(string filename);
        string exportFinal(string filename);
        GeomFeatureList feature();
        GeomFeature feature(string fTag);
        string geomRep();
        GeomSequence geomRep(string geomrep);
        string autoRebuild();
        GeomSequence autoRebuild(string auto);
        double geomScaleFactor();
        void insertFile(string filename, string sequencename);
        void insertSequence(string modeltag, string sequencename);
        bool isAxisymmetric();
        string lengthUnit();
        GeomSequence lengthUnit(string lengthUnit);
        GeomObject obj(string name);
        string[] objectNames();
        ModelParam localParam();
        string repairTolType();
        void repairTolType(string repairtoltype);
        double repairTol();
        void repairTol(double repairtol);
        double absRepairTol();
        void absRepairTol(double absrepairtol);
        /// <summary>
        /// run() returns void, while run(fTag), runCurrent, runPre and runAll return the sequence,
        /// so only those run calls can be chained.
        /// </summary>
        void run();
        GeomSequence run(string fTag);
        GeomSequence runCurrent();
        GeomSequence runPre(string fTag);
        /// <summary>
        /// scale takes either a double[] factor or a single double factor, each with a center
        /// array; move takes a distance array for the named objects.
        /// </summary>
        void scale(string[] obj, double[] factor, double[] center);
        void scale(string[] obj, double factor, double[] center);
        bool scaleUnitValue();
        GeomSequence scaleUnitValue(bool scale);
        GeomObjectSelectionFeatureList selection();
        GeomObjectSelectionFeature selection(string selTag);
        void setGeom(string fileName);
        GeomSequence stepInto(string partInstanceTag);
        GeomMeasure measure();
        GeomMeasureFinal measureFinal();
        void move(string[] obj, double[] dist);
        GeomSequence runAll();
    		 bool partVariant();
		 GeomSequence partVariant(bool isPartVariant);
		 string[] problems();
};
};
