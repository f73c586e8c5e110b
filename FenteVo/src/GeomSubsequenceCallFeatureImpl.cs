/*
 * Exposes a VelteLix.GeomSubsequenceCallFeature object to COM clients by forwarding calls to the
 * wrapped object held in r. Most methods cast r to the VelteLix interface that declares the call
 * (GeomFeature, GeomMeshFeature, PropFeature, ModelEntity, SelectionEntity or
 * PrimitiveModelEntity) and invoke the member of the matching name. Any returned VelteLix object
 * is wrapped in the corresponding Impl class of this namespace, so callers never receive the raw
 * type. Two-dimensional arrays cross the boundary through ConvertUtils.ja2a and ConvertUtils.a2ja,
 * while strings, scalars and one-dimensional arrays pass unchanged. Methods backed by several
 * underlying overloads take optional object arguments and choose the overload from their runtime
 * types. They treat System.Reflection.Missing as an omitted argument and throw ArgumentException
 * when no pattern matches.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo {

  /// <summary>
  /// ClassInterfaceType.None stops COM from generating a class interface, so COM clients reach
  /// these members only through the implemented GeomSubsequenceCallFeature interface.
  /// </summary>
  [ComVisible(true)]
  [ClassInterface(ClassInterfaceType.None)]
  public class GeomSubsequenceCallFeatureImpl : GeomSubsequenceCallFeature 
  {
    /// <summary>
    /// The wrapped VelteLix object, assigned only in the constructor; it is the target of every
    /// forwarded call and also of ToString, GetHashCode and Equals.
    /// </summary>
    private VelteLix.GeomSubsequenceCallFeature r;
    /// <summary>
    /// Internal, so wrappers can be created only from inside this assembly. The given object is
    /// stored as is with no null check, so a null ri surfaces as a NullReferenceException on the
    /// first forwarded call.
    /// </summary>
    internal GeomSubsequenceCallFeatureImpl(VelteLix.GeomSubsequenceCallFeature ri)
    {
      r = ri;
    }

    /* GeomFeature methods */

    public GeomFeature create(string featureTag, string featureType) {
      // The result is wrapped in a new GeomFeatureImpl, so each call yields a fresh wrapper object
      // even when the underlying result is the same.
      VelteLix.GeomFeature ri = ((VelteLix.GeomFeature)r).create(featureTag, featureType);
      GeomFeature ret = new GeomFeatureImpl(ri);
      return ret;
    }

    public GeomObjectGroupSelection detail() {
      VelteLix.GeomObjectGroupSelection ri = ((VelteLix.GeomFeature)r).detail();
      GeomObjectGroupSelection ret = new GeomObjectGroupSelectionImpl(ri);
      return ret;
    }

    public void edgeDelete(int edge) {
       ((VelteLix.GeomFeature)r).edgeDelete(edge);
    }

    public int edgeNew() {
      return ((VelteLix.GeomFeature)r).edgeNew();
    }

    public void endVertexDisconnect(int edge) {
       ((VelteLix.GeomFeature)r).endVertexDisconnect(edge);
    }

    public GeomFeatureList feature() {
      VelteLix.GeomFeatureList ri = ((VelteLix.GeomFeature)r).feature();
      GeomFeatureList ret = new GeomFeatureListImpl(ri);
      return ret;
    }    

    /// <summary>
    /// The get_ prefix separates this tag-taking form from feature() above; both forward to
    /// overloads of the underlying feature method, that one returning a list and this one a single
    /// GeomFeature.
    /// </summary>
    public GeomFeature get_feature(string tag) {
      VelteLix.GeomFeature ri = ((VelteLix.GeomFeature)r).feature(tag);
      GeomFeature ret = new GeomFeatureImpl(ri);
      return ret;
    }

    public GeomFeature find() {
      VelteLix.GeomFeature ri = ((VelteLix.GeomFeature)r).find();
      GeomFeature ret = new GeomFeatureImpl(ri);
      return ret;
    }

    public GeomSequence geom() {
      VelteLix.GeomSequence ri = ((VelteLix.GeomFeature)r).geom();
      GeomSequence ret = new GeomSequenceImpl(ri);
      return ret;
    }

    public void importData() {
      ((VelteLix.GeomFeature)r).importData();
    }

    public void importToTable() {
      ((VelteLix.GeomFeature)r).importToTable();
    }

    public string[] objectNames() {
      return ((VelteLix.GeomFeature)r).objectNames();
    }

    public string[] outputSelection() {
      return ((VelteLix.GeomFeature)r).outputSelection();
    }

    public GeomProblemFeatureList problem() {
      VelteLix.GeomProblemFeatureList ri = ((VelteLix.GeomFeature)r).problem();
      GeomProblemFeatureList ret = new GeomProblemFeatureListImpl(ri);
      return ret;
    }    

    /// <summary>
    /// Same split as feature: problem() returns the wrapped list and get_problem(fTag) the single
    /// wrapped entry for one tag.
    /// </summary>
    public GeomProblemFeature get_problem(string fTag) {
      VelteLix.GeomProblemFeature ri = ((VelteLix.GeomFeature)r).problem(fTag);
      GeomProblemFeature ret = new GeomProblemFeatureImpl(ri);
      return ret;
    }

    public LocalSelection selection() {
      // Unlike its neighbours, this no-argument selection casts r to VelteLix.SelectionEntity,
      // while get_selection(name) below uses the GeomFeature overload and returns a different
      // wrapper type.
      VelteLix.LocalSelection ri = ((VelteLix.SelectionEntity)r).selection();
      LocalSelection ret = new LocalSelectionImpl(ri);
      return ret;
    }    

    public GeomObjectSelection get_selection(string name) {
      VelteLix.GeomObjectSelection ri = ((VelteLix.GeomFeature)r).selection(name);
      GeomObjectSelection ret = new GeomObjectSelectionImpl(ri);
      return ret;
    }

    public void startVertexDisconnect(int edge) {
       ((VelteLix.GeomFeature)r).startVertexDisconnect(edge);
    }

    public void updateCadParamTable(bool addParameters, bool overwriteValues) {
       ((VelteLix.GeomFeature)r).updateCadParamTable(addParameters, overwriteValues);
    }

    public void vertexDelete(int vertex) {
       ((VelteLix.GeomFeature)r).vertexDelete(vertex);
    }

    public int vertexNew() {
      return ((VelteLix.GeomFeature)r).vertexNew();
    }

    public void vertexSnap(int vertex) {
       ((VelteLix.GeomFeature)r).vertexSnap(vertex);
    }

    /* GeomMeshFeature methods */

    public string[] errors() {
      // GeomMeshFeature members return the underlying strings, arrays and flags directly, with no
      // wrapping or conversion.
      return ((VelteLix.GeomMeshFeature)r).errors();
    }

    public bool hasError() {
      return ((VelteLix.GeomMeshFeature)r).hasError();
    }

    public bool hasProblem() {
      return ((VelteLix.GeomMeshFeature)r).hasProblem();
    }

    public bool hasWarning() {
      return ((VelteLix.GeomMeshFeature)r).hasWarning();
    }

    public bool isBuilt() {
      return ((VelteLix.GeomMeshFeature)r).isBuilt();
    }

    public string message() {
      return ((VelteLix.GeomMeshFeature)r).message();
    }

    public string[] problems() {
      return ((VelteLix.GeomMeshFeature)r).problems();
    }

    public string status() {
      return ((VelteLix.GeomMeshFeature)r).status();
    }

    public string[] warnings() {
      return ((VelteLix.GeomMeshFeature)r).warnings();
    }

    /* PropFeature methods */

    public string[] getAllowedPropertyValues(string name) {
      return ((VelteLix.PropFeature)r).getAllowedPropertyValues(name);
    }

    public bool getBoolean(string name) {
      return ((VelteLix.PropFeature)r).getBoolean(name);
    }

    public bool[] getBooleanArray(string name) {
      return ((VelteLix.PropFeature)r).getBooleanArray(name);
    }

    public bool[,] getBooleanMatrix(string name) {
      // The underlying matrix passes through ConvertUtils.ja2a to produce the declared bool[,];
      // the double, int and string matrix getters use the same conversion.
      return ConvertUtils.ja2a(((VelteLix.PropFeature)r).getBooleanMatrix(name));
    }

    public double getDouble(string name) {
      return ((VelteLix.PropFeature)r).getDouble(name);
    }

    public double[] getDoubleArray(string name) {
      return ((VelteLix.PropFeature)r).getDoubleArray(name);
    }

    public double[,] getDoubleMatrix(string name) {
      return ConvertUtils.ja2a(((VelteLix.PropFeature)r).getDoubleMatrix(name));
    }

    public int getEntryKeyIndex(string name, string key) {
      return ((VelteLix.PropFeature)r).getEntryKeyIndex(name, key);
    }

    public string[] getEntryKeys(string name) {
      return ((VelteLix.PropFeature)r).getEntryKeys(name);
    }

    public int getInt(string name) {
      return ((VelteLix.PropFeature)r).getInt(name);
    }

    public int[] getIntArray(string name) {
      return ((VelteLix.PropFeature)r).getIntArray(name);
    }

    public int[,] getIntMatrix(string name) {
      return ConvertUtils.ja2a(((VelteLix.PropFeature)r).getIntMatrix(name));
    }

    public string getString([Optional] object o1, [Optional] object o2, [Optional] object o3) {
      // The overload follows from which trailing arguments are System.Reflection.Missing. One
      // string calls getString(name), and two strings call the two-string overload. A string plus
      // one integer calls the single-integer form, and a string plus two integers calls the
      // two-integer form.
      if (o1 is string && o2 is System.Reflection.Missing && o3 is System.Reflection.Missing) {
        return ((VelteLix.PropFeature)r).getString((string) o1); 
      } else if (o1 is string && o2 is string && o3 is System.Reflection.Missing) {
        return ((VelteLix.PropFeature)r).getString((string) o1, (string) o2); 
      } else if (o1 is string && ((o2 is int) || (o2 is Int16)) && o3 is System.Reflection.Missing) {
        // An int or a boxed Int16 is accepted and widened by Convert.ToInt32; for example
        // getString("p", (short)3) reaches this branch and forwards getString("p", 3).
        return ((VelteLix.PropFeature)r).getString((string) o1, Convert.ToInt32(o2)); 
      } else if (o1 is string && ((o2 is int) || (o2 is Int16)) && ((o3 is int) || (o3 is Int16))) {
        return ((VelteLix.PropFeature)r).getString((string) o1, Convert.ToInt32(o2), Convert.ToInt32(o3)); 
      } else {
        // Any other combination ends here, including a null or non-string o1 and a second string
        // followed by a third argument.
        throw new ArgumentException("Invalid argument type for function: GeomSubsequenceCallFeature.getString");
      }
    }

    public string[] getStringArray(string name) {
      return ((VelteLix.PropFeature)r).getStringArray(name);
    }

    public string[,] getStringMatrix(string name) {
      return ConvertUtils.ja2a(((VelteLix.PropFeature)r).getStringMatrix(name));
    }

    public string getType() {
      return ((VelteLix.PropFeature)r).getType();
    }

    public string getValueType(string name) {
      return ((VelteLix.PropFeature)r).getValueType(name);
    }

    public bool hasProperty(string name) {
      return ((VelteLix.PropFeature)r).hasProperty(name);
    }

    public bool hasSelection() {
      return ((VelteLix.PropFeature)r).hasSelection();
    }

    public PropFeature move(string name, int firstIndex, int lastIndex, int newPosition) {
      VelteLix.PropFeature ri = ((VelteLix.PropFeature)r).move(name, firstIndex, lastIndex, newPosition);
      PropFeature ret = new PropFeatureImpl(ri);
      return ret;
    }    

    public string[] properties() {
      return ((VelteLix.PropFeature)r).properties();
    }

    public PropFeature remove(string name, int index) {
      VelteLix.PropFeature ri = ((VelteLix.PropFeature)r).remove(name, index);
      PropFeature ret = new PropFeatureImpl(ri);
      return ret;
    }    

    /// <summary>
    /// Picks the overload from the runtime type of o2. The branches test distinct types, so their
    /// order does not change the outcome. Matrices are converted with ConvertUtils.a2ja before
    /// forwarding, and integer scalars accept int or Int16. A value of any other type falls through
    /// to the ArgumentException, for example a long, a float, an Int16 array, null, or an omitted
    /// o2.
    /// </summary>
    public void set([Optional] object o1, [Optional] object o2) {
      if (o1 is string && o2 is string) {
        ((VelteLix.PropFeature)r).set((string) o1, (string) o2); 
      } else if (o1 is string && o2 is string[]) {
        ((VelteLix.PropFeature)r).set((string) o1, (string[]) o2); 
      } else if (o1 is string && o2 is string[,]) {
        ((VelteLix.PropFeature)r).set((string) o1, ConvertUtils.a2ja((string[,]) o2)); 
      } else if (o1 is string && o2 is bool) {
        ((VelteLix.PropFeature)r).set((string) o1, (bool) o2); 
      } else if (o1 is string && o2 is bool[]) {
        ((VelteLix.PropFeature)r).set((string) o1, (bool[]) o2); 
      } else if (o1 is string && o2 is bool[,]) {
        ((VelteLix.PropFeature)r).set((string) o1, ConvertUtils.a2ja((bool[,]) o2)); 
      } else if (o1 is string && o2 is double) {
        ((VelteLix.PropFeature)r).set((string) o1, (double) o2); 
      } else if (o1 is string && o2 is double[]) {
        ((VelteLix.PropFeature)r).set((string) o1, (double[]) o2); 
      } else if (o1 is string && o2 is double[,]) {
        ((VelteLix.PropFeature)r).set((string) o1, ConvertUtils.a2ja((double[,]) o2)); 
      } else if (o1 is string && ((o2 is int) || (o2 is Int16))) {
        ((VelteLix.PropFeature)r).set((string) o1, Convert.ToInt32(o2)); 
      } else if (o1 is string && o2 is int[]) {
        ((VelteLix.PropFeature)r).set((string) o1, (int[]) o2); 
      } else if (o1 is string && o2 is int[,]) {
        ((VelteLix.PropFeature)r).set((string) o1, ConvertUtils.a2ja((int[,]) o2)); 
      } else {
        throw new ArgumentException("Invalid argument type for function: GeomSubsequenceCallFeature.set");
      }
    }

    /// <summary>
    /// All three arguments are required, and o1 and o2 must both be strings. The type of o3 selects
    /// the overload: string, bool, double, or int/Int16. There is no array form, so an array o3
    /// throws. The result is wrapped in a PropFeatureImpl, not in this class.
    /// </summary>
    public PropFeature setEntry([Optional] object o1, [Optional] object o2, [Optional] object o3) {
      if (o1 is string && o2 is string && o3 is string) {
        VelteLix.PropFeature ri = ((VelteLix.PropFeature)r).setEntry((string) o1, (string) o2, (string) o3);
        PropFeature ret = new PropFeatureImpl(ri);
        return ret;
      } else if (o1 is string && o2 is string && o3 is bool) {
        VelteLix.PropFeature ri = ((VelteLix.PropFeature)r).setEntry((string) o1, (string) o2, (bool) o3);
        PropFeature ret = new PropFeatureImpl(ri);
        return ret;
      } else if (o1 is string && o2 is string && o3 is double) {
        VelteLix.PropFeature ri = ((VelteLix.PropFeature)r).setEntry((string) o1, (string) o2, (double) o3);
        PropFeature ret = new PropFeatureImpl(ri);
        return ret;
      } else if (o1 is string && o2 is string && ((o3 is int) || (o3 is Int16))) {
        // For example setEntry("p", "k", (short)4) widens the short to 4 and forwards the int
        // overload.
        VelteLix.PropFeature ri = ((VelteLix.PropFeature)r).setEntry((string) o1, (string) o2, Convert.ToInt32(o3));
        PropFeature ret = new PropFeatureImpl(ri);
        return ret;
      } else {
        throw new ArgumentException("Invalid argument type for function: GeomSubsequenceCallFeature.setEntry");
      }
    }    

    /// <summary>
    /// Two families of overloads. When o4 is Missing, o3 is the only integer and o2 may be a scalar
    /// or one-dimensional array of string, bool, double or int. When o4 is present, o3 and o4 are
    /// both integers and o2 must be a scalar string, bool, double or int. For example setIndex("p",
    /// 2.5, 1) takes the three-argument double branch, while setIndex("p", 2.5, 1, 0) takes the
    /// four-argument one.
    /// </summary>
    public PropFeature setIndex([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4) {
      if (o1 is string && o2 is string && ((o3 is int) || (o3 is Int16)) && o4 is System.Reflection.Missing) {
        VelteLix.PropFeature ri = ((VelteLix.PropFeature)r).setIndex((string) o1, (string) o2, Convert.ToInt32(o3));
        PropFeature ret = new PropFeatureImpl(ri);
        return ret;
      } else if (o1 is string && o2 is string[] && ((o3 is int) || (o3 is Int16)) && o4 is System.Reflection.Missing) {
        VelteLix.PropFeature ri = ((VelteLix.PropFeature)r).setIndex((string) o1, (string[]) o2, Convert.ToInt32(o3));
        PropFeature ret = new PropFeatureImpl(ri);
        return ret;
      } else if (o1 is string && o2 is bool && ((o3 is int) || (o3 is Int16)) && o4 is System.Reflection.Missing) {
        VelteLix.PropFeature ri = ((VelteLix.PropFeature)r).setIndex((string) o1, (bool) o2, Convert.ToInt32(o3));
        PropFeature ret = new PropFeatureImpl(ri);
        return ret;
      } else if (o1 is string && o2 is bool[] && ((o3 is int) || (o3 is Int16)) && o4 is System.Reflection.Missing) {
        VelteLix.PropFeature ri = ((VelteLix.PropFeature)r).setIndex((string) o1, (bool[]) o2, Convert.ToInt32(o3));
        PropFeature ret = new PropFeatureImpl(ri);
        return ret;
      } else if (o1 is string && o2 is double && ((o3 is int) || (o3 is Int16)) && o4 is System.Reflection.Missing) {
        VelteLix.PropFeature ri = ((VelteLix.PropFeature)r).setIndex((string) o1, (double) o2, Convert.ToInt32(o3));
        PropFeature ret = new PropFeatureImpl(ri);
        return ret;
      } else if (o1 is string && o2 is double[] && ((o3 is int) || (o3 is Int16)) && o4 is System.Reflection.Missing) {
        VelteLix.PropFeature ri = ((VelteLix.PropFeature)r).setIndex((string) o1, (double[]) o2, Convert.ToInt32(o3));
        PropFeature ret = new PropFeatureImpl(ri);
        return ret;
      } else if (o1 is string && ((o2 is int) || (o2 is Int16)) && ((o3 is int) || (o3 is Int16)) && o4 is System.Reflection.Missing) {
        VelteLix.PropFeature ri = ((VelteLix.PropFeature)r).setIndex((string) o1, Convert.ToInt32(o2), Convert.ToInt32(o3));
        PropFeature ret = new PropFeatureImpl(ri);
        return ret;
      } else if (o1 is string && o2 is int[] && ((o3 is int) || (o3 is Int16)) && o4 is System.Reflection.Missing) {
        VelteLix.PropFeature ri = ((VelteLix.PropFeature)r).setIndex((string) o1, (int[]) o2, Convert.ToInt32(o3));
        PropFeature ret = new PropFeatureImpl(ri);
        return ret;
      } else if (o1 is string && o2 is string && ((o3 is int) || (o3 is Int16)) && ((o4 is int) || (o4 is Int16))) {
        VelteLix.PropFeature ri = ((VelteLix.PropFeature)r).setIndex((string) o1, (string) o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
        PropFeature ret = new PropFeatureImpl(ri);
        return ret;
      } else if (o1 is string && o2 is bool && ((o3 is int) || (o3 is Int16)) && ((o4 is int) || (o4 is Int16))) {
        VelteLix.PropFeature ri = ((VelteLix.PropFeature)r).setIndex((string) o1, (bool) o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
        PropFeature ret = new PropFeatureImpl(ri);
        return ret;
      } else if (o1 is string && o2 is double && ((o3 is int) || (o3 is Int16)) && ((o4 is int) || (o4 is Int16))) {
        VelteLix.PropFeature ri = ((VelteLix.PropFeature)r).setIndex((string) o1, (double) o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
        PropFeature ret = new PropFeatureImpl(ri);
        return ret;
      } else if (o1 is string && ((o2 is int) || (o2 is Int16)) && ((o3 is int) || (o3 is Int16)) && ((o4 is int) || (o4 is Int16))) {
        VelteLix.PropFeature ri = ((VelteLix.PropFeature)r).setIndex((string) o1, Convert.ToInt32(o2), Convert.ToInt32(o3), Convert.ToInt32(o4));
        PropFeature ret = new PropFeatureImpl(ri);
        return ret;
      } else {
        // Reached for a null or mismatched argument, for an array o2 combined with a fourth
        // argument, and for an omitted o3.
        throw new ArgumentException("Invalid argument type for function: GeomSubsequenceCallFeature.setIndex");
      }
    }

    /* ModelEntity methods */

    public ModelEntity active(bool flag) {
      // ModelEntity setters wrap the underlying result in a plain ModelEntityImpl, so further
      // chained calls act on that wrapper rather than on this object.
      VelteLix.ModelEntity ri = ((VelteLix.ModelEntity)r).active(flag);
      ModelEntity ret = new ModelEntityImpl(ri);
      return ret;
    }

    /// <summary>
    /// get_author forwards the no-argument author(), while author(name) below forwards the
    /// one-argument form. The same get_ and plain split is used for comments, label, model, name,
    /// tag and version.
    /// </summary>
    public string get_author() {
      return ((VelteLix.ModelEntity)r).author();
    }

    public ModelEntity author(string name) {
      VelteLix.ModelEntity ri = ((VelteLix.ModelEntity)r).author(name);
      ModelEntity ret = new ModelEntityImpl(ri);
      return ret;
    }

    public string get_comments() {
      return ((VelteLix.ModelEntity)r).comments();
    }

    public ModelEntity comments(string comment) {
      VelteLix.ModelEntity ri = ((VelteLix.ModelEntity)r).comments(comment);
      ModelEntity ret = new ModelEntityImpl(ri);
      return ret;
    }

    public string dateCreated() {
      return ((VelteLix.ModelEntity)r).dateCreated();
    }

    public string dateModified() {
      return ((VelteLix.ModelEntity)r).dateModified();
    }

    /// <summary>
    /// An omitted argument arrives as System.Reflection.Missing and selects the no-argument
    /// docMarker(), and a string selects the one-argument form. A null or any other type throws
    /// ArgumentException.
    /// </summary>
    public string docMarker([Optional] object o1) {
      if (o1 is System.Reflection.Missing) {
        return ((VelteLix.ModelEntity)r).docMarker();
      } else if (o1 is string) {
        return ((VelteLix.ModelEntity)r).docMarker((string) o1);
      } else {
        throw new ArgumentException("Invalid argument type for function: GeomSubsequenceCallFeature.docMarker");
      }
    }

    /// <summary>
    /// Dispatches exactly as docMarker does: Missing selects help(), a string selects help(string),
    /// and anything else throws.
    /// </summary>
    public string help([Optional] object o1) {
      if (o1 is System.Reflection.Missing) {
        return ((VelteLix.ModelEntity)r).help();
      } else if (o1 is string) {
        return ((VelteLix.ModelEntity)r).help((string) o1);
      } else {
        throw new ArgumentException("Invalid argument type for function: GeomSubsequenceCallFeature.help");
      }
    }

    public string icon() {
      return ((VelteLix.ModelEntity)r).icon();
    }

    public bool isActive() {
      return ((VelteLix.ModelEntity)r).isActive();
    }

    public string get_label() {
      return ((VelteLix.ModelEntity)r).label();
    }

    public ModelEntity label(string label) {
      VelteLix.ModelEntity ri = ((VelteLix.ModelEntity)r).label(label);
      ModelEntity ret = new ModelEntityImpl(ri);
      return ret;
    }

    public string lastModifiedBy() {
      return ((VelteLix.ModelEntity)r).lastModifiedBy();
    }

    public string get_model() {
      return ((VelteLix.ModelEntity)r).model();
    }

    public ModelEntity model(string modelTag) {
      VelteLix.ModelEntity ri = ((VelteLix.ModelEntity)r).model(modelTag);
      ModelEntity ret = new ModelEntityImpl(ri);
      return ret;
    }

    public string get_name() {
      return ((VelteLix.ModelEntity)r).name();
    }

    public ModelEntity name(string arg0) {
      VelteLix.ModelEntity ri = ((VelteLix.ModelEntity)r).name(arg0);
      ModelEntity ret = new ModelEntityImpl(ri);
      return ret;
    }

    public ModelEntity resetAuthor(string name) {
      VelteLix.ModelEntity ri = ((VelteLix.ModelEntity)r).resetAuthor(name);
      ModelEntity ret = new ModelEntityImpl(ri);
      return ret;
    }

    public string scope() {
      return ((VelteLix.ModelEntity)r).scope();
    }

    public string get_tag() {
      return ((VelteLix.ModelEntity)r).tag();
    }

    public ModelEntity tag(string tag) {
      VelteLix.ModelEntity ri = ((VelteLix.ModelEntity)r).tag(tag);
      ModelEntity ret = new ModelEntityImpl(ri);
      return ret;
    }

    public long timeCreated() {
      return ((VelteLix.ModelEntity)r).timeCreated();
    }

    public long timeModified() {
      return ((VelteLix.ModelEntity)r).timeModified();
    }

    public string get_version() {
      return ((VelteLix.ModelEntity)r).version();
    }

    public ModelEntity version(string version) {
      VelteLix.ModelEntity ri = ((VelteLix.ModelEntity)r).version(version);
      ModelEntity ret = new ModelEntityImpl(ri);
      return ret;
    }

    /* Object methods */

    public override string ToString() {
      // Delegates to the wrapped object, so the text is whatever r produces.
      return r.ToString();
    }

    /// <summary>
    /// Taken from r, matching Equals below, which also compares r, so wrappers of equal underlying
    /// objects hash alike.
    /// </summary>
    public override int GetHashCode() {
      return r.GetHashCode();
    }

    /// <summary>
    /// Equality is decided by the wrapped objects, not by wrapper identity, so two separately
    /// created wrappers around the same r compare equal.
    /// </summary>
    public override bool Equals(object obj) {
      GeomSubsequenceCallFeatureImpl o = obj as GeomSubsequenceCallFeatureImpl;
      // Null, and any object that is not a GeomSubsequenceCallFeatureImpl, compares unequal
      // without consulting r.
      if (o == null) { return false; }
      return r.Equals(o.r);
    }

    /* PrimitiveModelEntity methods */

    public PrimitiveModelEntity getContainer() {
      // The container is wrapped as a PrimitiveModelEntityImpl, whatever more specific type the
      // underlying container has.
      VelteLix.PrimitiveModelEntity ri = ((VelteLix.PrimitiveModelEntity)r).getContainer();
      PrimitiveModelEntity ret = new PrimitiveModelEntityImpl(ri);
      return ret;
    }

    public string getDisplayString() {
      return ((VelteLix.PrimitiveModelEntity)r).getDisplayString();
    }
  }
}
