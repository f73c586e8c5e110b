/*
 * Exposes a VelteLix.GeomSubsequence to COM clients by forwarding every call to the wrapped object
 * r. Members are grouped by the VelteLix interface they reach (GeomSequence, GeomInfo,
 * ModelEntity, PrimitiveModelEntity), and the members in each group cast r to that interface
 * before calling it. VelteLix objects that come back are wrapped in a new FenteVo Impl object,
 * two-dimensional array results pass through ConvertUtils, and other values are returned
 * unchanged. Methods that take optional object arguments choose a VelteLix overload from the
 * runtime types of those arguments. The wrapper holds no state besides r, so its text, hash and
 * equality all come from the wrapped object.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace FenteVo
{
    /// <summary>
    /// ClassInterfaceType.None means no class interface is generated, so COM clients reach these
    /// members only through the interfaces the class implements. The constructor is internal and
    /// there is no public parameterless one, so COM cannot create this class directly; instances
    /// come only from code in this assembly.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class GeomSubsequenceImpl : GeomSubsequence
    { 
        //--------------------------------
        // private properties
        //--------------------------------

        private VelteLix.GeomSubsequence r;

        //--------------------------------
        // Constructor
        //--------------------------------

        /**
        * Constructs an GeomSubsequenceImpl
        */
        internal GeomSubsequenceImpl(VelteLix.GeomSubsequence r)
        {
            // Every member dereferences r and nothing ever reassigns it, so the wrapper must be
            // built around a non-null object and stays bound to that object for its whole life.
            this.r = r;
        }

        //--------------------------------
        // Methods
        //--------------------------------
                     
        //
        // VelteLix.GeomSequence
        //
        public double get_absRepairTol()
        {
            // Cast casts on r are checked at run time. If the wrapped object does not implement
            // the target interface, the call throws InvalidCastException before anything is
            // forwarded. Readers use a get_ prefix, while the setter of the same value keeps the
            // bare name.
            return ((VelteLix.GeomSequence)r).absRepairTol();
        }

        /// <summary>
        /// This setter returns nothing, unlike the setters below that return a wrapper for
        /// chaining.
        /// </summary>
        public void absRepairTol(double absrepairtol)
        {
            ((VelteLix.GeomSequence)r).absRepairTol(absrepairtol);
        }

        public string get_angularUnit()
        {
            return ((VelteLix.GeomSequence)r).angularUnit();
        }

        public GeomSequence angularUnit(string angularUnit)
        {
            // The VelteLix result is wrapped as a GeomSequenceImpl, not a GeomSubsequenceImpl, so
            // the caller gets only the GeomSequence interface. Each call makes a new wrapper, so
            // two calls return distinct objects that compare equal only through the wrapped
            // objects' Equals.
            VelteLix.GeomSequence theComObj1 = ((VelteLix.GeomSequence)r).angularUnit(angularUnit);
			GeomSequence theComObj2 = new GeomSequenceImpl(theComObj1);
            return theComObj2;
        }

        public string get_autoRebuild()
        {
            return ((VelteLix.GeomSequence)r).autoRebuild();
        }

        public GeomSequence autoRebuild(string auto)
        {
            VelteLix.GeomSequence theComObj1 = ((VelteLix.GeomSequence)r).autoRebuild(auto);
			GeomSequence theComObj2 = new GeomSequenceImpl(theComObj1);
            return theComObj2;
        }
        
        public GeomSequence axisymmetric(bool isaxi)
        {
            VelteLix.GeomSequence theComObj1 = ((VelteLix.GeomSequence)r).axisymmetric(isaxi);
			GeomSequence theComObj2 = new GeomSequenceImpl(theComObj1);
            return theComObj2;
        }

        public string commentsInFile()
        {
            return ((VelteLix.GeomSequence)r).commentsInFile();
        }
   
        public GeomFeature create(string tag, string type)
        {
            // The new feature is wrapped in a fresh GeomFeatureImpl. tag and type are passed
            // through without any checks here.
            VelteLix.GeomFeature theComObj1 = ((VelteLix.GeomSequence)r).create(tag,type);
			GeomFeature theComObj2 = new GeomFeatureImpl(theComObj1);
            return theComObj2;
        }

        public string current()
        {
            return ((VelteLix.GeomSequence)r).current();
        }

        public string dateModifiedInFile()
        {
            return ((VelteLix.GeomSequence)r).dateModifiedInFile();
        }

        public GeomDefeature defeaturing(string tag)
        {
            VelteLix.GeomDefeature theComObj1 = ((VelteLix.GeomSequence)r).defeaturing(tag);
			GeomDefeature theComObj2 = new GeomDefeatureImpl(theComObj1);
            return theComObj2;
        }
        
        /// <summary>
        /// The array is passed straight to VelteLix. obj itself is never reassigned, so the ref
        /// leaves the caller's variable pointing at the same array; only changes made to its
        /// elements would be seen.
        /// </summary>
        public void delete(ref string[] obj)
        {
            ((VelteLix.GeomSequence)r).delete(obj);
        }

        public GeomExport export()
        {
            VelteLix.GeomExport theComObj1 = ((VelteLix.GeomSequence)r).export();
			GeomExport theComObj2 = new GeomExportImpl(theComObj1);
            return theComObj2;
        }

        /// <summary>
        /// The no-argument export() returns a wrapped GeomExport object. This overload, which takes
        /// a filename, returns the string result of the VelteLix call unchanged.
        /// </summary>
        public string get_export(string filename)
        {
            return ((VelteLix.GeomSequence)r).export(filename);
        }
        
        public string exportFinal(string filename)
        {
            return ((VelteLix.GeomSequence)r).exportFinal(filename);
        }

        public GeomFeatureList feature()
        {
            VelteLix.GeomFeatureList theComObj1 = ((VelteLix.GeomSequence)r).feature();
			GeomFeatureList theComObj2 = new GeomFeatureListImpl(theComObj1);
            return theComObj2;
        }

        /// <summary>
        /// The bare feature() returns the whole list wrapped as GeomFeatureListImpl. This overload
        /// looks up one feature by fTag and wraps just that one.
        /// </summary>
        public GeomFeature get_feature(string fTag)
        {
            VelteLix.GeomFeature theComObj1 = ((VelteLix.GeomSequence)r).feature(fTag);
			GeomFeature theComObj2 = new GeomFeatureImpl(theComObj1);
            return theComObj2;
        }

        public string get_filename()
        {
            return ((VelteLix.GeomSequence)r).filename();
        }

        public void filename(string filename)
        {
            ((VelteLix.GeomSequence)r).filename(filename);
        }

        public string get_geomRep()
        {
            return ((VelteLix.GeomSequence)r).geomRep();
        }

        public GeomSequence geomRep(string geomrep)
        {
            VelteLix.GeomSequence theComObj1 = ((VelteLix.GeomSequence)r).geomRep(geomrep);
			GeomSequence theComObj2 = new GeomSequenceImpl(theComObj1);
            return theComObj2;
        }

        public double geomScaleFactor()
        {
            return ((VelteLix.GeomSequence)r).geomScaleFactor();
        }

        public ModelParam inputParam()
        {
            VelteLix.ModelParam theComObj1 = ((VelteLix.GeomSequence)r).inputParam();
			ModelParam theComObj2 = new ModelParamImpl(theComObj1);
            return theComObj2;
        }

        public void insertFile(string filename, string sequencename)
        {
            ((VelteLix.GeomSequence)r).insertFile(filename, sequencename);
        }
        
        public void insertSequence(string modeltag, string sequencename)
        {
            ((VelteLix.GeomSequence)r).insertSequence(modeltag, sequencename);
        }

        public Boolean isAxisymmetric()
        {
            return ((VelteLix.GeomSequence)r).isAxisymmetric();
        }

        public string labelInFile()
        {
            return ((VelteLix.GeomSequence)r).labelInFile();
        }
    
        public string get_lengthUnit()
        {
            return ((VelteLix.GeomSequence)r).lengthUnit();
        }

        public GeomSequence lengthUnit(string lengthUnit)
        {
            VelteLix.GeomSequence theComObj1 = ((VelteLix.GeomSequence)r).lengthUnit(lengthUnit);
			GeomSequence theComObj2 = new GeomSequenceImpl(theComObj1);
            return theComObj2;
        }        

        public Boolean linked()
        {
            return ((VelteLix.GeomSequence)r).linked();
        }

        public Boolean loaded()
        {
            return ((VelteLix.GeomSequence)r).loaded();
        }

        public ModelParam localParam()
        {
            VelteLix.ModelParam theComObj1 = ((VelteLix.GeomSequence)r).localParam();
			ModelParam theComObj2 = new ModelParamImpl(theComObj1);
            return theComObj2;
        }

        public GeomMeasure measure()
        {
            VelteLix.GeomMeasure theComObj1 = ((VelteLix.GeomSequence)r).measure();
			GeomMeasure theComObj2 = new GeomMeasureImpl(theComObj1);
            return theComObj2;
        }

        public GeomMeasureFinal measureFinal()
        {
            VelteLix.GeomMeasureFinal theComObj1 = ((VelteLix.GeomSequence)r).measureFinal();
			GeomMeasureFinal theComObj2 = new GeomMeasureFinalImpl(theComObj1);
            return theComObj2;
        }

        /// <summary>
        /// Both arrays are forwarded as they are, with no length check between obj and dist. As
        /// with delete, neither ref variable is reassigned here.
        /// </summary>
        public void move(ref string[] obj, ref double[] dist)
        {
            ((VelteLix.GeomSequence)r).move(obj, dist);
        }

        public GeomObject obj(string name)
        {
            VelteLix.GeomObject theComObj1 = ((VelteLix.GeomSequence)r).obj(name);
			GeomObject theComObj2 = new GeomObjectImpl(theComObj1);
            return theComObj2;
        }

        public string[] objectNames()
        {
            return ((VelteLix.GeomSequence)r).objectNames();
        }

        public Boolean get_partVariant()
        {
            return ((VelteLix.GeomSequence)r).partVariant();
        }

        public GeomSequence partVariant(Boolean isPartVariant)
        {
            VelteLix.GeomSequence theComObj1 = ((VelteLix.GeomSequence)r).partVariant(isPartVariant);
			GeomSequence theComObj2 = new GeomSequenceImpl(theComObj1);
            return theComObj2;
        }
    
        public string[] problems()
        {
            return ((VelteLix.GeomSequence)r).problems();
        }

        public void relink()
        {
            ((VelteLix.GeomSequence)r).relink();
        }

        public void reload()
        {
            ((VelteLix.GeomSequence)r).reload();
        }

        public double get_repairTol()
        {
            return ((VelteLix.GeomSequence)r).repairTol();
        }

        public void repairTol(double repairtol)
        {
            ((VelteLix.GeomSequence)r).repairTol(repairtol);
        }

        public string get_repairTolType()
        {
            return ((VelteLix.GeomSequence)r).repairTolType();
        }

        public void repairTolType(string repairtoltype)
        {
            ((VelteLix.GeomSequence)r).repairTolType(repairtoltype);
        }

        public void run()
        {
            ((VelteLix.GeomSequence)r).run();
        }

        /// <summary>
        /// The get_ prefix here separates this overload from the void run() above. It forwards fTag
        /// and wraps the returned sequence, so calls can be chained.
        /// </summary>
        public GeomSequence get_run(string fTag)
        {
            VelteLix.GeomSequence theComObj1 = ((VelteLix.GeomSequence)r).run(fTag);
			GeomSequence theComObj2 = new GeomSequenceImpl(theComObj1);
            return theComObj2;
        }

        public GeomSequence runAll()
        {
            VelteLix.GeomSequence theComObj1 = ((VelteLix.GeomSequence)r).runAll();
			GeomSequence theComObj2 = new GeomSequenceImpl(theComObj1);
            return theComObj2;
        }

        public GeomSequence runCurrent()
        {
            VelteLix.GeomSequence theComObj1 = ((VelteLix.GeomSequence)r).runCurrent();
			GeomSequence theComObj2 = new GeomSequenceImpl(theComObj1);
            return theComObj2;
        }

        public GeomSequence runPre(string fTag)
        {
            VelteLix.GeomSequence theComObj1 = ((VelteLix.GeomSequence)r).runPre(fTag);
			GeomSequence theComObj2 = new GeomSequenceImpl(theComObj1);
            return theComObj2;
        }

        public void scale([Optional]object o1, [Optional]object o2, [Optional]object o3)
        {
            // An omitted optional object arrives as System.Reflection.Missing, so any omitted
            // argument fails both checks below and ends in the exception. The first overload needs
            // a single boxed double as the scale factor; for example, (new[]{"r1"}, 2.0,
            // new[]{0.0,0.0}) matches here. A boxed int such as 2 does not match "is double", so
            // that call falls through and throws.
            if (o1 is string[] && o2 is double && o3 is double[])
            {
                ((VelteLix.GeomSequence)r).scale((string[])o1,(double)o2,(double[])o3);
                return;
            }
            // A per-axis factor array picks the second overload. For example, (names,
            // new[]{2.0,3.0}, origin) reaches this branch, because a double[] in o2 fails the
            // first check.
            if (o1 is string[] && o2 is double[] && o3 is double[])
            {
                ((VelteLix.GeomSequence)r).scale((string[])o1,(double[])o2,(double[])o3);
                return;
            }
            // A null argument also ends here, since "is" is false for null.
            throw new System.ArgumentException("Invalid argument type for function: GeomSubsequence.scale");
        }

        public Boolean get_scaleUnitValue()
        {
            return ((VelteLix.GeomSequence)r).scaleUnitValue();
        }

        public GeomSequence scaleUnitValue(Boolean scale)
        {
            VelteLix.GeomSequence theComObj1 = ((VelteLix.GeomSequence)r).scaleUnitValue(scale);
			GeomSequence theComObj2 = new GeomSequenceImpl(theComObj1);
            return theComObj2;
        }

        public GeomObjectSelectionFeatureList selection()
        {
            VelteLix.GeomObjectSelectionFeatureList theComObj1 = ((VelteLix.GeomSequence)r).selection();
			GeomObjectSelectionFeatureList theComObj2 = new GeomObjectSelectionFeatureListImpl(theComObj1);
            return theComObj2;
        }

        public GeomObjectSelectionFeature get_selection(string selTag)
        {
            VelteLix.GeomObjectSelectionFeature theComObj1 = ((VelteLix.GeomSequence)r).selection(selTag);
			GeomObjectSelectionFeature theComObj2 = new GeomObjectSelectionFeatureImpl(theComObj1);
            return theComObj2;
        }

        public void setGeom(string fileName)
        {
            ((VelteLix.GeomSequence)r).setGeom(fileName);
        }
        
        public GeomSequence stepInto(string partInstanceTag)
        {
            VelteLix.GeomSequence theComObj1 = ((VelteLix.GeomSequence)r).stepInto(partInstanceTag);
			GeomSequence theComObj2 = new GeomSequenceImpl(theComObj1);
            return theComObj2;
        }

        public string get_tagInFile()
        {
            return ((VelteLix.GeomSequence)r).tagInFile();
        }

        public GeomSequence tagInFile(string tag)
        {
            VelteLix.GeomSequence theComObj1 = ((VelteLix.GeomSequence)r).tagInFile(tag);
			GeomSequence theComObj2 = new GeomSequenceImpl(theComObj1);
            return theComObj2;
        }        

        public string versionInFile()
        {
            return ((VelteLix.GeomSequence)r).versionInFile();
        }

        //
        // VelteLix.GeomInfo
        //
        public void check()
        {
            ((VelteLix.GeomInfo)r).check();
        }

        /// <summary>
        /// From here on r is cast to VelteLix.GeomInfo. The s array is forwarded unchanged and
        /// never reassigned, and one-dimensional results are returned without conversion.
        /// </summary>
        public double[] edgeCurvature(int edge, ref double[] s)
        {
            return ((VelteLix.GeomInfo)r).edgeCurvature(edge, s);
        }

        public double[,] edgeDDDX(int edge, ref double[] s)
        {
            // The VelteLix result is passed through ConvertUtils.ja2a, so the caller receives the
            // rectangular double[,] this method declares. Every GeomInfo member below that returns
            // a two-dimensional array follows the same pattern.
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
        /// All three ref arrays are forwarded as they are, and the double[] result is returned
        /// unchanged.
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

        public double[,] edgeX(int edge, ref double[] featureTag)
        {
            return ConvertUtils.ja2a(((VelteLix.GeomInfo)r).edgeX(edge, featureTag));
        }

        public bool exists()
        {
            return ((VelteLix.GeomInfo)r).exists();
        }

        public double[] faceGaussCurvature(int face, ref double[,] param)
        {
            // The caller's rectangular param array is passed through ConvertUtils.a2ja before
            // being forwarded, the reverse of the conversion applied to two-dimensional results.
            // The ref variable itself is never reassigned.
            return ((VelteLix.GeomInfo)r).faceGaussCurvature(face, ConvertUtils.a2ja(param));
        }

        public double[] faceMeanCurvature(int face, ref double[,] param)
        {
            return ((VelteLix.GeomInfo)r).faceMeanCurvature(face, ConvertUtils.a2ja(param));          
        }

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

        public int[,] getAdj1(int fromDim, int toDim)
        {
            // The suffixes 1 and 2 separate the two VelteLix getAdj overloads. Form 1 returns the
            // whole table for fromDim to toDim, converted to int[,]. Form 2 adds fromIdx and
            // returns a one-dimensional int[] directly. The Ext, ExtOrient and Orient pairs below
            // split the same way.
            return ConvertUtils.ja2a(((VelteLix.GeomInfo)r).getAdj(fromDim, toDim));
        }

        public int[] getAdj2(int fromDim, int toDim, int fromIdx)
        {
            // fromIdx is forwarded without any range check here. Any bounds rule is left to
            // VelteLix.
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

        //
        // VelteLix.ModelEntity
        //
        public ModelEntity active(Boolean flag)
        {
            // From here on r is cast to VelteLix.ModelEntity. Setters return a new
            // ModelEntityImpl, so chained calls continue on the ModelEntity interface only.
            VelteLix.ModelEntity theComObj1 = ((VelteLix.ModelEntity)r).active(flag);
			ModelEntity theComObj2 = new ModelEntityImpl(theComObj1);
            return theComObj2;
        }

        public string get_author()
        {
            return ((VelteLix.ModelEntity)r).author();
        }

        public ModelEntity author(string name)
        {
            VelteLix.ModelEntity theComObj1 = ((VelteLix.ModelEntity)r).author(name);
			ModelEntity theComObj2 = new ModelEntityImpl(theComObj1);
            return theComObj2;
        }

        public string get_comments()
        {
            return ((VelteLix.ModelEntity)r).comments();
        }

        public ModelEntity comments(string comment)
        {
            VelteLix.ModelEntity theComObj1 = ((VelteLix.ModelEntity)r).comments(comment);
			ModelEntity theComObj2 = new ModelEntityImpl(theComObj1);
            return theComObj2;
        }

        public string dateCreated()
        {
            return ((VelteLix.ModelEntity)r).dateCreated();
        }

        public string dateModified()
        {
            return ((VelteLix.ModelEntity)r).dateModified();
        }

        public string docMarker([Optional]object o1)
        {
            // An omitted argument arrives as Missing and selects the no-argument VelteLix
            // overload. A string selects the one-argument overload.
            if (o1 is System.Reflection.Missing)
            {
                return ((VelteLix.ModelEntity)r).docMarker();
            }
            if (o1 is string)
            {
                return ((VelteLix.ModelEntity)r).docMarker((string)o1);
            }
            // A null or non-string argument matches neither check and throws here. For example,
            // docMarker(null) fails both "is" tests.
            throw new System.ArgumentException("Invalid argument type for function: GeomSubsequence.docMarker");
        }

        public string help([Optional]object o1)
        {
            // help follows the same dispatch as docMarker: Missing calls help(), a string calls
            // help(string), and anything else, including null, throws.
            if(o1 is System.Reflection.Missing)
            {
                return ((VelteLix.ModelEntity)r).help();
            }
            if(o1 is string)
            {
                return ((VelteLix.ModelEntity)r).help((string)o1);
            }     
            throw new System.ArgumentException("Invalid argument type for function: GeomSubsequence.help");
        }

        public string icon()
        {
            return ((VelteLix.ModelEntity)r).icon();
        }

        public Boolean isActive()
        {
            return ((VelteLix.ModelEntity)r).isActive();
        }

        public string get_label()
        {
            return ((VelteLix.ModelEntity)r).label();
        }

        public ModelEntity label(string label)
        {
            VelteLix.ModelEntity theComObj1 = ((VelteLix.ModelEntity)r).label(label);
			ModelEntity theComObj2 = new ModelEntityImpl(theComObj1);
            return theComObj2;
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
            VelteLix.ModelEntity theComObj1 = ((VelteLix.ModelEntity)r).model(modelTag);
			ModelEntity theComObj2 = new ModelEntityImpl(theComObj1);
            return theComObj2;
        }

        public string get_name()
        {
            return ((VelteLix.ModelEntity)r).name();
        }

        public ModelEntity name(string arg0)
        {
            VelteLix.ModelEntity theComObj1 = ((VelteLix.ModelEntity)r).name(arg0);
			ModelEntity theComObj2 = new ModelEntityImpl(theComObj1);
            return theComObj2;
        }

        public ModelEntity resetAuthor(string name)
        {
            VelteLix.ModelEntity theComObj1 = ((VelteLix.ModelEntity)r).resetAuthor(name);
			ModelEntity theComObj2 = new ModelEntityImpl(theComObj1);
            return theComObj2;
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
            VelteLix.ModelEntity theComObj1 = ((VelteLix.ModelEntity)r).tag(tag);
			ModelEntity theComObj2 = new ModelEntityImpl(theComObj1);
            return theComObj2;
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
            VelteLix.ModelEntity theComObj1 = ((VelteLix.ModelEntity)r).version(version);
			ModelEntity theComObj2 = new ModelEntityImpl(theComObj1);
            return theComObj2;
        }
        
        public override string ToString()
        {
            // ToString, GetHashCode and Equals all defer to r, so two wrappers around the same
            // VelteLix object behave as one value.
            return r.ToString();
        }

        public override int GetHashCode()
        {
            // The hash comes from r, which keeps it consistent with Equals below.
            return r.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // Any object that is not a GeomSubsequenceImpl, including null or a GroupImpl,
            // compares unequal. Otherwise the result depends only on the two wrapped objects.
            GeomSubsequenceImpl other = obj as GeomSubsequenceImpl;
            if (other == null)
            {
				return false;
			}
            return r.Equals(other.r);
        }
        
        public PrimitiveModelEntity getContainer()
        {
            // Here r is cast to VelteLix.PrimitiveModelEntity. The container it returns is wrapped
            // in a new PrimitiveModelEntityImpl on each call.
            VelteLix.PrimitiveModelEntity theComObj1 = ((VelteLix.PrimitiveModelEntity)r).getContainer();
            PrimitiveModelEntity theComObj2 = new PrimitiveModelEntityImpl(theComObj1);
            return theComObj2;
        }
               
        public string getDisplayString()
        {
            return ((VelteLix.PrimitiveModelEntity)r).getDisplayString();
        }
    }
}
