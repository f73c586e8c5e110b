/*
 * Adapts a VelteLix.DiagramFeature for COM clients: every member forwards to the wrapped object
 * `r` and returns its result. Object results are re-wrapped in the matching FenteVo wrapper.
 * Matrix results pass through ConvertUtils.ja2a so they come back as the rectangular arrays this
 * interface declares. Members with [Optional] object parameters choose a wrapped overload from the
 * runtime types of the arguments they receive. An argument a COM caller leaves out arrives as
 * System.Reflection.Missing, and any combination that matches no branch throws ArgumentException.
 * Equality, hashing and ToString all come from `r`, so two wrappers around equal objects behave as
 * equal.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
namespace FenteVo {
/// <summary>
/// With ClassInterfaceType.None, COM sees only the members of the DiagramFeature interface and no
/// class interface generated from this class.
/// </summary>
[ComVisible(true)]
[ClassInterface(ClassInterfaceType.None)]
public class DiagramFeatureImpl : DiagramFeature {
    /// <summary>
    /// The wrapped object is set once by the constructor and never reassigned. Every member
    /// forwards to it, and Equals and GetHashCode depend on it.
    /// </summary>
    private VelteLix.DiagramFeature r;
    /// <summary>
    /// The constructor is internal, so only code in this assembly can create the wrapper;
    /// DiagramFeatureListImpl.create is one place that does.
    /// </summary>
    internal DiagramFeatureImpl(VelteLix.DiagramFeature r) {this.r = r;}
    /// <summary>
    /// Plain values and one-dimensional arrays go back to the caller exactly as the wrapped object
    /// returns them, with no conversion.
    /// </summary>
    public string[] getAllowedPropertyValues(string name) {
        return r.getAllowedPropertyValues(name);
    }
    public bool getBoolean(string name) {
        return r.getBoolean(name);
    }
    public bool[] getBooleanArray(string name) {
        return r.getBooleanArray(name);
    }
    /// <summary>
    /// The matrix getters differ from the array getters only in passing the wrapped result through
    /// ConvertUtils.ja2a, which yields the bool[,] declared here. The double, int and string matrix
    /// getters work the same way.
    /// </summary>
    public bool[,] getBooleanMatrix(string name) {
        return ConvertUtils.ja2a(r.getBooleanMatrix(name));
    }
    public double getDouble(string name) {
        return r.getDouble(name);
    }
    public double[] getDoubleArray(string name) {
        return r.getDoubleArray(name);
    }
    public double[,] getDoubleMatrix(string name) {
        return ConvertUtils.ja2a(r.getDoubleMatrix(name));
    }
    public int getEntryKeyIndex(string name, string key) {
        return r.getEntryKeyIndex(name, key);
    }
    public string[] getEntryKeys(string name) {
        return r.getEntryKeys(name);
    }
    public int getInt(string name) {
        return r.getInt(name);
    }
    public int[] getIntArray(string name) {
        return r.getIntArray(name);
    }
    public int[,] getIntMatrix(string name) {
        return ConvertUtils.ja2a(r.getIntMatrix(name));
    }
    /// <summary>
    /// Picks among four wrapped overloads by argument shape: (name), (name, string), (name, index)
    /// or (name, index, index). For example, ("w", (short)2) leaves o3 as Missing and takes the
    /// third branch, which calls r.getString("w", 2).
    /// </summary>
    public string getString([Optional] object o1, [Optional] object o2,
        [Optional] object o3) {
        if (o1 is string && o2 is System.Reflection.Missing && o3 is
            System.Reflection.Missing) {
            return r.getString((string) o1);
        }
        else if (o1 is string && o2 is string && o3 is
            System.Reflection.Missing) {
            return r.getString((string) o1, (string) o2);
        }
        else if (o1 is string && (o2 is int || o2 is short) && o3 is
            System.Reflection.Missing) {
            // Both int and short are accepted because COM callers may pass either. Convert.ToInt32
            // widens a short without loss, but a boxed long or double matches no branch.
            return r.getString((string) o1, Convert.ToInt32( o2));
        }
        else if (o1 is string && (o2 is int || o2 is short) && (o3 is 
            int || o3 is short)) {
            return r.getString((string) o1, Convert.ToInt32( o2), 
                Convert.ToInt32( o3));
        }
        else {
            // This is also reached when o1 is not a string, or when o2 is omitted but o3 is
            // supplied.
            throw new System.ArgumentException("Invalid argument type " +
                "for function: DiagramFeature.getString");
        }
    }
    public string[] getStringArray(string name) {
        return r.getStringArray(name);
    }
    public string[,] getStringMatrix(string name) {
        return ConvertUtils.ja2a(r.getStringMatrix(name));
    }
    public string getType() {
        return r.getType();
    }
    public string getValueType(string name) {
        return r.getValueType(name);
    }
    public bool hasProperty(string name) {
        return r.hasProperty(name);
    }
    public bool hasSelection() {
        return r.hasSelection();
    }
    /// <summary>
    /// Each call wraps the wrapped object's result in a new PropFeatureImpl, so repeated calls
    /// return distinct wrapper instances.
    /// </summary>
    public PropFeature move(string name, int firstIndex, int lastIndex, 
            int newPosition) {
        VelteLix.PropFeature _r = r.move(name, firstIndex, lastIndex, 
            newPosition);
        FenteVo.PropFeature _t = new PropFeatureImpl(_r);
        return _t;
    }
    public string[] properties() {
        return r.properties();
    }
    public PropFeature @remove(string name, int index) {
        VelteLix.PropFeature _r = r.@remove(name, index);
        FenteVo.PropFeature _t = new PropFeatureImpl(_r);
        return _t;
    }
    /// <summary>
    /// Calling selection with no argument returns the local selection. The named form is exposed
    /// separately as get_selection, but it still forwards to r.selection(name).
    /// </summary>
    public LocalSelection selection() {
        VelteLix.LocalSelection _r = r.selection();
        FenteVo.LocalSelection _t = new LocalSelectionImpl(_r);
        return _t;
    }
    public AbstractSelection get_selection(string name) {
        VelteLix.AbstractSelection _r = r.selection(name);
        FenteVo.AbstractSelection _t = new AbstractSelectionImpl(_r);
        return _t;
    }
    /// <summary>
    /// The branch is chosen from the runtime type of o2, and these types are disjoint, so the order
    /// of the branches does not change the result. A boxed 3 reaches the int branch while a boxed
    /// 3.0 reaches the double branch. An omitted o2 arrives as Missing and throws, because there is
    /// no one-argument form.
    /// </summary>
    public void @set([Optional] object o1, [Optional] object o2) {
        if (o1 is string && o2 is string) {
            r.@set((string) o1, (string) o2);
        }
        else if (o1 is string && o2 is string[]) {
            r.@set((string) o1, (string[]) o2);
        }
        else if (o1 is string && o2 is string[,]) {
            // Rectangular inputs go through ConvertUtils.a2ja before forwarding, the reverse
            // direction from the matrix getters.
            r.@set((string) o1, ConvertUtils.a2ja((string[,]) o2));
        }
        else if (o1 is string && o2 is bool) {
            r.@set((string) o1, (bool) o2);
        }
        else if (o1 is string && o2 is bool[]) {
            r.@set((string) o1, (bool[]) o2);
        }
        else if (o1 is string && o2 is bool[,]) {
            r.@set((string) o1, ConvertUtils.a2ja((bool[,]) o2));
        }
        else if (o1 is string && o2 is double) {
            r.@set((string) o1, (double) o2);
        }
        else if (o1 is string && o2 is double[]) {
            r.@set((string) o1, (double[]) o2);
        }
        else if (o1 is string && o2 is double[,]) {
            r.@set((string) o1, ConvertUtils.a2ja((double[,]) o2));
        }
        else if (o1 is string && (o2 is int || o2 is short)) {
            r.@set((string) o1, Convert.ToInt32( o2));
        }
        else if (o1 is string && o2 is int[]) {
            r.@set((string) o1, (int[]) o2);
        }
        else if (o1 is string && o2 is int[,]) {
            r.@set((string) o1, ConvertUtils.a2ja((int[,]) o2));
        }
        else {
            throw new System.ArgumentException("Invalid argument type " +
                "for function: DiagramFeature.set");
        }
    }
    /// <summary>
    /// All three arguments are required, since no branch tests for Missing. The type of o3 alone
    /// selects the string, bool, double or int overload.
    /// </summary>
    public PropFeature setEntry([Optional] object o1, [Optional] object o2,
        [Optional] object o3) {
        if (o1 is string && o2 is string && o3 is string) {
            VelteLix.PropFeature _r = r.setEntry((string) o1, (string) o2,
                (string) o3);
            FenteVo.PropFeature _t = new PropFeatureImpl(_r);
            return _t;
        }
        else if (o1 is string && o2 is string && o3 is bool) {
            VelteLix.PropFeature _r = r.setEntry((string) o1, (string) o2,
                (bool) o3);
            FenteVo.PropFeature _t = new PropFeatureImpl(_r);
            return _t;
        }
        else if (o1 is string && o2 is string && o3 is double) {
            VelteLix.PropFeature _r = r.setEntry((string) o1, (string) o2,
                (double) o3);
            FenteVo.PropFeature _t = new PropFeatureImpl(_r);
            return _t;
        }
        else if (o1 is string && o2 is string && (o3 is int || o3 is short)) {
            VelteLix.PropFeature _r = r.setEntry((string) o1, (string) o2,
                Convert.ToInt32( o3));
            FenteVo.PropFeature _t = new PropFeatureImpl(_r);
            return _t;
        }
        else {
            throw new System.ArgumentException("Invalid argument type " +
                "for function: DiagramFeature.setEntry");
        }
    }
    /// <summary>
    /// The first eight branches need o4 to be omitted, and only these accept array values in o2.
    /// The last four require an int or short o4 and accept only scalar values. For example, ("p",
    /// 1.5, 2) with o4 omitted calls r.setIndex("p", 1.5, 2), whereas ("p", 1.5, 2, 0) calls the
    /// four-argument overload.
    /// </summary>
    public PropFeature setIndex([Optional] object o1, [Optional] object o2,
        [Optional] object o3, [Optional] object o4) {
        if (o1 is string && o2 is string && (o3 is int || o3 is short) && o4 is
            System.Reflection.Missing) {
            VelteLix.PropFeature _r = r.setIndex((string) o1, (string) o2,
                Convert.ToInt32( o3));
            FenteVo.PropFeature _t = new PropFeatureImpl(_r);
            return _t;
        }
        else if (o1 is string && o2 is string[] && (o3 is int || o3 is short)
            && o4 is System.Reflection.Missing) {
            VelteLix.PropFeature _r = r.setIndex((string) o1, (string[]) o2,
                Convert.ToInt32( o3));
            FenteVo.PropFeature _t = new PropFeatureImpl(_r);
            return _t;
        }
        else if (o1 is string && o2 is bool && (o3 is int || o3 is short) && o4
            is System.Reflection.Missing) {
            VelteLix.PropFeature _r = r.setIndex((string) o1, (bool) o2,
                Convert.ToInt32( o3));
            FenteVo.PropFeature _t = new PropFeatureImpl(_r);
            return _t;
        }
        else if (o1 is string && o2 is bool[] && (o3 is int || o3 is short) &&
            o4 is System.Reflection.Missing) {
            VelteLix.PropFeature _r = r.setIndex((string) o1, (bool[]) o2,
                Convert.ToInt32( o3));
            FenteVo.PropFeature _t = new PropFeatureImpl(_r);
            return _t;
        }
        else if (o1 is string && o2 is double && (o3 is int || o3 is short) && o4
            is System.Reflection.Missing) {
            VelteLix.PropFeature _r = r.setIndex((string) o1, (double) o2,
                Convert.ToInt32( o3));
            FenteVo.PropFeature _t = new PropFeatureImpl(_r);
            return _t;
        }
        else if (o1 is string && o2 is double[] && (o3 is int || o3 is short) &&
            o4 is System.Reflection.Missing) {
            VelteLix.PropFeature _r = r.setIndex((string) o1, (double[]) o2,
                Convert.ToInt32( o3));
            FenteVo.PropFeature _t = new PropFeatureImpl(_r);
            return _t;
        }
        else if (o1 is string && (o2 is int || o2 is short) && (o3 is int ||
            o3 is short) && o4 is System.Reflection.Missing) {
            VelteLix.PropFeature _r = r.setIndex((string) o1, Convert.ToInt32( 
                o2), Convert.ToInt32( o3));
            FenteVo.PropFeature _t = new PropFeatureImpl(_r);
            return _t;
        }
        else if (o1 is string && o2 is int[] && (o3 is int || o3 is short) && o4
            is System.Reflection.Missing) {
            VelteLix.PropFeature _r = r.setIndex((string) o1, (int[]) o2,
                Convert.ToInt32( o3));
            FenteVo.PropFeature _t = new PropFeatureImpl(_r);
            return _t;
        }
        else if (o1 is string && o2 is string && (o3 is int || o3 is short) &&
            (o4 is int || o4 is short)) {
            VelteLix.PropFeature _r = r.setIndex((string) o1, (string) o2,
                Convert.ToInt32( o3), Convert.ToInt32( o4));
            FenteVo.PropFeature _t = new PropFeatureImpl(_r);
            return _t;
        }
        else if (o1 is string && o2 is bool && (o3 is int || o3 is short) && (o4
            is int || o4 is short)) {
            VelteLix.PropFeature _r = r.setIndex((string) o1, (bool) o2,
                Convert.ToInt32( o3), Convert.ToInt32( o4));
            FenteVo.PropFeature _t = new PropFeatureImpl(_r);
            return _t;
        }
        else if (o1 is string && o2 is double && (o3 is int || o3 is short) && (o4
            is int || o4 is short)) {
            VelteLix.PropFeature _r = r.setIndex((string) o1, (double) o2,
                Convert.ToInt32( o3), Convert.ToInt32( o4));
            FenteVo.PropFeature _t = new PropFeatureImpl(_r);
            return _t;
        }
        else if (o1 is string && (o2 is int || o2 is short) && (o3 is int ||
            o3 is short) && (o4 is int || o4 is short)) {
            VelteLix.PropFeature _r = r.setIndex((string) o1, Convert.ToInt32( 
                o2), Convert.ToInt32( o3), Convert.ToInt32( o4));
            FenteVo.PropFeature _t = new PropFeatureImpl(_r);
            return _t;
        }
        else {
            throw new System.ArgumentException("Invalid argument type " +
                "for function: DiagramFeature.setIndex");
        }
    }
    /// <summary>
    /// Each ModelEntity-returning member passes its argument to `r` and wraps whatever `r` returns
    /// in a new ModelEntityImpl.
    /// </summary>
    public ModelEntity active(bool flag) {
        VelteLix.ModelEntity _r = r.active(flag);
        FenteVo.ModelEntity _t = new ModelEntityImpl(_r);
        return _t;
    }
    /// <summary>
    /// Reading author uses the get_ name because the plain name belongs to the overload that takes
    /// a value. The comments, label, model, name, tag and version pairs follow the same pattern.
    /// </summary>
    public string get_author() {
        return r.author();
    }
    public ModelEntity author(string name) {
        VelteLix.ModelEntity _r = r.author(name);
        FenteVo.ModelEntity _t = new ModelEntityImpl(_r);
        return _t;
    }
    public string get_comments() {
        return r.comments();
    }
    public ModelEntity comments(string comment) {
        VelteLix.ModelEntity _r = r.comments(comment);
        FenteVo.ModelEntity _t = new ModelEntityImpl(_r);
        return _t;
    }
    public string dateCreated() {
        return r.dateCreated();
    }
    public string dateModified() {
        return r.dateModified();
    }
    /// <summary>
    /// When the argument is omitted, the no-argument overload is called. A non-string argument
    /// throws instead of being converted. help below uses the same rule.
    /// </summary>
    public string docMarker([Optional] object o1) {
        if (o1 is Missing) {
            return r.docMarker();
        }
        else if (o1 is string) {
            return r.docMarker((string) o1);
        }
        else {
            throw new System.ArgumentException("Invalid argument type " +
                "for function: DiagramFeature.docMarker");
        }
    }
    public string help([Optional] object o1) {
        if (o1 is Missing) {
            return r.help();
        }
        else if (o1 is string) {
            return r.help((string) o1);
        }
        else {
            throw new System.ArgumentException("Invalid argument type " +
                "for function: DiagramFeature.help");
        }
    }
    public string icon() {
        return r.icon();
    }
    public bool isActive() {
        return r.isActive();
    }
    public string get_label() {
        return r.label();
    }
    public ModelEntity label(string label ) {
        VelteLix.ModelEntity _r = r.label(label );
        FenteVo.ModelEntity _t = new ModelEntityImpl(_r);
        return _t;
    }
    public string lastModifiedBy() {
        return r.lastModifiedBy();
    }
    public string get_model() {
        return r.model();
    }
    public ModelEntity model(string modelTag) {
        VelteLix.ModelEntity _r = r.model(modelTag);
        FenteVo.ModelEntity _t = new ModelEntityImpl(_r);
        return _t;
    }
    public string get_name() {
        return r.name();
    }
    public ModelEntity name(string arg0) {
        VelteLix.ModelEntity _r = r.name(arg0);
        FenteVo.ModelEntity _t = new ModelEntityImpl(_r);
        return _t;
    }
    public ModelEntity resetAuthor(string name) {
        VelteLix.ModelEntity _r = r.resetAuthor(name);
        FenteVo.ModelEntity _t = new ModelEntityImpl(_r);
        return _t;
    }
    public string scope() {
        return r.scope();
    }
    public string get_tag() {
        return r.tag();
    }
    public ModelEntity tag(string tag ) {
        VelteLix.ModelEntity _r = r.tag(tag );
        FenteVo.ModelEntity _t = new ModelEntityImpl(_r);
        return _t;
    }
    public long timeCreated() {
        return r.timeCreated();
    }
    public long timeModified() {
        return r.timeModified();
    }
    public string get_version() {
        return r.version();
    }
    public ModelEntity version(string version) {
        VelteLix.ModelEntity _r = r.version(version);
        FenteVo.ModelEntity _t = new ModelEntityImpl(_r);
        return _t;
    }
    /// <summary>
    /// ToString and GetHashCode both delegate to `r`, which keeps hashing consistent with the
    /// Equals below.
    /// </summary>
    public override string ToString() {return r.ToString();}
    public override int GetHashCode() {return r.GetHashCode();}
    /// <summary>
    /// Two distinct wrappers are equal when their wrapped objects are equal. An object of any other
    /// type, or null, is never equal to this one.
    /// </summary>
    public override bool Equals(Object obj) {
        DiagramFeatureImpl o = obj as DiagramFeatureImpl;
        if(o == null) return false;
        return r.Equals(o.r);
    }
    /// <summary>
    /// The container is wrapped as a PrimitiveModelEntityImpl, whatever concrete type `r` returns.
    /// </summary>
    public PrimitiveModelEntity getContainer() {
        VelteLix.PrimitiveModelEntity _r = r.getContainer();
        FenteVo.PrimitiveModelEntity _t = new
            PrimitiveModelEntityImpl(_r);
        return _t;
    }
    public string getDisplayString() {
        return r.getDisplayString();
    }
}
}
