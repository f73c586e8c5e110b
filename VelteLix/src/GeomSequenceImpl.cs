/*
 * Drives a geometry sequence on the engine: every method makes exactly one APIEngine.RunMethod
 * call with this proxy and the method's name, and the class adds no fields of its own. Settings
 * such as angularUnit, lengthUnit and geomRep come as overloaded pairs: the empty overload reads
 * the value, and the one-argument overload sends the same name with the new value and returns the
 * reply cast to GeomSequence, so further calls can be chained on it. In every call shown, the
 * number placed before an argument matches that argument's C# type: 0 for string, 1 for string[],
 * 3 for bool, 5 for int, 6 for int[], 12 for double, 13 for double[] and 14 for double[][].
 */
namespace VelteLix
{
	using VelteLix.Engine;

	/// <summary>
	/// Proxy of GeomSequence: each member forwards to APIEngine.RunMethod.
	/// </summary>
	public class GeomSequenceImpl : GeomContainerImpl, GeomSequence
	{
		/// <summary>
		/// Passes the three identifiers unchanged to GeomContainerImpl; because the constructor is
		/// internal, only code in this assembly can build the proxy.
		/// </summary>
		internal GeomSequenceImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
		public string angularUnit() {
			return (string) APIEngine.RunMethod(this, "angularUnit");
		}
		public GeomSequence angularUnit(string angularUnit) {
			return (GeomSequence) APIEngine.RunMethod(this, "angularUnit", 0, angularUnit);
		}
		/// <summary>
		/// inputParam and localParam both take no argument and cast the reply to ModelParam; they
		/// differ only in the method name they send.
		/// </summary>
		public ModelParam inputParam() {
			return (ModelParam) APIEngine.RunMethod(this, "inputParam");
		}
		/// <summary>
		/// Sends isaxi after 3; reading the state back goes through the separately named
		/// isAxisymmetric, not through a no-argument overload.
		/// </summary>
		public GeomSequence axisymmetric(bool isaxi) {
			return (GeomSequence) APIEngine.RunMethod(this, "axisymmetric", 3, isaxi);
		}
		public string current() {
			return (string) APIEngine.RunMethod(this, "current");
		}
		public GeomDefeature defeaturing(string tag) {
			return (GeomDefeature) APIEngine.RunMethod(this, "defeaturing", 0, tag);
		}
		/// <summary>
		/// The whole tag array is sent after 1 as a single argument, and any reply is discarded.
		/// </summary>
		public void delete(string[] obj) {
			APIEngine.RunMethod(this, "delete", 1, obj);
		}
		/// <summary>
		/// loaded and linked unbox the reply to bool, so a null reply throws NullReferenceException
		/// and a reply that is not a boxed bool throws InvalidCastException.
		/// </summary>
		public bool loaded() {
			return (bool) APIEngine.RunMethod(this, "loaded");
		}
		public bool linked() {
			return (bool) APIEngine.RunMethod(this, "linked");
		}
		public GeomFeature create(string tag, string type) {
			return (GeomFeature) APIEngine.RunMethod(this, "create", 0, tag, 0, type);
		}
		public string filename() {
			return (string) APIEngine.RunMethod(this, "filename");
		}
		/// <summary>
		/// Like repairTolType, repairTol and absRepairTol, this setter returns void rather than
		/// GeomSequence, unlike angularUnit or lengthUnit, so no chain can start from it.
		/// </summary>
		public void filename(string filename) {
			APIEngine.RunMethod(this, "filename", 0, filename);
		}
		public string tagInFile() {
			return (string) APIEngine.RunMethod(this, "tagInFile");
		}
		public GeomSequence tagInFile(string tag) {
			return (GeomSequence) APIEngine.RunMethod(this, "tagInFile", 0, tag);
		}
		public string labelInFile() {
			return (string) APIEngine.RunMethod(this, "labelInFile");
		}
		public string versionInFile() {
			return (string) APIEngine.RunMethod(this, "versionInFile");
		}
		public string dateModifiedInFile() {
			return (string) APIEngine.RunMethod(this, "dateModifiedInFile");
		}
		public string commentsInFile() {
			return (string) APIEngine.RunMethod(this, "commentsInFile");
		}
		public void reload() {
			APIEngine.RunMethod(this, "reload");
		}
		public void relink() {
			APIEngine.RunMethod(this, "relink");
		}
		/// <summary>
		/// The export overloads differ in result as well as input: without a filename the reply is
		/// cast to GeomExport, and with one it is cast to string.
		/// </summary>
		public GeomExport export() {
			return (GeomExport) APIEngine.RunMethod(this, "export");
		}
		public string export(string filename) {
			return (string) APIEngine.RunMethod(this, "export", 0, filename);
		}
		public string exportFinal(string filename) {
			return (string) APIEngine.RunMethod(this, "exportFinal", 0, filename);
		}
		/// <summary>
		/// feature() casts the reply to the whole GeomFeatureList, while feature(fTag) sends the
		/// same name plus the tag and casts to a single GeomFeature; the extra argument pair is the
		/// only thing that separates the two calls.
		/// </summary>
		public GeomFeatureList feature() {
			return (GeomFeatureList) APIEngine.RunMethod(this, "feature");
		}
		public GeomFeature feature(string fTag) {
			return (GeomFeature) APIEngine.RunMethod(this, "feature", 0, fTag);
		}
		public string geomRep() {
			return (string) APIEngine.RunMethod(this, "geomRep");
		}
		public GeomSequence geomRep(string geomrep) {
			return (GeomSequence) APIEngine.RunMethod(this, "geomRep", 0, geomrep);
		}
		public string autoRebuild() {
			return (string) APIEngine.RunMethod(this, "autoRebuild");
		}
		public GeomSequence autoRebuild(string auto) {
			return (GeomSequence) APIEngine.RunMethod(this, "autoRebuild", 0, auto);
		}
		/// <summary>
		/// Unboxes the reply as double, which needs the exact type: a boxed float or int reply
		/// throws InvalidCastException.
		/// </summary>
		public double geomScaleFactor() {
			return (double) APIEngine.RunMethod(this, "geomScaleFactor");
		}
		public void insertFile(string filename, string sequencename) {
			APIEngine.RunMethod(this, "insertFile", 0, filename, 0, sequencename);
		}
		public void insertSequence(string modeltag, string sequencename) {
			APIEngine.RunMethod(this, "insertSequence", 0, modeltag, 0, sequencename);
		}
		public bool isAxisymmetric() {
			return (bool) APIEngine.RunMethod(this, "isAxisymmetric");
		}
		public string lengthUnit() {
			return (string) APIEngine.RunMethod(this, "lengthUnit");
		}
		public GeomSequence lengthUnit(string lengthUnit) {
			return (GeomSequence) APIEngine.RunMethod(this, "lengthUnit", 0, lengthUnit);
		}
		public GeomObject obj(string name) {
			return (GeomObject) APIEngine.RunMethod(this, "obj", 0, name);
		}
		public string[] objectNames() {
			return (string[]) APIEngine.RunMethod(this, "objectNames");
		}
		public ModelParam localParam() {
			return (ModelParam) APIEngine.RunMethod(this, "localParam");
		}
		public string repairTolType() {
			return (string) APIEngine.RunMethod(this, "repairTolType");
		}
		public void repairTolType(string repairtoltype) {
			APIEngine.RunMethod(this, "repairTolType", 0, repairtoltype);
		}
		public double repairTol() {
			return (double) APIEngine.RunMethod(this, "repairTol");
		}
		/// <summary>
		/// Sends the tolerance after 12, so repairTol(5) still goes out as the double 5.0, because
		/// the int literal converts implicitly to the double parameter.
		/// </summary>
		public void repairTol(double repairtol) {
			APIEngine.RunMethod(this, "repairTol", 12, repairtol);
		}
		public double absRepairTol() {
			return (double) APIEngine.RunMethod(this, "absRepairTol");
		}
		public void absRepairTol(double absrepairtol) {
			APIEngine.RunMethod(this, "absRepairTol", 12, absrepairtol);
		}
		/// <summary>
		/// run() returns nothing, whereas run(fTag), runCurrent, runPre and runAll cast their
		/// replies to GeomSequence.
		/// </summary>
		public void run() {
			APIEngine.RunMethod(this, "run");
		}
		public GeomSequence run(string fTag) {
			return (GeomSequence) APIEngine.RunMethod(this, "run", 0, fTag);
		}
		public GeomSequence runCurrent() {
			return (GeomSequence) APIEngine.RunMethod(this, "runCurrent");
		}
		public GeomSequence runPre(string fTag) {
			return (GeomSequence) APIEngine.RunMethod(this, "runPre", 0, fTag);
		}
		public void scale(string[] obj, double[] factor, double[] center) {
			APIEngine.RunMethod(this, "scale", 1, obj, 13, factor, 13, center);
		}
		/// <summary>
		/// The two scale overloads differ only in factor: an array goes after 13 and a single value
		/// after 12. For example, scale(objs, 2, center) binds here, because the int converts to
		/// double, and it sends 12 followed by 2.0.
		/// </summary>
		public void scale(string[] obj, double factor, double[] center) {
			APIEngine.RunMethod(this, "scale", 1, obj, 12, factor, 13, center);
		}
		public bool scaleUnitValue() {
			return (bool) APIEngine.RunMethod(this, "scaleUnitValue");
		}
		public GeomSequence scaleUnitValue(bool scale) {
			return (GeomSequence) APIEngine.RunMethod(this, "scaleUnitValue", 3, scale);
		}
		public GeomObjectSelectionFeatureList selection() {
			return (GeomObjectSelectionFeatureList) APIEngine.RunMethod(this, "selection");
		}
		public GeomObjectSelectionFeature selection(string selTag) {
			return (GeomObjectSelectionFeature) APIEngine.RunMethod(this, "selection", 0, selTag);
		}
		public void setGeom(string fileName) {
			APIEngine.RunMethod(this, "setGeom", 0, fileName);
		}
		public GeomSequence stepInto(string partInstanceTag) {
			return (GeomSequence) APIEngine.RunMethod(this, "stepInto", 0, partInstanceTag);
		}
		public GeomMeasure measure() {
			return (GeomMeasure) APIEngine.RunMethod(this, "measure");
		}
		public GeomMeasureFinal measureFinal() {
			return (GeomMeasureFinal) APIEngine.RunMethod(this, "measureFinal");
		}
		/// <summary>
		/// Sends the tag array after 1 and the displacement array after 13, then discards the
		/// reply.
		/// </summary>
		public void move(string[] obj, double[] dist) {
			APIEngine.RunMethod(this, "move", 1, obj, 13, dist);
		}
		public GeomSequence runAll() {
			return (GeomSequence) APIEngine.RunMethod(this, "runAll");
		}
		/// <summary>
		/// edgeDDDX, edgeDDX, edgeDX and edgeX each send the edge index after 5 and the array s
		/// after 13, and cast the reply to a jagged double[][]. A reply of any other runtime type,
		/// including a rectangular double[,], makes the cast throw InvalidCastException.
		/// </summary>
		public double[][] edgeDDDX(int edge,double[] s) {
			return (double[][]) APIEngine.RunMethod(this, "edgeDDDX", 5, edge, 13, s);
		}
		public double[][] edgeDDX(int edge,double[] s) {
			return (double[][]) APIEngine.RunMethod(this, "edgeDDX", 5, edge, 13, s);
		}
		public double[][] edgeDX(int edge,double[] s) {
			return (double[][]) APIEngine.RunMethod(this, "edgeDX", 5, edge, 13, s);
		}
		/// <summary>
		/// Sends the three int arrays in order, each after 6, with no length check on this side,
		/// and casts the reply to double[].
		/// </summary>
		public double[] edgeMaxFaceAngle(int[] edge,int[] face1,int[] face2) {
			return (double[]) APIEngine.RunMethod(this, "edgeMaxFaceAngle", 6, edge, 6, face1, 6, face2);
		}
		public double[][] edgeX(int edge,double[] s) {
			return (double[][]) APIEngine.RunMethod(this, "edgeX", 5, edge, 13, s);
		}
		/// <summary>
		/// All the face queries send the face index after 5 and param after 14, and they differ
		/// only in name and cast. faceDDX expects four array levels; faceDX, faceFF1 and faceFF2
		/// expect three; faceNormal and faceX expect two; the two curvature calls expect a flat
		/// double[].
		/// </summary>
		public double[][][][] faceDDX(int face,double[][] param) {
			return (double[][][][]) APIEngine.RunMethod(this, "faceDDX", 5, face, 14, param);
		}
		public double[][][] faceDX(int face,double[][] param) {
			return (double[][][]) APIEngine.RunMethod(this, "faceDX", 5, face, 14, param);
		}
		public double[][][] faceFF1(int face,double[][] param) {
			return (double[][][]) APIEngine.RunMethod(this, "faceFF1", 5, face, 14, param);
		}
		public double[][][] faceFF2(int face,double[][] param) {
			return (double[][][]) APIEngine.RunMethod(this, "faceFF2", 5, face, 14, param);
		}
		public double[] faceGaussCurvature(int face, double[][] param) {
			return (double[]) APIEngine.RunMethod(this, "faceGaussCurvature", 5, face, 14, param);
		}
		public double[] faceMeanCurvature(int face, double[][] param) {
			return (double[]) APIEngine.RunMethod(this, "faceMeanCurvature", 5, face, 14, param);
		}
		public double[][] faceNormal(int face, double[][] param) {
			return (double[][]) APIEngine.RunMethod(this, "faceNormal", 5, face, 14, param);
		}
		public double[][] faceX(int face,double[][] param) {
			return (double[][]) APIEngine.RunMethod(this, "faceX", 5, face, 14, param);
		}
		/// <summary>
		/// The partVariant pair follows the same read and write pattern, with the flag sent after 3
		/// and the write returning GeomSequence.
		/// </summary>
		public bool partVariant() {
			return (bool) APIEngine.RunMethod(this, "partVariant");
}
		public GeomSequence partVariant(bool isPartVariant) {
			return (GeomSequence) APIEngine.RunMethod(this, "partVariant", 3, isPartVariant);
}
		/// <summary>
		/// Casts the reply to string[]; a null reply passes through as null.
		/// </summary>
		public string[] problems() {
			return (string[]) APIEngine.RunMethod(this, "problems");
}
}
}
