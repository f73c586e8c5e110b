/*
 * Exposes one VelteLix.GeomProblemFeature to COM callers by holding it in the field r and
 * forwarding each call to it. Plain values and one-dimensional arrays come back unchanged, and
 * matrices pass through ja2a or a2ja. Every VelteLix object that comes back is put in a fresh
 * wrapper of the matching Impl class, so callers get the COM-facing types rather than VelteLix
 * ones. Methods that take [Optional] object arguments pick the wrapped overload by testing each
 * argument's runtime type, with Missing marking an omitted argument, and throw ArgumentException
 * when no pattern fits. Names with a get_ prefix reach the no-argument or lookup overload of a
 * method whose other overload takes a value, and equality and hashing follow the wrapped object
 * rather than the wrapper.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;
using static FenteVo.ConvertUtils;

namespace FenteVo
{
	/// <summary>
	/// COM-visible wrapper around one VelteLix.GeomProblemFeature. Every member passes straight
	/// through to the wrapped object, and any returned API object is wrapped in its matching Impl
	/// class before COM sees it.
	/// </summary>
	[ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class GeomProblemFeatureImpl : GeomProblemFeature
	{
		/// <summary>
		/// The wrapped object, set once by the constructor and the target of every forwarded call.
		/// </summary>
		private VelteLix.GeomProblemFeature r;

		/// <summary>
		/// Internal, so wrappers are made only inside this assembly, for example by get_problem
		/// when it wraps a returned VelteLix object.
		/// </summary>
		internal GeomProblemFeatureImpl(VelteLix.GeomProblemFeature r)
		{
			this.r = r;
		}

          /// <summary>
          /// Each call builds a new GeomFeatureImpl, so repeated calls return distinct wrapper
          /// instances even when the underlying feature is the same.
          /// </summary>
          public GeomFeature create( string featureTag,  string featureType)
		{
			VelteLix.GeomFeature o = r.create(featureTag, featureType);
			GeomFeature obj = new GeomFeatureImpl(o);
			return obj;
		}

          public GeomObjectGroupSelection detail()
		{
			VelteLix.GeomObjectGroupSelection o = r.detail();
			GeomObjectGroupSelection obj = new GeomObjectGroupSelectionImpl(o);
			return obj;
		}

          public void edgeDelete( int edge)
		{
			r.edgeDelete(edge);
		}

          public int edgeNew()
		{
			return r.edgeNew();
		}

          public void endVertexDisconnect( int edge)
		{
			r.endVertexDisconnect(edge);
		}

          /// <summary>
          /// This overload wraps the whole feature list, while get_feature below passes a tag to
          /// the overload of r.feature that returns a single GeomFeature.
          /// </summary>
          public GeomFeatureList feature()
		{
			VelteLix.GeomFeatureList o = r.feature();
			GeomFeatureList obj = new GeomFeatureListImpl(o);
			return obj;
		}

          public GeomFeature get_feature( string tag)
		{
			VelteLix.GeomFeature o = r.feature(tag);
			GeomFeature obj = new GeomFeatureImpl(o);
			return obj;
		}

          public GeomFeature find()
		{
			VelteLix.GeomFeature o = r.find();
			GeomFeature obj = new GeomFeatureImpl(o);
			return obj;
		}

          public GeomSequence geom()
		{
			VelteLix.GeomSequence o = r.geom();
			GeomSequence obj = new GeomSequenceImpl(o);
			return obj;
		}

          public void importData()
		{
			r.importData();
		}

          public void importToTable()
		{
			r.importToTable();
		}

          public string[] objectNames()
		{
			return r.objectNames();
		}

          public string[] outputSelection()
		{
			return r.outputSelection();
		}

          public GeomProblemFeatureList problem()
		{
			VelteLix.GeomProblemFeatureList o = r.problem();
			GeomProblemFeatureList obj = new GeomProblemFeatureListImpl(o);
			return obj;
		}

          /// <summary>
          /// Returns a new GeomProblemFeatureImpl around the problem found by fTag. By reference it
          /// differs from any earlier wrapper of the same object, but it compares equal to one
          /// through Equals below.
          /// </summary>
          public GeomProblemFeature get_problem( string fTag)
		{
			VelteLix.GeomProblemFeature o = r.problem(fTag);
			GeomProblemFeature obj = new GeomProblemFeatureImpl(o);
			return obj;
		}

          public LocalSelection selection()
		{
			VelteLix.LocalSelection o = r.selection();
			LocalSelection obj = new LocalSelectionImpl(o);
			return obj;
		}

          /// <summary>
          /// The name goes to the one-argument r.selection, which gives a GeomObjectSelection,
          /// while selection() above reaches the no-argument overload, which gives a
          /// LocalSelection.
          /// </summary>
          public GeomObjectSelection get_selection( string name)
		{
			VelteLix.GeomObjectSelection o = r.selection(name);
			GeomObjectSelection obj = new GeomObjectSelectionImpl(o);
			return obj;
		}

          public void startVertexDisconnect( int edge)
		{
			r.startVertexDisconnect(edge);
		}

          public void updateCadParamTable( bool addParameters,  bool overwriteValues)
		{
			r.updateCadParamTable(addParameters, overwriteValues);
		}

          public void vertexDelete( int vertex)
		{
			r.vertexDelete(vertex);
		}

          public int vertexNew()
		{
			return r.vertexNew();
		}

          public void vertexSnap( int vertex)
		{
			r.vertexSnap(vertex);
		}

          public string[] errors()
		{
			return r.errors();
		}

          public bool hasError()
		{
			return r.hasError();
		}

          public bool hasProblem()
		{
			return r.hasProblem();
		}

          public bool hasWarning()
		{
			return r.hasWarning();
		}

          public bool isBuilt()
		{
			return r.isBuilt();
		}

          public string message()
		{
			return r.message();
		}

          public string[] problems()
		{
			return r.problems();
		}

          public string status()
		{
			return r.status();
		}

          public string[] warnings()
		{
			return r.warnings();
		}

          public string[] getAllowedPropertyValues( string name)
		{
			return r.getAllowedPropertyValues(name);
		}

          public bool getBoolean( string name)
		{
			return r.getBoolean(name);
		}

          public bool[] getBooleanArray( string name)
		{
			return r.getBooleanArray(name);
		}

          /// <summary>
          /// ja2a turns the matrix from r into the two-dimensional bool[,] that COM callers
          /// receive. getDoubleMatrix, getIntMatrix and getStringMatrix use it the same way.
          /// </summary>
          public bool[,] getBooleanMatrix( string name)
		{
			return ja2a(r.getBooleanMatrix(name));
		}

          public double getDouble( string name)
		{
			return r.getDouble(name);
		}

          public double[] getDoubleArray( string name)
		{
			return r.getDoubleArray(name);
		}

          public double[,] getDoubleMatrix( string name)
		{
			return ja2a(r.getDoubleMatrix(name));
		}

          public int getEntryKeyIndex( string name,  string key)
		{
			return r.getEntryKeyIndex(name, key);
		}

          public string[] getEntryKeys( string name)
		{
			return r.getEntryKeys(name);
		}

          public int getInt( string name)
		{
			return r.getInt(name);
		}

          public int[] getIntArray( string name)
		{
			return r.getIntArray(name);
		}

          public int[,] getIntMatrix( string name)
		{
			return ja2a(r.getIntMatrix(name));
		}

          /// <summary>
          /// Picks one of four overloads of r.getString from the runtime types: (name), (name,
          /// string), (name, index) or (name, index, index). Omitted COM arguments arrive as
          /// Missing, so the shorter forms need the trailing arguments to be Missing. Int16 and
          /// Int32 are both widened with Convert.ToInt32, so getString("x", (short)2) reaches
          /// r.getString("x", 2).
          /// </summary>
          public string getString([Optional] object o1, [Optional] object o2, [Optional] object o3)
		{
			if (o1 is string && o2 is Missing && o3 is Missing) {
				return r.getString((string) o1);
			} else if (o1 is string && o2 is string && o3 is Missing) {
				return r.getString((string) o1, (string) o2);
			} else if ((o1 is string) && ((o2 is Int32) || (o2 is Int16)) && (o3 is Missing)) {
				return r.getString((string) o1, Convert.ToInt32(o2));
			} else if ((o1 is string) && ((o2 is Int32) || (o2 is Int16))
				&& ((o3 is Int32) || (o3 is Int16))) {
				return r.getString((string) o1, Convert.ToInt32(o2), Convert.ToInt32(o3));
			}
			// Reached when no branch matched, for example when o1 is null (an is test on null is
			// false) or when an index arrives as a long or double.
			throw new ArgumentException("Invalid argument type for function: GeomProblemFeature.getString");
		}

          public string[] getStringArray( string name)
		{
			return r.getStringArray(name);
		}

          public string[,] getStringMatrix( string name)
		{
			return ja2a(r.getStringMatrix(name));
		}

          public string getType()
		{
			return r.getType();
		}

          public string getValueType( string name)
		{
			return r.getValueType(name);
		}

          public bool hasProperty( string name)
		{
			return r.hasProperty(name);
		}

          public bool hasSelection()
		{
			return r.hasSelection();
		}

          public PropFeature move( string name,  int firstIndex,  int lastIndex,  int newPosition)
		{
			VelteLix.PropFeature o = r.move(name, firstIndex, lastIndex, newPosition);
			PropFeature obj = new PropFeatureImpl(o);
			return obj;
		}

          public string[] properties()
		{
			return r.properties();
		}

          public PropFeature remove( string name,  int index)
		{
			VelteLix.PropFeature o = r.remove(name, index);
			PropFeature obj = new PropFeatureImpl(o);
			return obj;
		}

          /// <summary>
          /// Chooses the r.set overload by the runtime type of o2, and o1 must be a string.
          /// Rectangular arrays go through a2ja first, and Int16 or Int32 scalars are widened to
          /// int. A float, a long, a Missing o2 or an array of another element type matches no
          /// branch and throws ArgumentException.
          /// </summary>
          public void set([Optional] object o1, [Optional] object o2)
		{
			if (o1 is string && o2 is string) {
				r.set((string) o1, (string) o2);
			} else if (o1 is string && o2 is string[]) {
				r.set((string) o1, (string[]) o2);
			} else if (o1 is string && o2 is string[,]) {
				// a2ja converts the string[,] into the form r.set takes. The bool, double and int
				// matrix branches below do the same.
				r.set((string) o1, a2ja((string[,]) o2));
			} else if (o1 is string && o2 is Boolean) {
				r.set((string) o1, (Boolean) o2);
			} else if (o1 is string && o2 is bool[]) {
				r.set((string) o1, (bool[]) o2);
			} else if (o1 is string && o2 is Boolean[,]) {
				r.set((string) o1, a2ja((bool[,]) o2));
			} else if (o1 is string && o2 is double) {
				r.set((string) o1, (double) o2);
			} else if (o1 is string && o2 is double[]) {
				r.set((string) o1, (double[]) o2);
			} else if (o1 is string && o2 is double[,]) {
				r.set((string) o1, a2ja((double[,]) o2));
			} else if (o1 is string && (o2 is Int32 || o2 is Int16)) {
				r.set((string) o1, Convert.ToInt32(o2));
			} else if (o1 is string && o2 is int[]) {
				r.set((string) o1, (int[]) o2);
			} else if (o1 is string && o2 is int[,]) {
				r.set((string) o1, a2ja((int[,]) o2));
			} else {
				throw new ArgumentException("Invalid argument type for function: GeomProblemFeature.set");
			}
		}

          /// <summary>
          /// Forwards the arguments to r.setEntry, with o1 and o2 as strings. The type of o3
          /// chooses the overload: string, bool, double, or Int16/Int32 widened to int. Each match
          /// wraps the PropFeature that r returns. Other types, or any omitted argument, throw
          /// ArgumentException.
          /// </summary>
          public PropFeature setEntry([Optional] object o1, [Optional] object o2, [Optional] object o3)
		{
			if (o1 is string && o2 is string && o3 is string) {
				VelteLix.PropFeature o = r.setEntry((string) o1, (string) o2, (string) o3);
				PropFeature obj = new PropFeatureImpl(o);
				return obj;
			} else if (o1 is string && o2 is string && o3 is bool) {
				VelteLix.PropFeature o = r.setEntry((string) o1, (string) o2, (Boolean) o3);
				PropFeature obj = new PropFeatureImpl(o);
				return obj;
			} else if (o1 is string && o2 is string && o3 is double) {
				VelteLix.PropFeature o = r.setEntry((string) o1, (string) o2, (double) o3);
				PropFeature obj = new PropFeatureImpl(o);
				return obj;
			} else if (o1 is string && o2 is string && (o3 is Int32 || o3 is Int16)) {
				VelteLix.PropFeature o = r.setEntry((string) o1, (string) o2, Convert.ToInt32(o3));
				PropFeature obj = new PropFeatureImpl(o);
				return obj;
			} else {
				throw new ArgumentException("Invalid argument type for function: GeomProblemFeature.setEntry");
			}
		}

          /// <summary>
          /// When o4 is Missing, the three-argument r.setIndex overload is chosen by the type of o2
          /// (string, bool, double, integer, or an array of one of these), with o3 as an integer.
          /// For example, setIndex("p", 1.5, 2) calls r.setIndex("p", 1.5, 2).
          /// </summary>
          public PropFeature setIndex([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4)
		{
			if (o1 is string && o2 is string && (o3 is Int32 || o3 is Int16) && o4 is Missing) {
				VelteLix.PropFeature o = r.setIndex((string) o1, (string) o2, Convert.ToInt32(o3));
				PropFeature obj = new PropFeatureImpl(o);
				return obj;
			} else if (o1 is string && o2 is string[] && (o3 is Int32 || o3 is Int16) && o4 is Missing) {
				VelteLix.PropFeature o = r.setIndex((string) o1, (string[]) o2, Convert.ToInt32(o3));
				PropFeature obj = new PropFeatureImpl(o);
				return obj;
			} else if (o1 is string && o2 is bool && (o3 is Int32 || o3 is Int16) && o4 is Missing) {
				VelteLix.PropFeature o = r.setIndex((string) o1, (bool) o2, Convert.ToInt32(o3));
				PropFeature obj = new PropFeatureImpl(o);
				return obj;
			} else if (o1 is string && o2 is bool[] && (o3 is Int32 || o3 is Int16) && o4 is Missing) {
				VelteLix.PropFeature o = r.setIndex((string) o1, (bool[]) o2, Convert.ToInt32(o3));
				PropFeature obj = new PropFeatureImpl(o);
				return obj;
			} else if (o1 is string && o2 is double && (o3 is Int32 || o3 is Int16) && o4 is Missing) {
				VelteLix.PropFeature o = r.setIndex((string) o1, (double) o2, Convert.ToInt32(o3));
				PropFeature obj = new PropFeatureImpl(o);
				return obj;
			} else if (o1 is string && o2 is double[] && (o3 is Int32 || o3 is Int16) && o4 is Missing) {
				VelteLix.PropFeature o = r.setIndex((string) o1, (double[]) o2, Convert.ToInt32(o3));
				PropFeature obj = new PropFeatureImpl(o);
				return obj;
			} else if (o1 is string && (o2 is Int32 || o2 is Int16)
				&& (o3 is Int32 || o3 is Int16) && o4 is Missing) {
				VelteLix.PropFeature o = r.setIndex((string) o1, Convert.ToInt32(o2), Convert.ToInt32(o3));
				PropFeature obj = new PropFeatureImpl(o);
				return obj;
			} else if (o1 is string && o2 is int[] && (o3 is Int32 || o3 is Int16) && o4 is Missing) {
				VelteLix.PropFeature o = r.setIndex((string) o1, (int[]) o2, Convert.ToInt32(o3));
				PropFeature obj = new PropFeatureImpl(o);
				return obj;
			} else if (o1 is string && o2 is string && (o3 is Int32 || o3 is Int16)
				&& (o4 is Int32 || o4 is Int16)) {
				VelteLix.PropFeature o = r.setIndex((string) o1, (string) o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
				PropFeature obj = new PropFeatureImpl(o);
				return obj;
			} else if (o1 is string && o2 is bool && (o3 is Int32 || o3 is Int16)
				&& (o4 is Int32 || o4 is Int16)) {
				VelteLix.PropFeature o = r.setIndex((string) o1, (bool) o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
				PropFeature obj = new PropFeatureImpl(o);
				return obj;
			} else if (o1 is string && o2 is double && (o3 is Int32 || o3 is Int16)
				&& (o4 is Int32 || o4 is Int16)) {
				VelteLix.PropFeature o = r.setIndex((string) o1, (double) o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
				PropFeature obj = new PropFeatureImpl(o);
				return obj;
			} else if (o1 is string && (o2 is Int32 || o2 is Int16)
				&& (o3 is Int32 || o3 is Int16) && (o4 is Int32 || o4 is Int16)) {
				VelteLix.PropFeature o = r.setIndex((string) o1, Convert.ToInt32(o2), Convert.ToInt32(o3), Convert.ToInt32(o4));
				PropFeature obj = new PropFeatureImpl(o);
				return obj;
			} else {
				throw new ArgumentException("Invalid argument type for function: GeomProblemFeature.setIndex");
			}
		}

          /// <summary>
          /// Forwards flag and wraps the ModelEntity that r returns. The other
          /// ModelEntity-returning methods below follow the same pattern.
          /// </summary>
          public ModelEntity active( bool flag)
		{
			VelteLix.ModelEntity o = r.active(flag);
			ModelEntity obj = new ModelEntityImpl(o);
			return obj;
		}

          /// <summary>
          /// get_author reads through the no-argument r.author(), while author(name) passes a value
          /// to the other overload. label, comments, model, name, tag and version use the same
          /// pairing.
          /// </summary>
          public string get_author()
		{
			return r.author();
		}

          public ModelEntity author( string name)
		{
			VelteLix.ModelEntity o = r.author(name);
			ModelEntity obj = new ModelEntityImpl(o);
			return obj;
		}

          public string get_comments()
		{
			return r.comments();
		}

          public ModelEntity comments( string comment)
		{
			VelteLix.ModelEntity o = r.comments(comment);
			ModelEntity obj = new ModelEntityImpl(o);
			return obj;
		}

          public string dateCreated()
		{
			return r.dateCreated();
		}

          public string dateModified()
		{
			return r.dateModified();
		}

          /// <summary>
          /// An omitted argument arrives as Missing and selects r.docMarker(), and a string selects
          /// the one-argument overload. Anything else, null included, throws. help below works the
          /// same way.
          /// </summary>
          public string docMarker([Optional] object o1)
		{
			if (o1 is Missing) {
				return r.docMarker();
			} else if (o1 is string) {
				return r.docMarker((string) o1);
			}
			throw new ArgumentException("Invalid argument type for function: GeomProblemFeature.docMarker");
		}

          public string help([Optional] object o1)
		{
			if (o1 is Missing) {
				return r.help();
			} else if (o1 is string) {
				return r.help((string) o1);
			}
			throw new ArgumentException("Invalid argument type for function: GeomProblemFeature.help");
		}

          public string icon()
		{
			return r.icon();
		}

          public bool isActive()
		{
			return r.isActive();
		}

          public string get_label()
		{
			return r.label();
		}

          public ModelEntity label( string label)
		{
			VelteLix.ModelEntity o = r.label(label);
			ModelEntity obj = new ModelEntityImpl(o);
			return obj;
		}

          public string lastModifiedBy()
		{
			return r.lastModifiedBy();
		}

          public string get_model()
		{
			return r.model();
		}

          public ModelEntity model( string modelTag)
		{
			VelteLix.ModelEntity o = r.model(modelTag);
			ModelEntity obj = new ModelEntityImpl(o);
			return obj;
		}

          public string get_name()
		{
			return r.name();
		}

          public ModelEntity name( string arg0)
		{
			VelteLix.ModelEntity o = r.name(arg0);
			ModelEntity obj = new ModelEntityImpl(o);
			return obj;
		}

          public ModelEntity resetAuthor( string name)
		{
			VelteLix.ModelEntity o = r.resetAuthor(name);
			ModelEntity obj = new ModelEntityImpl(o);
			return obj;
		}

          public string scope()
		{
			return r.scope();
		}

          public string get_tag()
		{
			return r.tag();
		}

          public ModelEntity tag( string tag)
		{
			VelteLix.ModelEntity o = r.tag(tag);
			ModelEntity obj = new ModelEntityImpl(o);
			return obj;
		}

          public long timeCreated()
		{
			return r.timeCreated();
		}

          public long timeModified()
		{
			return r.timeModified();
		}

          public string get_version()
		{
			return r.version();
		}

          public ModelEntity version( string version)
		{
			VelteLix.ModelEntity o = r.version(version);
			ModelEntity obj = new ModelEntityImpl(o);
			return obj;
		}

		/// <summary>
		/// Returns the wrapped object's text rather than the wrapper's type name.
		/// </summary>
		public override string ToString()
		{
			return r.ToString();
		}

		/// <summary>
		/// Hashing delegates to r, so it agrees with Equals, which also compares the wrapped
		/// objects.
		/// </summary>
		public override int GetHashCode()
		{
			return r.GetHashCode();
		}

		/// <summary>
		/// Two wrappers are equal when their wrapped objects are equal by r.Equals, even though
		/// each wrapping call creates a new instance. A null argument, or an object of any other
		/// type, gives false.
		/// </summary>
		public override bool Equals(object obj)
		{
			GeomProblemFeatureImpl other = obj as GeomProblemFeatureImpl;
			if (other == null) {
				return false;
			}
			return r.Equals(other.r);
		}

          /// <summary>
          /// Wraps the container in a PrimitiveModelEntityImpl, so the caller receives the
          /// COM-facing type.
          /// </summary>
          public PrimitiveModelEntity getContainer()
		{
			VelteLix.PrimitiveModelEntity o = r.getContainer();
			PrimitiveModelEntity obj = new PrimitiveModelEntityImpl(o);
			return obj;
		}

          public string getDisplayString()
		{
			return r.getDisplayString();
		}

         	}
}
