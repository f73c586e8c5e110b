/*
 * Adapts a VelteLix.SelectionPropFeature to the COM-visible FenteVo.SelectionPropFeature interface
 * by forwarding its calls to the one wrapped object held in r. Each forwarder first casts r to the
 * VelteLix type that declares the member, mostly PropFeature or ModelEntity, then wraps any
 * returned VelteLix object in a new FenteVo wrapper. Methods with [Optional] object parameters
 * test the runtime types of the arguments in a fixed order, call the first VelteLix overload that
 * matches, and throw ArgumentException when none does. Two-dimensional arrays pass through
 * ConvertUtils in both directions. Equality and hashing follow the wrapped object.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace FenteVo {
  /// <summary>
  /// ClassInterfaceType.None stops COM from generating a class interface, so COM clients see this
  /// object only through the SelectionPropFeature interface it implements.
  /// </summary>
  [ClassInterfaceAttribute(ClassInterfaceType.None)]
  [ComVisibleAttribute(true)]
  public class SelectionPropFeatureImpl: SelectionPropFeature {
    /// <summary>
    /// The class's only state. The constructor sets it and every member reads it. Each member casts
    /// it to the VelteLix type it needs, and that cast throws InvalidCastException if the object
    /// does not derive from that type.
    /// </summary>
    private VelteLix.SelectionPropFeature r;

    /// <summary>
    /// Internal, so only code in this assembly can create the wrapper; the object passed in is
    /// stored without any check.
    /// </summary>
    internal SelectionPropFeatureImpl(VelteLix.SelectionPropFeature r)  {
        this.r = r;
    }

    /* set */
    public void set([Optional] object o1, [Optional] object o2) {
      // Tests o2's runtime type against each supported value type in turn. The `is` test needs the
      // exact boxed type, so a float, long or byte value matches nothing and ends in the
      // ArgumentException, as does a null o2. Example: set("n", true) takes this first branch and
      // forwards set("n", true).
      if (o1 is string  && o2 is bool) {
        ((VelteLix.PropFeature) r).set((string) o1, (bool) o2);
        return;
      }
      
      if (o1 is string  && o2 is bool[]) {
        ((VelteLix.PropFeature) r).set((string) o1, (bool[]) o2);
        return;
      }
      
      // A rectangular bool[,] passes through ConvertUtils.a2ja before it reaches the VelteLix
      // setter, while the one-dimensional bool[] above is forwarded unchanged; the double, int and
      // string matrices below follow the same pattern.
      if (o1 is string  && o2 is bool[,]) {
        ((VelteLix.PropFeature) r).set((string) o1, ConvertUtils.a2ja((bool[,]) o2));
        return;
      }
      
      // Only a boxed double matches here, so a single-precision value passed from COM arrives as a
      // float and does not reach this branch.
      if (o1 is string  && o2 is double) {
        ((VelteLix.PropFeature) r).set((string) o1, (double) o2);
        return;
      }
      
      if (o1 is string  && o2 is double[]) {
        ((VelteLix.PropFeature) r).set((string) o1, (double[]) o2);
        return;
      }
      
      if (o1 is string  && o2 is double[,]) {
        ((VelteLix.PropFeature) r).set((string) o1, ConvertUtils.a2ja((double[,]) o2));
        return;
      }
      
      // Both int and short values reach the Int32 overload after Convert.ToInt32 widens them; for
      // example, set("n", (short)7) forwards set("n", 7).
      if (o1 is string  && o2 is int || o2 is short) {
        ((VelteLix.PropFeature) r).set((string) o1, Convert.ToInt32(o2));
        return;
      }
      
      if (o1 is string  && o2 is int[]) {
        ((VelteLix.PropFeature) r).set((string) o1, (int[]) o2);
        return;
      }
      
      if (o1 is string  && o2 is int[,]) {
        ((VelteLix.PropFeature) r).set((string) o1, ConvertUtils.a2ja((int[,]) o2));
        return;
      }
      
      // A numeric string such as "5" is a string at run time, so it goes through the string
      // overload, never the int one.
      if (o1 is string  && o2 is string) {
        ((VelteLix.PropFeature) r).set((string) o1, (string) o2);
        return;
      }
      
      if (o1 is string  && o2 is string[]) {
        ((VelteLix.PropFeature) r).set((string) o1, (string[]) o2);
        return;
      }
      
      if (o1 is string  && o2 is string[,]) {
        ((VelteLix.PropFeature) r).set((string) o1, ConvertUtils.a2ja((string[,]) o2));
        return;
      }
      
      // Reached by a null or unsupported value, including an o2 that was left out, which arrives
      // as Missing and fails every type test.
      throw new System.ArgumentException("Invalid argument type for function: SelectionPropFeature.set");
    }

    /* setEntry */
    public FenteVo.PropFeature setEntry([Optional] object o1, [Optional] object o2, [Optional] object o3) {
      // Chooses the VelteLix setEntry overload from o3's runtime type: string, double, int or
      // short, or bool. The result is wrapped in a new PropFeatureImpl, so a chained call
      // continues on a PropFeature rather than on this wrapper.
      if (o1 is string  && o2 is string  && o3 is string) {
        VelteLix.PropFeature funRetVal = ((VelteLix.PropFeature) r).setEntry((string) o1, (string) o2, (string) o3);
        PropFeature result = new PropFeatureImpl(funRetVal);
        return result;
      }

      if (o1 is string  && o2 is string  && o3 is double) {
        VelteLix.PropFeature funRetVal = ((VelteLix.PropFeature) r).setEntry((string) o1, (string) o2, (double) o3);
        PropFeature result = new PropFeatureImpl(funRetVal);
        return result;
      }

      // An int or short o3 is widened with Convert.ToInt32, so setEntry("p", "k", (short)3)
      // forwards setEntry("p", "k", 3).
      if (o1 is string  && o2 is string  && o3 is int || o3 is short) {
        VelteLix.PropFeature funRetVal = ((VelteLix.PropFeature) r).setEntry((string) o1, (string) o2, Convert.ToInt32(o3));
        PropFeature result = new PropFeatureImpl(funRetVal);
        return result;
      }

     if (o1 is string  && o2 is string  && o3 is bool) {
        VelteLix.PropFeature funRetVal = ((VelteLix.PropFeature) r).setEntry((string) o1, (string) o2, (bool) o3);
        PropFeature result = new PropFeatureImpl(funRetVal);
        return result;
      }

      // A third argument that was left out (Missing), or a float, long or null o3, ends here.
      throw new System.ArgumentException("Invalid argument type for function: SelectionPropFeature.setEntry");
    }

    /* setIndex */
    public FenteVo.PropFeature setIndex([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4) {
      // Branches are told apart by o2's type and by whether o4 was given. An omitted optional
      // argument arrives as System.Reflection.Missing and selects the three-argument overload,
      // while an int or short o4 selects the four-argument one. Example: setIndex("p", 1.5, 2)
      // matches the double branch with o4 Missing and forwards setIndex("p", 1.5, 2).
      if (o1 is string  && o2 is string  && (o3 is int || o3 is short) && o4 is Missing) {
        VelteLix.PropFeature funRetVal = ((VelteLix.PropFeature) r).setIndex((string) o1, (string) o2, Convert.ToInt32(o3));
        PropFeature result = new PropFeatureImpl(funRetVal);
        return result;
      }

      if (o1 is string  && o2 is string  && (o3 is int || o3 is short) && (o4 is int || o4 is short)) {
        VelteLix.PropFeature funRetVal = ((VelteLix.PropFeature) r).setIndex((string) o1, (string) o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
        PropFeature result = new PropFeatureImpl(funRetVal);
        return result;
      }
      
      // Array values (string[], double[], int[], bool[]) have only three-argument forms, so an
      // array value together with a fourth argument falls through to the ArgumentException.
      if (o1 is string  && o2 is string[] && (o3 is int || o3 is short) && o4 is Missing) {
        VelteLix.PropFeature funRetVal = ((VelteLix.PropFeature) r).setIndex((string) o1, (string[]) o2, Convert.ToInt32(o3));
        PropFeature result = new PropFeatureImpl(funRetVal);
        return result;
      }

      if (o1 is string  && o2 is double  && (o3 is int || o3 is short) && o4 is Missing) {
        VelteLix.PropFeature funRetVal = ((VelteLix.PropFeature) r).setIndex((string) o1, (double) o2, Convert.ToInt32(o3));
        PropFeature result = new PropFeatureImpl(funRetVal);
        return result;
      }

      if (o1 is string  && o2 is double  && (o3 is int || o3 is short) && (o4 is int || o4 is short)) {
        VelteLix.PropFeature funRetVal = ((VelteLix.PropFeature) r).setIndex((string) o1, (double) o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
        PropFeature result = new PropFeatureImpl(funRetVal);
        return result;
      }

      if (o1 is string  && o2 is double[] && (o3 is int || o3 is short) && o4 is Missing) {
        VelteLix.PropFeature funRetVal = ((VelteLix.PropFeature) r).setIndex((string) o1, (double[]) o2, Convert.ToInt32(o3));
        PropFeature result = new PropFeatureImpl(funRetVal);
        return result;
      }

      // The `is` test is exact, so a boxed int never matches the double branches above, and a
      // double never matches here.
      if (o1 is string  && (o2 is int || o2 is short)  && (o3 is int || o3 is short) && o4 is Missing) {
        VelteLix.PropFeature funRetVal = ((VelteLix.PropFeature) r).setIndex((string) o1, Convert.ToInt32(o2), Convert.ToInt32(o3));
        PropFeature result = new PropFeatureImpl(funRetVal);
        return result;
      }

      if (o1 is string  && (o2 is int || o2 is short)  && (o3 is int || o3 is short) && (o4 is int || o4 is short)) {
        VelteLix.PropFeature funRetVal = ((VelteLix.PropFeature) r).setIndex((string) o1, Convert.ToInt32(o2), Convert.ToInt32(o3), Convert.ToInt32(o4));
        PropFeature result = new PropFeatureImpl(funRetVal);
        return result;
      }

      if (o1 is string  && o2 is int[] && (o3 is int || o3 is short) && o4 is Missing) {
        VelteLix.PropFeature funRetVal = ((VelteLix.PropFeature) r).setIndex((string) o1, (int[]) o2, Convert.ToInt32(o3));
        PropFeature result = new PropFeatureImpl(funRetVal);
        return result;
      }

      if (o1 is string  && o2 is bool && (o3 is int || o3 is short) && o4 is Missing) {
        VelteLix.PropFeature funRetVal = ((VelteLix.PropFeature) r).setIndex((string) o1, (bool) o2, Convert.ToInt32(o3));
        PropFeature result = new PropFeatureImpl(funRetVal);
        return result;
      }

      if (o1 is string  && o2 is bool && (o3 is int || o3 is short) && (o4 is int || o4 is short)) {
        VelteLix.PropFeature funRetVal = ((VelteLix.PropFeature) r).setIndex((string) o1, (bool) o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
        PropFeature result = new PropFeatureImpl(funRetVal);
        return result;
      }

      if (o1 is string  && o2 is bool[] && (o3 is int || o3 is short) && o4 is Missing) {
        VelteLix.PropFeature funRetVal = ((VelteLix.PropFeature) r).setIndex((string) o1, (bool[]) o2, Convert.ToInt32(o3));
        PropFeature result = new PropFeatureImpl(funRetVal);
        return result;
      }

      // Reached by any other combination, such as a float or long value, an array with a fourth
      // argument, or an o4 that is neither Missing nor an int or short.
      throw new System.ArgumentException("Invalid argument type for function: SelectionPropFeature.setIndex");
    }

    /* getEntryKeyIndex */
    public int getEntryKeyIndex(string name, string key) {
      int result = ((VelteLix.PropFeature) r).getEntryKeyIndex(name, key);
      return result;
    }

    /* getEntryKeys */
    public string[] getEntryKeys(string name) {
      string[] result = ((VelteLix.PropFeature) r).getEntryKeys(name);
      return result;
    }

    /* getIntArray */
    public int[] getIntArray(string name) {
      int[] result = ((VelteLix.PropFeature) r).getIntArray(name);
      return result;
    }

    public int[,] getIntMatrix(string name) {
      // ConvertUtils.ja2a turns the wrapped getIntMatrix result into the rectangular int[,] handed
      // to COM; the bool, double and string matrix getters take the same path.
      int[,] result = ConvertUtils.ja2a(((VelteLix.PropFeature) r).getIntMatrix(name));
      return result;
    }

    /* getBoolean */
    public bool getBoolean(string name) {
      bool result = ((VelteLix.PropFeature) r).getBoolean(name);
      return result;
    }

    /* getBooleanArray */
    public bool[] getBooleanArray(string name) {
      bool[] result = ((VelteLix.PropFeature) r).getBooleanArray(name);
      return result;
    }

    public bool[,] getBooleanMatrix(string name) {
      bool[,] result = ConvertUtils.ja2a(((VelteLix.PropFeature) r).getBooleanMatrix(name));
      return result;
    }

    /* getDouble */
    public double getDouble(string name) {
      double result = ((VelteLix.PropFeature) r).getDouble(name);
      return result;
    }

    /* getString */
    public string getString([Optional] object o1, [Optional] object o2, [Optional] object o3) {
      // Accepts four shapes: name alone; name and one int or short; name and two ints or shorts;
      // or name and a string. Any argument a shape does not use must be left out so that it
      // arrives as Missing. Example: getString("p", (short)2) matches the second test and forwards
      // getString("p", 2), while a string o2 together with an o3 matches nothing and throws.
      if (o1 is string && o2 is Missing && o3 is Missing) {
        string funRetVal = ((VelteLix.PropFeature) r).getString((string) o1);
        return funRetVal;
      }

      if (o1 is string  && (o2 is int || o2 is short) && o3 is Missing) {
        string funRetVal = ((VelteLix.PropFeature) r).getString((string) o1, Convert.ToInt32(o2));
        return funRetVal;
      }

      if (o1 is string  && (o2 is int || o2 is short) && ( o3 is int || o3 is short)) {
        string funRetVal = ((VelteLix.PropFeature) r).getString((string) o1, Convert.ToInt32(o2), Convert.ToInt32(o3));
        return funRetVal;
      }

      if (o1 is string  && o2 is string  && o3 is Missing) {
        string funRetVal = ((VelteLix.PropFeature) r).getString((string) o1, (string) o2);
        return funRetVal;
      }

      throw new System.ArgumentException("Invalid argument type for function: SelectionPropFeature.getString");
    }

    /* getDoubleArray */
    public double[] getDoubleArray(string name) {
      double[] result = ((VelteLix.PropFeature) r).getDoubleArray(name);
      return result;
    }

    /* getDoubleMatrix */
    public double[,] getDoubleMatrix(string name) {
      double[,] result = ConvertUtils.ja2a(((VelteLix.PropFeature) r).getDoubleMatrix(name));
      return result;
    }

    /* getStringArray */
    public string[] getStringArray(string name) {
      string[] result = ((VelteLix.PropFeature) r).getStringArray(name);
      return result;
    }

    /* getStringMatrix */
    public string[,] getStringMatrix(string name) {
      string[,] result = ConvertUtils.ja2a(((VelteLix.PropFeature) r).getStringMatrix(name));
      return result;
    }

    /* getInt */
    public int getInt(string name) {
      int result = ((VelteLix.PropFeature) r).getInt(name);
      return result;
    }

    /* getValueType */
    public string getValueType(string name) {
      string result = ((VelteLix.PropFeature) r).getValueType(name);
      return result;
    }

    /* getType */
    public string getType() {
      string result = ((VelteLix.PropFeature) r).getType();
      return result;
    }

    /* properties */
    public string[] properties() {
      string[] result = ((VelteLix.PropFeature) r).properties();
      return result;
    }

    /* selection */
    public FenteVo.LocalSelection selection() {
      // Unlike its neighbours, this casts r to VelteLix.SelectionEntity, calls the parameterless
      // selection and wraps the result in a new LocalSelectionImpl.
      VelteLix.LocalSelection funRetVal = ((VelteLix.SelectionEntity) r).selection();
      LocalSelection result = new LocalSelectionImpl(funRetVal);
      return result;
    }
    
    /* get_selection */
    public FenteVo.AbstractSelection get_selection(string name) {
      // Exposed as get_selection, a name separate from the parameterless selection(). It forwards
      // to VelteLix.PropFeature.selection(name) and wraps the result in an AbstractSelectionImpl.
      VelteLix.AbstractSelection funRetVal = ((VelteLix.PropFeature) r).selection(name);
      AbstractSelection result = new AbstractSelectionImpl(funRetVal);
      return result;
    }

    /* hasSelection */
    public bool hasSelection() {
      bool result = ((VelteLix.PropFeature) r).hasSelection();
      return result;
    }

    /* hasProperty */
    public bool hasProperty(string name) {
      bool result = ((VelteLix.PropFeature) r).hasProperty(name);
      return result;
    }

    /* remove */
    public FenteVo.PropFeature remove(string name, int index) {
      // Passes name and index through unchecked, so any range handling belongs to the wrapped
      // remove; the result comes back in a new PropFeatureImpl.
      VelteLix.PropFeature funRetVal = ((VelteLix.PropFeature) r).remove(name, index);
      PropFeature result = new PropFeatureImpl(funRetVal);
      return result;
    }

    /* move */
    public FenteVo.PropFeature move(string name, int firstIndex, int lastIndex, int newPosition) {
      // All three positions are forwarded as given, with no ordering check between firstIndex and
      // lastIndex.
      VelteLix.PropFeature funRetVal = ((VelteLix.PropFeature) r).move(name, firstIndex, lastIndex, newPosition);
      PropFeature result = new PropFeatureImpl(funRetVal);
      return result;
    }

    /* getAllowedPropertyValues */
    public string[] getAllowedPropertyValues(string name) {
      string[] result = ((VelteLix.PropFeature) r).getAllowedPropertyValues(name);
      return result;
    }

    /* active */
    public FenteVo.ModelEntity active(bool flag) {
      // The metadata setters from here on cast r to VelteLix.ModelEntity and return a new
      // ModelEntityImpl around the result. A chained call therefore sees only ModelEntity members,
      // not the property and selection members of this wrapper.
      VelteLix.ModelEntity funRetVal = ((VelteLix.ModelEntity) r).active(flag);
      ModelEntity result = new ModelEntityImpl(funRetVal);
      return result;
    }

    /* isActive */
    public bool isActive() {
      bool result = ((VelteLix.ModelEntity) r).isActive();
      return result;
    }

    /* get_tag */
    public string get_tag() {
      // The get_ form calls the parameterless VelteLix tag(); label, comments, author, version,
      // model and name are split the same way.
      string result = ((VelteLix.ModelEntity) r).tag();
      return result;
    }
    
    /* tag */
    public FenteVo.ModelEntity tag(string tag) {
      VelteLix.ModelEntity funRetVal = ((VelteLix.ModelEntity) r).tag(tag);
      ModelEntity result = new ModelEntityImpl(funRetVal);
      return result;
    }

    /* get_label */
    public string get_label() {
      string result = ((VelteLix.ModelEntity) r).label();
      return result;
    }
    
    /* label */
    public FenteVo.ModelEntity label(string label) {
      VelteLix.ModelEntity funRetVal = ((VelteLix.ModelEntity) r).label(label);
      ModelEntity result = new ModelEntityImpl(funRetVal);
      return result;
    }

    /* get_comments */
    public string get_comments() {
      string result = ((VelteLix.ModelEntity) r).comments();
      return result;
    }
    
    /* comments */
    public FenteVo.ModelEntity comments(string comment) {
      VelteLix.ModelEntity funRetVal = ((VelteLix.ModelEntity) r).comments(comment);
      ModelEntity result = new ModelEntityImpl(funRetVal);
      return result;
    }

    /* get_author */
    public string get_author() {
      string result = ((VelteLix.ModelEntity) r).author();
      return result;
    }
    
    /* author */
    public FenteVo.ModelEntity author(string name) {
      VelteLix.ModelEntity funRetVal = ((VelteLix.ModelEntity) r).author(name);
      ModelEntity result = new ModelEntityImpl(funRetVal);
      return result;
    }

    /* dateCreated */
    public string dateCreated() {
      string result = ((VelteLix.ModelEntity) r).dateCreated();
      return result;
    }

    /* get_version */
    public string get_version() {
      string result = ((VelteLix.ModelEntity) r).version();
      return result;
    }
    
    /* version */
    public FenteVo.ModelEntity version(string version) {
      VelteLix.ModelEntity funRetVal = ((VelteLix.ModelEntity) r).version(version);
      ModelEntity result = new ModelEntityImpl(funRetVal);
      return result;
    }

    /* get_model */
    public string get_model() {
      string result = ((VelteLix.ModelEntity) r).model();
      return result;
    }
    
    /* model */
    public FenteVo.ModelEntity model(string modelTag) {
      VelteLix.ModelEntity funRetVal = ((VelteLix.ModelEntity) r).model(modelTag);
      ModelEntity result = new ModelEntityImpl(funRetVal);
      return result;
    }

    /* scope */
    public string scope() {
      string result = ((VelteLix.ModelEntity) r).scope();
      return result;
    }

    /* dateModified */
    public string dateModified() {
      string result = ((VelteLix.ModelEntity) r).dateModified();
      return result;
    }

    /* lastModifiedBy */
    public string lastModifiedBy() {
      string result = ((VelteLix.ModelEntity) r).lastModifiedBy();
      return result;
    }

    /* help */
    public string help([Optional] object o1) {
      // An omitted argument arrives as Missing and selects the parameterless help, and a string
      // selects the string overload. Anything else, null included, throws ArgumentException.
      if (o1 is Missing) {
        string funRetVal = ((VelteLix.ModelEntity) r).help();
        return funRetVal;
      }

      if (o1 is string) {
        string funRetVal = ((VelteLix.ModelEntity) r).help((string) o1);
        return funRetVal;
      }

      throw new System.ArgumentException("Invalid argument type for function: SelectionPropFeature.help");
    }

    /* resetAuthor */
    public FenteVo.ModelEntity resetAuthor(string name) {
      VelteLix.ModelEntity funRetVal = ((VelteLix.ModelEntity) r).resetAuthor(name);
      ModelEntity result = new ModelEntityImpl(funRetVal);
      return result;
    }

    /* get_name */
    public string get_name() {
      string result = ((VelteLix.ModelEntity) r).name();
      return result;
    }
    
    /* name */
    public FenteVo.ModelEntity name(string name) {
      VelteLix.ModelEntity funRetVal = ((VelteLix.ModelEntity) r).name(name);
      ModelEntity result = new ModelEntityImpl(funRetVal);
      return result;
    }

    /// <summary>
    /// ToString, GetHashCode and Equals all defer to the wrapped object, so two wrappers around
    /// equal VelteLix objects print, hash and compare alike.
    /// </summary>
    public override string ToString()  {
        return r.ToString();
    }
    
    public override int GetHashCode() {
        return r.GetHashCode();
    }
    
    public override bool Equals(object obj) {
      // Uses `as`, so null, or a wrapper of any other class such as ModelEntityImpl, compares
      // unequal even when it holds the same object.
      SelectionPropFeatureImpl p = obj as SelectionPropFeatureImpl;
      if (p == null) {
        return false;
      }
      return r.Equals(p.r);
    }

    /* PrimitiveModelEntity getDisplayString */
    public string getDisplayString() {
      // These last two members cast r to VelteLix.PrimitiveModelEntity.
      string result = ((VelteLix.PrimitiveModelEntity) r).getDisplayString();
      return result;
    }

    /* PrimitiveModelEntity getContainer */
    public FenteVo.PrimitiveModelEntity getContainer() {
      // The container comes back in a new PrimitiveModelEntityImpl and exposes only
      // PrimitiveModelEntity members.
      VelteLix.PrimitiveModelEntity funRetVal = ((VelteLix.PrimitiveModelEntity) r).getContainer();
      PrimitiveModelEntity result = new PrimitiveModelEntityImpl(funRetVal);
      return result;
    }
  } // class SelectionPropFeatureImpl
} // namespace FenteVo
