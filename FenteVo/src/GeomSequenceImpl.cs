/*
 * Exposes a VelteLix.GeomSequence to COM by forwarding every call to the object held in r.
 * VelteLix results come back wrapped in the matching FenteVo Impl class. Strings, numbers and
 * one-dimensional arrays pass through unchanged, while two-dimensional arrays in either direction
 * go through ConvertUtils. Geometry queries cast r to VelteLix.GeomInfo, metadata members cast it
 * to VelteLix.ModelEntity, and the container members cast it to VelteLix.PrimitiveModelEntity, so
 * those calls require the wrapped object to have the matching type. The wrapper keeps no state
 * besides r, and equality and hashing defer to it.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo {
	/// <summary>
	/// With ClassInterfaceType.None no class interface is generated, so COM clients reach this
	/// object only through the GeomSequence interface it implements.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class GeomSequenceImpl : GeomSequence {
		/// <summary>
		/// Set once by the constructor and never reassigned, so a wrapper always refers to the same
		/// underlying sequence.
		/// </summary>
		private VelteLix.GeomSequence r;
		/// <summary>
		/// Internal, so COM clients cannot construct a wrapper themselves and instead receive
		/// instances returned by methods such as angularUnit or stepInto. The argument is stored
		/// without a null check.
		/// </summary>
		internal GeomSequenceImpl(VelteLix.GeomSequence r) {
			this.r = r;
		}
		/// <summary>
		/// Getter and setter pairs follow one pattern: the get_ method reads the value and the bare
		/// name writes it. This setter returns void, while setters such as angularUnit return a
		/// wrapped sequence for chaining.
		/// </summary>
		public double get_absRepairTol() {
			return r.absRepairTol();
		}
		public void absRepairTol(double absrepairtol) {
			r.absRepairTol(absrepairtol);
		}
		public string get_angularUnit() {
			return r.angularUnit();
		}
		/// <summary>
		/// Each chaining setter wraps whatever r returns in a fresh GeomSequenceImpl, so successive
		/// calls give distinct wrapper objects. Compare them with Equals, which looks at the
		/// wrapped sequence, rather than by reference.
		/// </summary>
		public GeomSequence angularUnit(string angularUnit) {
			VelteLix.GeomSequence _r = r.angularUnit(angularUnit);
			GeomSequence _tmp = new GeomSequenceImpl(_r);
			return _tmp;
		}
		public string get_autoRebuild() {
			return r.autoRebuild();
		}
		public GeomSequence autoRebuild(string auto) {
			VelteLix.GeomSequence _r = r.autoRebuild(auto);
			GeomSequence _tmp = new GeomSequenceImpl(_r);
			return _tmp;
		}
		public GeomSequence axisymmetric(bool isaxi) {
			VelteLix.GeomSequence _r = r.axisymmetric(isaxi);
			GeomSequence _tmp = new GeomSequenceImpl(_r);
			return _tmp;
		}
		public string commentsInFile() {
			return r.commentsInFile();
		}
		public GeomFeature create(string tag, string type) {
			VelteLix.GeomFeature _r = r.create(tag, type);
			GeomFeature _tmp = new GeomFeatureImpl(_r);
			return _tmp;
		}
		public string current() {
			return r.current();
		}
		public string dateModifiedInFile() {
			return r.dateModifiedInFile();
		}
		public GeomDefeature defeaturing(string tag) {
			VelteLix.GeomDefeature _r = r.defeaturing(tag);
			GeomDefeature _tmp = new GeomDefeatureImpl(_r);
			return _tmp;
		}
		/// <summary>
		/// obj is passed by ref, but this wrapper never assigns it, so the caller's reference is
		/// the same after the call; only r.delete can touch the array's contents.
		/// </summary>
		public void delete(ref string[] obj) {
			r.delete(obj);
		}
		/// <summary>
		/// export() and get_export(filename) map two overloads of r.export: the parameterless one
		/// yields a GeomExport wrapper, and the one taking a file name returns its string directly.
		/// </summary>
		public GeomExport export() {
			VelteLix.GeomExport _r = r.export();
			GeomExport _tmp = new GeomExportImpl(_r);
			return _tmp;
		}
		public string get_export(string filename) {
			return r.export(filename);
		}
		public string exportFinal(string filename) {
			return r.exportFinal(filename);
		}
		/// <summary>
		/// Same split as export: feature() wraps the whole list, and get_feature(fTag) wraps the
		/// single feature returned for that tag.
		/// </summary>
		public GeomFeatureList feature() {
			VelteLix.GeomFeatureList _r = r.feature();
			GeomFeatureList _tmp = new GeomFeatureListImpl(_r);
			return _tmp;
		}
		public GeomFeature get_feature(string fTag) {
			VelteLix.GeomFeature _r = r.feature(fTag);
			GeomFeature _tmp = new GeomFeatureImpl(_r);
			return _tmp;
		}
		public string get_filename() {
			return r.filename();
		}
		public void filename(string filename) {
			r.filename(filename);
		}
		public string get_geomRep() {
			return r.geomRep();
		}
		public GeomSequence geomRep(string geomrep) {
			VelteLix.GeomSequence _r = r.geomRep(geomrep);
			GeomSequence _tmp = new GeomSequenceImpl(_r);
			return _tmp;
		}
		public double geomScaleFactor() {
			return r.geomScaleFactor();
		}
		public ModelParam inputParam() {
			VelteLix.ModelParam _r = r.inputParam();
			ModelParam _tmp = new ModelParamImpl(_r);
			return _tmp;
		}
		public void insertFile(string filename, string sequencename) {
			r.insertFile(filename, sequencename);
		}
		public void insertSequence(string modeltag, string sequencename) {
			r.insertSequence(modeltag, sequencename);
		}
		public bool isAxisymmetric() {
			return r.isAxisymmetric();
		}
		public string labelInFile() {
			return r.labelInFile();
		}
		public string get_lengthUnit() {
			return r.lengthUnit();
		}
		public GeomSequence lengthUnit(string lengthUnit) {
			VelteLix.GeomSequence _r = r.lengthUnit(lengthUnit);
			GeomSequence _tmp = new GeomSequenceImpl(_r);
			return _tmp;
		}
		public bool linked() {
			return r.linked();
		}
		public bool loaded() {
			return r.loaded();
		}
		public ModelParam localParam() {
			VelteLix.ModelParam _r = r.localParam();
			ModelParam _tmp = new ModelParamImpl(_r);
			return _tmp;
		}
		public GeomMeasure measure() {
			VelteLix.GeomMeasure _r = r.measure();
			GeomMeasure _tmp = new GeomMeasureImpl(_r);
			return _tmp;
		}
		public GeomMeasureFinal measureFinal() {
			VelteLix.GeomMeasureFinal _r = r.measureFinal();
			GeomMeasureFinal _tmp = new GeomMeasureFinalImpl(_r);
			return _tmp;
		}
		/// <summary>
		/// Neither ref array is reassigned here; any change to their contents comes from r.move.
		/// </summary>
		public void move(ref string[] obj, ref double[] dist) {
			r.move(obj, dist);
		}
		public GeomObject obj(string name) {
			VelteLix.GeomObject _r = r.obj(name);
			GeomObject _tmp = new GeomObjectImpl(_r);
			return _tmp;
		}
		public string[] objectNames() {
			return r.objectNames();
		}
		public bool get_partVariant() {
			return r.partVariant();
		}
		public GeomSequence partVariant(bool isPartVariant) {
			VelteLix.GeomSequence _r = r.partVariant(isPartVariant);
			GeomSequence _tmp = new GeomSequenceImpl(_r);
			return _tmp;
		}
		public string[] problems() {
			return r.problems();
		}
		public void relink() {
			r.relink();
		}
		public void reload() {
			r.reload();
		}
		public double get_repairTol() {
			return r.repairTol();
		}
		public void repairTol(double repairtol) {
			r.repairTol(repairtol);
		}
		public string get_repairTolType() {
			return r.repairTolType();
		}
		public void repairTolType(string repairtoltype) {
			r.repairTolType(repairtoltype);
		}
		/// <summary>
		/// run() returns nothing, while get_run(fTag), runAll, runCurrent and runPre each return
		/// the sequence r hands back, wrapped anew.
		/// </summary>
		public void run() {
			r.run();
		}
		public GeomSequence get_run(string fTag) {
			VelteLix.GeomSequence _r = r.run(fTag);
			GeomSequence _tmp = new GeomSequenceImpl(_r);
			return _tmp;
		}
		public GeomSequence runAll() {
			VelteLix.GeomSequence _r = r.runAll();
			GeomSequence _tmp = new GeomSequenceImpl(_r);
			return _tmp;
		}
		public GeomSequence runCurrent() {
			VelteLix.GeomSequence _r = r.runCurrent();
			GeomSequence _tmp = new GeomSequenceImpl(_r);
			return _tmp;
		}
		public GeomSequence runPre(string fTag) {
			VelteLix.GeomSequence _r = r.runPre(fTag);
			GeomSequence _tmp = new GeomSequenceImpl(_r);
			return _tmp;
		}
		/// <summary>
		/// The arguments arrive as loosely typed objects, so the overload is chosen by their
		/// runtime types. A string[] followed by a double selects the first form, and a string[]
		/// followed by a double[] selects the second. For example, (names, 2.0, center) with center
		/// a double[] takes the first branch. A boxed int such as 2 fails the double test, and an
		/// omitted argument arrives as System.Reflection.Missing, so both fall through.
		/// </summary>
		public void scale([Optional] object o1, [Optional] object o2, [Optional] object o3) {
			if ((o1 is string[]) && (o2 is double) && (o3 is double[])) {
				r.scale((string[])o1, (double)o2, (double[])o3);
				return;
			}
			if ((o1 is string[]) && (o2 is double[]) && (o3 is double[])) {
				r.scale((string[])o1, (double[])o2, (double[])o3);
				return;
			}
			// Reached for any other combination, including null in any position, since null fails
			// every is test.
			throw new System.ArgumentException("Invalid argument type for function: GeomSequence.scale");
		}
		public bool get_scaleUnitValue() {
			return r.scaleUnitValue();
		}
		public GeomSequence scaleUnitValue(bool scale) {
			VelteLix.GeomSequence _r = r.scaleUnitValue(scale);
			GeomSequence _tmp = new GeomSequenceImpl(_r);
			return _tmp;
		}
		public GeomObjectSelectionFeatureList selection() {
			VelteLix.GeomObjectSelectionFeatureList _r = r.selection();
			GeomObjectSelectionFeatureList _tmp = new GeomObjectSelectionFeatureListImpl(_r);
			return _tmp;
		}
		public GeomObjectSelectionFeature get_selection(string selTag) {
			VelteLix.GeomObjectSelectionFeature _r = r.selection(selTag);
			GeomObjectSelectionFeature _tmp = new GeomObjectSelectionFeatureImpl(_r);
			return _tmp;
		}
		public void setGeom(string fileName) {
			r.setGeom(fileName);
		}
		/// <summary>
		/// The returned wrapper delegates to the sequence r reports for that part instance, so
		/// later calls on it act on that sequence rather than on this one.
		/// </summary>
		public GeomSequence stepInto(string partInstanceTag) {
			VelteLix.GeomSequence _r = r.stepInto(partInstanceTag);
			GeomSequence _tmp = new GeomSequenceImpl(_r);
			return _tmp;
		}
		public string get_tagInFile() {
			return r.tagInFile();
		}
		public GeomSequence tagInFile(string tag) {
			VelteLix.GeomSequence _r = r.tagInFile(tag);
			GeomSequence _tmp = new GeomSequenceImpl(_r);
			return _tmp;
		}
		public string versionInFile() {
			return r.versionInFile();
		}
		/// <summary>
		/// From here on each member casts r to VelteLix.GeomInfo at call time. If the wrapped
		/// object does not implement it, the explicit cast throws InvalidCastException before the
		/// call runs.
		/// </summary>
		public void check() {
			((VelteLix.GeomInfo)(r)).check();
		}
		public double[] edgeCurvature(int edge, ref double[] s) {
			return ((VelteLix.GeomInfo)(r)).edgeCurvature(edge, s);
		}
		public double[,] edgeDDDX(int edge, ref double[] s) {
			// The GeomInfo result goes through ConvertUtils.ja2a to become the double[,] returned
			// here. Members declared with one-dimensional results return them without conversion.
			return ConvertUtils.ja2a(((VelteLix.GeomInfo)(r)).edgeDDDX(edge, s));
		}
		public double[,] edgeDDX(int edge, ref double[] s) {
			return ConvertUtils.ja2a(((VelteLix.GeomInfo)(r)).edgeDDX(edge, s));
		}
		public double[,] edgeDX(int edge, ref double[] s) {
			return ConvertUtils.ja2a(((VelteLix.GeomInfo)(r)).edgeDX(edge, s));
		}
		public double[] edgeMaxFaceAngle(ref int[] edge, ref int[] face1, ref int[] face2) {
			return ((VelteLix.GeomInfo)(r)).edgeMaxFaceAngle(edge, face1, face2);
		}
		public double[,] edgeNormal(int edge, ref double[] s) {
			return ConvertUtils.ja2a(((VelteLix.GeomInfo)(r)).edgeNormal(edge, s));
		}
		public double[] edgeParamRange(int edge) {
			return ((VelteLix.GeomInfo)(r)).edgeParamRange(edge);
		}
		public double[] edgeTorsion(int edge, ref double[] s) {
			return ((VelteLix.GeomInfo)(r)).edgeTorsion(edge, s);
		}
		/// <summary>
		/// featureTag is a double[] and sits in the same position as s in the other edge methods.
		/// </summary>
		public double[,] edgeX(int edge, ref double[] featureTag) {
			return ConvertUtils.ja2a(((VelteLix.GeomInfo)(r)).edgeX(edge, featureTag));
		}
		public bool exists() {
			return ((VelteLix.GeomInfo)(r)).exists();
		}
		/// <summary>
		/// Face queries convert the caller's rectangular param array with ConvertUtils.a2ja before
		/// the call. faceNormal and faceX also convert their result back with ja2a, while the
		/// curvature methods return their double[] as is.
		/// </summary>
		public double[] faceGaussCurvature(int face, ref double[,] param) {
			return ((VelteLix.GeomInfo)(r)).faceGaussCurvature(face, ConvertUtils.a2ja(param));
		}
		public double[] faceMeanCurvature(int face, ref double[,] param) {
			return ((VelteLix.GeomInfo)(r)).faceMeanCurvature(face, ConvertUtils.a2ja(param));
		}
		public double[,] faceNormal(int face, ref double[,] param) {
			return ConvertUtils.ja2a(((VelteLix.GeomInfo)(r)).faceNormal(face, ConvertUtils.a2ja(param)));
		}
		public double[] faceParamRange(int face) {
			return ((VelteLix.GeomInfo)(r)).faceParamRange(face);
		}
		public double[,] faceX(int face, ref double[,] param) {
			return ConvertUtils.ja2a(((VelteLix.GeomInfo)(r)).faceX(face, ConvertUtils.a2ja(param)));
		}
		/// <summary>
		/// getAdj, getAdjExt, getAdjExtOrient and getAdjOrient each have two GeomInfo overloads,
		/// exposed under distinct names. The 1 form takes two dimensions and converts the returned
		/// table with ja2a. The 2 form adds fromIdx and returns the int[] unchanged.
		/// </summary>
		public int[,] getAdj1(int fromDim, int toDim) {
			return ConvertUtils.ja2a(((VelteLix.GeomInfo)(r)).getAdj(fromDim, toDim));
		}
		public int[] getAdj2(int fromDim, int toDim, int fromIdx) {
			return ((VelteLix.GeomInfo)(r)).getAdj(fromDim, toDim, fromIdx);
		}
		public int[,] getAdjExt1(int fromDim, int toDim) {
			return ConvertUtils.ja2a(((VelteLix.GeomInfo)(r)).getAdjExt(fromDim, toDim));
		}
		public int[] getAdjExt2(int fromDim, int toDim, int fromIdx) {
			return ((VelteLix.GeomInfo)(r)).getAdjExt(fromDim, toDim, fromIdx);
		}
		public int[,] getAdjExtOrient1(int fromDim, int toDim) {
			return ConvertUtils.ja2a(((VelteLix.GeomInfo)(r)).getAdjExtOrient(fromDim, toDim));
		}
		public int[] getAdjExtOrient2(int fromDim, int toDim, int fromIdx) {
			return ((VelteLix.GeomInfo)(r)).getAdjExtOrient(fromDim, toDim, fromIdx);
		}
		public int[,] getAdjOrient1(int fromDim, int toDim) {
			return ConvertUtils.ja2a(((VelteLix.GeomInfo)(r)).getAdjOrient(fromDim, toDim));
		}
		public int[] getAdjOrient2(int fromDim, int toDim, int fromIdx) {
			return ((VelteLix.GeomInfo)(r)).getAdjOrient(fromDim, toDim, fromIdx);
		}
		public int[,] getAdjSparse(int fromDim, int toDim) {
			return ConvertUtils.ja2a(((VelteLix.GeomInfo)(r)).getAdjSparse(fromDim, toDim));
		}
		public double[] getBoundingBox() {
			return ((VelteLix.GeomInfo)(r)).getBoundingBox();
		}
		public double[,] getEdge() {
			return ConvertUtils.ja2a(((VelteLix.GeomInfo)(r)).getEdge());
		}
		public double[,] getFace() {
			return ConvertUtils.ja2a(((VelteLix.GeomInfo)(r)).getFace());
		}
		public int getNBoundaries() {
			return ((VelteLix.GeomInfo)(r)).getNBoundaries();
		}
		public int getNDomains() {
			return ((VelteLix.GeomInfo)(r)).getNDomains();
		}
		public int getNEdges() {
			return ((VelteLix.GeomInfo)(r)).getNEdges();
		}
		public int[] getNEntities() {
			return ((VelteLix.GeomInfo)(r)).getNEntities();
		}
		public int[] getNEntitiesMesh() {
			return ((VelteLix.GeomInfo)(r)).getNEntitiesMesh();
		}
		public int getNFaces() {
			return ((VelteLix.GeomInfo)(r)).getNFaces();
		}
		public int getNFiniteVoids() {
			return ((VelteLix.GeomInfo)(r)).getNFiniteVoids();
		}
		public int getNVertices() {
			return ((VelteLix.GeomInfo)(r)).getNVertices();
		}
		public double[,] getPEdge() {
			return ConvertUtils.ja2a(((VelteLix.GeomInfo)(r)).getPEdge());
		}
		public double[,] getPVertex() {
			return ConvertUtils.ja2a(((VelteLix.GeomInfo)(r)).getPVertex());
		}
		public double[] getSD() {
			return ((VelteLix.GeomInfo)(r)).getSD();
		}
		public int getSDim() {
			return ((VelteLix.GeomInfo)(r)).getSDim();
		}
		public int[,] getStartEnd() {
			return ConvertUtils.ja2a(((VelteLix.GeomInfo)(r)).getStartEnd());
		}
		public string getType() {
			return ((VelteLix.GeomInfo)(r)).getType();
		}
		public int[,] getUpDown() {
			return ConvertUtils.ja2a(((VelteLix.GeomInfo)(r)).getUpDown());
		}
		public int[,] getUpDownExt() {
			return ConvertUtils.ja2a(((VelteLix.GeomInfo)(r)).getUpDownExt());
		}
		public double[,] getVertex() {
			return ConvertUtils.ja2a(((VelteLix.GeomInfo)(r)).getVertex());
		}
		public double[,] getVertexCoord() {
			return ConvertUtils.ja2a(((VelteLix.GeomInfo)(r)).getVertexCoord());
		}
		public int[] getVertexDomain() {
			return ((VelteLix.GeomInfo)(r)).getVertexDomain();
		}
		public double[,] getVtx() {
			return ConvertUtils.ja2a(((VelteLix.GeomInfo)(r)).getVtx());
		}
		public bool hasCadRep() {
			return ((VelteLix.GeomInfo)(r)).hasCadRep();
		}
		public bool voidsAreLabeled() {
			return ((VelteLix.GeomInfo)(r)).voidsAreLabeled();
		}
		/// <summary>
		/// ModelEntity members cast the same object to VelteLix.ModelEntity. Their setters return
		/// a ModelEntityImpl rather than a GeomSequenceImpl, so a chained call from a COM client
		/// only sees the ModelEntity interface.
		/// </summary>
		public ModelEntity active(bool flag) {
			// Because the result is a ModelEntityImpl, this class's Equals returns false when
			// given it, even if both wrappers hold the same underlying object. The same applies to
			// the other ModelEntity setters down to version.
			VelteLix.ModelEntity _r = ((VelteLix.ModelEntity)(r)).active(flag);
			ModelEntity _tmp = new ModelEntityImpl(_r);
			return _tmp;
		}
		public string get_author() {
			return ((VelteLix.ModelEntity)(r)).author();
		}
		public ModelEntity author(string name) {
			VelteLix.ModelEntity _r = ((VelteLix.ModelEntity)(r)).author(name);
			ModelEntity _tmp = new ModelEntityImpl(_r);
			return _tmp;
		}
		public string get_comments() {
			return ((VelteLix.ModelEntity)(r)).comments();
		}
		public ModelEntity comments(string comment) {
			VelteLix.ModelEntity _r = ((VelteLix.ModelEntity)(r)).comments(comment);
			ModelEntity _tmp = new ModelEntityImpl(_r);
			return _tmp;
		}
		public string dateCreated() {
			return ((VelteLix.ModelEntity)(r)).dateCreated();
		}
		public string dateModified() {
			return ((VelteLix.ModelEntity)(r)).dateModified();
		}
		/// <summary>
		/// An omitted argument is detected by checking for System.Reflection.Missing, which COM
		/// passes for an absent optional parameter. A string selects the one-argument overload, and
		/// anything else, null included, throws ArgumentException.
		/// </summary>
		public string docMarker([Optional] object o1) {
			if (o1 is System.Reflection.Missing) {
				return ((VelteLix.ModelEntity)(r)).docMarker();
			}
			if (o1 is string) {
				return ((VelteLix.ModelEntity)(r)).docMarker((string)o1);
			}
			throw new System.ArgumentException("Invalid argument type for function: GeomSequence.docMarker");
		}
		/// <summary>
		/// Dispatches exactly as docMarker does: Missing, then string, otherwise ArgumentException.
		/// </summary>
		public string help([Optional] object o1) {
			if (o1 is System.Reflection.Missing) {
				return ((VelteLix.ModelEntity)(r)).help();
			}
			if (o1 is string) {
				return ((VelteLix.ModelEntity)(r)).help((string)o1);
			}
			throw new System.ArgumentException("Invalid argument type for function: GeomSequence.help");
		}
		public string icon() {
			return ((VelteLix.ModelEntity)(r)).icon();
		}
		public bool isActive() {
			return ((VelteLix.ModelEntity)(r)).isActive();
		}
		public string get_label() {
			return ((VelteLix.ModelEntity)(r)).label();
		}
		public ModelEntity label(string label) {
			VelteLix.ModelEntity _r = ((VelteLix.ModelEntity)(r)).label(label);
			ModelEntity _tmp = new ModelEntityImpl(_r);
			return _tmp;
		}
		public string lastModifiedBy() {
			return ((VelteLix.ModelEntity)(r)).lastModifiedBy();
		}
		public string get_model() {
			return ((VelteLix.ModelEntity)(r)).model();
		}
		public ModelEntity model(string modelTag) {
			VelteLix.ModelEntity _r = ((VelteLix.ModelEntity)(r)).model(modelTag);
			ModelEntity _tmp = new ModelEntityImpl(_r);
			return _tmp;
		}
		public string get_name() {
			return ((VelteLix.ModelEntity)(r)).name();
		}
		public ModelEntity name(string arg0) {
			VelteLix.ModelEntity _r = ((VelteLix.ModelEntity)(r)).name(arg0);
			ModelEntity _tmp = new ModelEntityImpl(_r);
			return _tmp;
		}
		public ModelEntity resetAuthor(string name) {
			VelteLix.ModelEntity _r = ((VelteLix.ModelEntity)(r)).resetAuthor(name);
			ModelEntity _tmp = new ModelEntityImpl(_r);
			return _tmp;
		}
		public string scope() {
			return ((VelteLix.ModelEntity)(r)).scope();
		}
		public string get_tag() {
			return ((VelteLix.ModelEntity)(r)).tag();
		}
		public ModelEntity tag(string tag) {
			VelteLix.ModelEntity _r = ((VelteLix.ModelEntity)(r)).tag(tag);
			ModelEntity _tmp = new ModelEntityImpl(_r);
			return _tmp;
		}
		public long timeCreated() {
			return ((VelteLix.ModelEntity)(r)).timeCreated();
		}
		public long timeModified() {
			return ((VelteLix.ModelEntity)(r)).timeModified();
		}
		public string get_version() {
			return ((VelteLix.ModelEntity)(r)).version();
		}
		public ModelEntity version(string version) {
			VelteLix.ModelEntity _r = ((VelteLix.ModelEntity)(r)).version(version);
			ModelEntity _tmp = new ModelEntityImpl(_r);
			return _tmp;
		}
		/// <summary>
		/// ToString, GetHashCode and Equals all defer to the wrapped object, so two wrappers around
		/// the same sequence hash and compare alike, as Equals and GetHashCode require.
		/// </summary>
		public override string ToString() {
			return ((object)(r)).ToString();
		}
		public override int GetHashCode() {
			return ((object)(r)).GetHashCode();
		}
		/// <summary>
		/// obj as GeomSequenceImpl yields null for null and for any other type, including a
		/// ModelEntityImpl, so those cases return false. Otherwise the wrapped objects decide
		/// through their own Equals.
		/// </summary>
		public override bool Equals(object obj) {
			GeomSequenceImpl o = obj as GeomSequenceImpl;
			if (o == null) {
				return false;
			}
			return ((object)(r)).Equals(o.r);
		}
		/// <summary>
		/// The container comes back as a PrimitiveModelEntityImpl, not a GeomSequenceImpl. This
		/// member and getDisplayString need r to be a VelteLix.PrimitiveModelEntity, or the cast
		/// throws.
		/// </summary>
		public PrimitiveModelEntity getContainer() {
			VelteLix.PrimitiveModelEntity _r = ((VelteLix.PrimitiveModelEntity)(r)).getContainer();
			PrimitiveModelEntity _tmp = new PrimitiveModelEntityImpl(_r);
			return _tmp;
		}
		public string getDisplayString() {
			return ((VelteLix.PrimitiveModelEntity)(r)).getDisplayString();
		}
	}
}
