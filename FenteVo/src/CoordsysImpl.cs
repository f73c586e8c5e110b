/*
 * Exposes an engine coordinate system to COM callers by forwarding each call to a single wrapped
 * engine object. Methods with typed parameters pass their arguments straight through. Methods with
 * optional object parameters test the runtime types of the arguments in a fixed order and call the
 * matching engine overload, throwing ArgumentException when none matches. Engine results that are
 * objects get a new FenteVo wrapper, two-dimensional arrays pass through ConvertUtils in both
 * directions, and primitives and one-dimensional arrays are returned as they are. Equality,
 * hashing and text defer to the wrapped object, so separately created wrappers for the same engine
 * object compare equal.
 */
using System;

namespace FenteVo
{
[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
[System.Runtime.InteropServices.ComVisible(true)]
public class CoordsysImpl : Coordsys
{

    /// <summary>
    /// Engine coordinate system that every member reads through; only the constructor assigns it,
    /// so the target of a wrapper is fixed for its lifetime.
    /// </summary>
    VelteLix.Coordsys r;


    /// <summary>
    /// Internal, so wrappers can only be created from inside this assembly and never directly by a
    /// COM caller.
    /// </summary>
    internal CoordsysImpl(VelteLix.Coordsys r)
    {
        this.r = r;
    }


    public string[] coord() 
    {
        return r.coord();
    }
    /// <summary>
    /// Returns a new wrapper around whatever the engine's create yields; the wrapper this is called
    /// on keeps pointing at its own engine object.
    /// </summary>
    public Coordsys create(string tag, string type) 
    {
        var g = r.create(tag, type);
    
        Coordsys h = new CoordsysImpl(g);
    
        return h;
    }
    /// <summary>
    /// The no-argument form wraps the whole feature list as a CoordsysList, whereas get_feature
    /// below wraps one feature chosen by tag as a Coordsys.
    /// </summary>
    public CoordsysList feature() 
    {
        var g = r.feature();
    
        CoordsysList h = new CoordsysListImpl(g);
    
        return h;
    }
    public Coordsys get_feature(string tag) 
    {
        var g = r.feature(tag);
    
        Coordsys h = new CoordsysImpl(g);
    
        return h;
    }
    /// <summary>
    /// Same split as feature: without a tag the result is wrapped as a list, and with a tag it is
    /// wrapped as a single FeatureInfo.
    /// </summary>
    public FenteVo.FeatureInfoList featureInfo() 
    {
        var g = r.featureInfo();
    
        FeatureInfoList h = new FeatureInfoListImpl(g);
    
        return h;
    }
    public FenteVo.FeatureInfo get_featureInfo(string tag) 
    {
        var g = r.featureInfo(tag);
    
        FeatureInfo h = new FeatureInfoImpl(g);
    
        return h;
    }
    public bool isLinear() 
    {
        return r.isLinear();
    }
    public bool isOrthonormal() 
    {
        return r.isOrthonormal();
    }
    public string[] getAllowedPropertyValues(string name) 
    {
        return r.getAllowedPropertyValues(name);
    }
    public bool getBoolean(string name) 
    {
        return r.getBoolean(name);
    }
    public bool[] getBooleanArray(string name) 
    {
        return r.getBooleanArray(name);
    }
    /// <summary>
    /// The engine's matrix passes through ConvertUtils.ja2a and is then cast to a rectangular
    /// bool[,]. The cast throws InvalidCastException if the converted object is not exactly that
    /// array type.
    /// </summary>
    public bool[,] getBooleanMatrix(string name) 
    {
        return (bool[,])ConvertUtils.ja2a(r.getBooleanMatrix(name));
    }
    public double getDouble(string name) 
    {
        return r.getDouble(name);
    }
    public double[] getDoubleArray(string name) 
    {
        return r.getDoubleArray(name);
    }
    public double[,] getDoubleMatrix(string name) 
    {
        return (double[,])ConvertUtils.ja2a(r.getDoubleMatrix(name));
    }
    public int getEntryKeyIndex(string name, string key) 
    {
        return r.getEntryKeyIndex(name, key);
    }
    public string[] getEntryKeys(string name) 
    {
        return r.getEntryKeys(name);
    }
    public int getInt(string name) 
    {
        return r.getInt(name);
    }
    public int[] getIntArray(string name) 
    {
        return r.getIntArray(name);
    }
    public int[,] getIntMatrix(string name) 
    {
        return (int[,])ConvertUtils.ja2a(r.getIntMatrix(name));
    }
    /// <summary>
    /// Recognizes four call shapes: (name), (name, string), (name, int) and (name, int, int), with
    /// short accepted wherever int is. An omitted trailing argument must arrive as Missing. For
    /// example, ("p", (short)2) with o3 left out takes the third branch and calls the engine with
    /// 2, while ("p", 2, "x") matches no branch and throws.
    /// </summary>
    public string getString([System.Runtime.InteropServices.Optional]object o1, [System.Runtime.InteropServices.Optional]object o2, [System.Runtime.InteropServices.Optional]object o3) 
    {
        if (o1 is string  && o2 is System.Reflection.Missing  && o3 is System.Reflection.Missing)
        {
            return r.getString((string)o1);
        }
        else if (o1 is string  && o2 is string  && o3 is System.Reflection.Missing)
        {
            return r.getString((string)o1, (string)o2);
        }
        else if (o1 is string  && (o2 is int || o2 is short)  && o3 is System.Reflection.Missing)
        {
            return r.getString((string)o1, Convert.ToInt32(o2));
        }
        else if (o1 is string  && (o2 is int || o2 is short)  && (o3 is int || o3 is short))
        {
            return r.getString((string)o1, Convert.ToInt32(o2), Convert.ToInt32(o3));
        }
        throw new ArgumentException("Invalid argument type for function: Coordsys.getString");
    }
    public string[] getStringArray(string name) 
    {
        return r.getStringArray(name);
    }
    public string[,] getStringMatrix(string name) 
    {
        return (string[,])ConvertUtils.ja2a(r.getStringMatrix(name));
    }
    public string getType() 
    {
        return r.getType();
    }
    public string getValueType(string name) 
    {
        return r.getValueType(name);
    }
    public bool hasProperty(string name) 
    {
        return r.hasProperty(name);
    }
    public bool hasSelection() 
    {
        return r.hasSelection();
    }
    /// <summary>
    /// The engine's result is returned as a new PropFeature wrapper rather than as a Coordsys, so
    /// chained calls continue through the PropFeature interface.
    /// </summary>
    public PropFeature move(string name, int firstIndex, int lastIndex, int newPosition) 
    {
        var g = r.move(name, firstIndex, lastIndex, newPosition);
    
        PropFeature h = new PropFeatureImpl(g);
    
        return h;
    }
    public string[] properties() 
    {
        return r.properties();
    }
    public PropFeature remove(string name, int index) 
    {
        var g = r.remove(name, index);
    
        PropFeature h = new PropFeatureImpl(g);
    
        return h;
    }
    /// <summary>
    /// The no-argument form wraps the result as a LocalSelection, while get_selection(name) below
    /// wraps its result as an AbstractSelection.
    /// </summary>
    public LocalSelection selection() 
    {
        var g = r.selection();
    
        LocalSelection h = new LocalSelectionImpl(g);
    
        return h;
    }
    public AbstractSelection get_selection(string name) 
    {
        var g = r.selection(name);
    
        AbstractSelection h = new AbstractSelectionImpl(g);
    
        return h;
    }
    /// <summary>
    /// The type of the value selects one of twelve branches: string, bool, double or int (short
    /// included), each as a scalar, a one-dimensional array or a two-dimensional array. A boxed
    /// value has exactly one runtime type, so at most one test succeeds and the order of the tests
    /// does not change the outcome. A float, a long, a jagged array such as string[][], or null
    /// matches none of them and throws.
    /// </summary>
    public void set([System.Runtime.InteropServices.Optional]object o1, [System.Runtime.InteropServices.Optional]object o2) 
    {
        if (o1 is string  && o2 is string)
        {
            r.set((string)o1, (string)o2);
            return;
        }
        else if (o1 is string  && o2 is string[])
        {
            r.set((string)o1, (string[])o2);
            return;
        }
        else if (o1 is string  && o2 is string[,])
        {
            // The rectangular input passes through ConvertUtils.a2ja and is cast to string[][],
            // the parameter type of this engine overload; the bool, double and int matrix branches
            // below follow the same pattern.
            r.set((string)o1, (string[][])ConvertUtils.a2ja((string[,])o2));
            return;
        }
        else if (o1 is string  && o2 is bool)
        {
            r.set((string)o1, (bool)o2);
            return;
        }
        else if (o1 is string  && o2 is bool[])
        {
            r.set((string)o1, (bool[])o2);
            return;
        }
        else if (o1 is string  && o2 is bool[,])
        {
            r.set((string)o1, (bool[][])ConvertUtils.a2ja((bool[,])o2));
            return;
        }
        else if (o1 is string  && o2 is double)
        {
            // A boxed int is not a double, so integers skip this branch and reach the int branch
            // below instead of being converted to floating point.
            r.set((string)o1, (double)o2);
            return;
        }
        else if (o1 is string  && o2 is double[])
        {
            r.set((string)o1, (double[])o2);
            return;
        }
        else if (o1 is string  && o2 is double[,])
        {
            r.set((string)o1, (double[][])ConvertUtils.a2ja((double[,])o2));
            return;
        }
        else if (o1 is string  && (o2 is int || o2 is short))
        {
            // Convert.ToInt32 widens a short to int, so (short)7 from a COM caller reaches the
            // engine as 7.
            r.set((string)o1, Convert.ToInt32(o2));
            return;
        }
        else if (o1 is string  && o2 is int[])
        {
            r.set((string)o1, (int[])o2);
            return;
        }
        else if (o1 is string  && o2 is int[,])
        {
            r.set((string)o1, (int[][])ConvertUtils.a2ja((int[,])o2));
            return;
        }
        throw new ArgumentException("Invalid argument type for function: Coordsys.set");
    }
    /// <summary>
    /// The first two arguments must be strings, and the third selects the string, bool, double or
    /// int/short form. No array form exists here, so an array value, like null, throws.
    /// </summary>
    public PropFeature setEntry([System.Runtime.InteropServices.Optional]object o1, [System.Runtime.InteropServices.Optional]object o2, [System.Runtime.InteropServices.Optional]object o3) 
    {
        if (o1 is string  && o2 is string  && o3 is string)
        {
            var g = r.setEntry((string)o1, (string)o2, (string)o3);
        
            PropFeature h = new PropFeatureImpl(g);
            return h;
        }
        else if (o1 is string  && o2 is string  && o3 is bool)
        {
            var g = r.setEntry((string)o1, (string)o2, (bool)o3);
        
            PropFeature h = new PropFeatureImpl(g);
            return h;
        }
        else if (o1 is string  && o2 is string  && o3 is double)
        {
            var g = r.setEntry((string)o1, (string)o2, (double)o3);
        
            PropFeature h = new PropFeatureImpl(g);
            return h;
        }
        else if (o1 is string  && o2 is string  && (o3 is int || o3 is short))
        {
            var g = r.setEntry((string)o1, (string)o2, Convert.ToInt32(o3));
        
            PropFeature h = new PropFeatureImpl(g);
            return h;
        }
        throw new ArgumentException("Invalid argument type for function: Coordsys.setEntry");
    }
    /// <summary>
    /// Twelve shapes are accepted. With o4 omitted, o2 may be a string, bool, double or int/short,
    /// or a one-dimensional array of string, bool, double or int, and o3 must be int or short. With
    /// o4 given as int or short, only the four scalar kinds of o2 are accepted. For example, ("p",
    /// 1.5, 0, 2) takes the double four-argument branch, while ("p", new double[]{1.5}, 0, 2)
    /// matches nothing and throws.
    /// </summary>
    public PropFeature setIndex([System.Runtime.InteropServices.Optional]object o1, [System.Runtime.InteropServices.Optional]object o2, [System.Runtime.InteropServices.Optional]object o3, [System.Runtime.InteropServices.Optional]object o4) 
    {
        if (o1 is string  && o2 is string  && (o3 is int || o3 is short)  && o4 is System.Reflection.Missing)
        {
            var g = r.setIndex((string)o1, (string)o2, Convert.ToInt32(o3));
        
            PropFeature h = new PropFeatureImpl(g);
            return h;
        }
        else if (o1 is string  && o2 is string[]  && (o3 is int || o3 is short)  && o4 is System.Reflection.Missing)
        {
            var g = r.setIndex((string)o1, (string[])o2, Convert.ToInt32(o3));
        
            PropFeature h = new PropFeatureImpl(g);
            return h;
        }
        else if (o1 is string  && o2 is bool  && (o3 is int || o3 is short)  && o4 is System.Reflection.Missing)
        {
            var g = r.setIndex((string)o1, (bool)o2, Convert.ToInt32(o3));
        
            PropFeature h = new PropFeatureImpl(g);
            return h;
        }
        else if (o1 is string  && o2 is bool[]  && (o3 is int || o3 is short)  && o4 is System.Reflection.Missing)
        {
            var g = r.setIndex((string)o1, (bool[])o2, Convert.ToInt32(o3));
        
            PropFeature h = new PropFeatureImpl(g);
            return h;
        }
        else if (o1 is string  && o2 is double  && (o3 is int || o3 is short)  && o4 is System.Reflection.Missing)
        {
            var g = r.setIndex((string)o1, (double)o2, Convert.ToInt32(o3));
        
            PropFeature h = new PropFeatureImpl(g);
            return h;
        }
        else if (o1 is string  && o2 is double[]  && (o3 is int || o3 is short)  && o4 is System.Reflection.Missing)
        {
            var g = r.setIndex((string)o1, (double[])o2, Convert.ToInt32(o3));
        
            PropFeature h = new PropFeatureImpl(g);
            return h;
        }
        else if (o1 is string  && (o2 is int || o2 is short)  && (o3 is int || o3 is short)  && o4 is System.Reflection.Missing)
        {
            // Both the value and o3 may be short and are widened separately, so ("p", (short)5,
            // (short)1) calls the engine with 5 and 1.
            var g = r.setIndex((string)o1, Convert.ToInt32(o2), Convert.ToInt32(o3));
        
            PropFeature h = new PropFeatureImpl(g);
            return h;
        }
        else if (o1 is string  && o2 is int[]  && (o3 is int || o3 is short)  && o4 is System.Reflection.Missing)
        {
            var g = r.setIndex((string)o1, (int[])o2, Convert.ToInt32(o3));
        
            PropFeature h = new PropFeatureImpl(g);
            return h;
        }
        else if (o1 is string  && o2 is string  && (o3 is int || o3 is short)  && (o4 is int || o4 is short))
        {
            var g = r.setIndex((string)o1, (string)o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
        
            PropFeature h = new PropFeatureImpl(g);
            return h;
        }
        else if (o1 is string  && o2 is bool  && (o3 is int || o3 is short)  && (o4 is int || o4 is short))
        {
            var g = r.setIndex((string)o1, (bool)o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
        
            PropFeature h = new PropFeatureImpl(g);
            return h;
        }
        else if (o1 is string  && o2 is double  && (o3 is int || o3 is short)  && (o4 is int || o4 is short))
        {
            var g = r.setIndex((string)o1, (double)o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
        
            PropFeature h = new PropFeatureImpl(g);
            return h;
        }
        else if (o1 is string  && (o2 is int || o2 is short)  && (o3 is int || o3 is short)  && (o4 is int || o4 is short))
        {
            var g = r.setIndex((string)o1, Convert.ToInt32(o2), Convert.ToInt32(o3), Convert.ToInt32(o4));
        
            PropFeature h = new PropFeatureImpl(g);
            return h;
        }
        // Any shape not matched above, including two-dimensional arrays or a null argument, ends
        // here without calling the engine.
        throw new ArgumentException("Invalid argument type for function: Coordsys.setIndex");
    }

    /// <summary>
    /// The engine's result is wrapped as a ModelEntity rather than as a Coordsys, so a caller
    /// chaining setters continues through the ModelEntity interface.
    /// </summary>
    public ModelEntity active(bool flag) 
    {
        var g = r.active(flag);

        ModelEntity h = new ModelEntityImpl(g);

        return h;
    }
    /// <summary>
    /// The read form carries a get_ prefix, while the one-argument author method below writes the
    /// value.
    /// </summary>
    public string get_author() 
    {
        return r.author();
    }
    public ModelEntity author(string name) 
    {
        var g = r.author(name);

        ModelEntity h = new ModelEntityImpl(g);

        return h;
    }
    public string get_comments() 
    {
        return r.comments();
    }
    public ModelEntity comments(string comment) 
    {
        var g = r.comments(comment);

        ModelEntity h = new ModelEntityImpl(g);

        return h;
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
    /// Missing selects the engine's no-argument call and a string selects the one-argument call;
    /// any other type, including null, throws.
    /// </summary>
    public string docMarker([System.Runtime.InteropServices.Optional]object o1) 
    {
        if (o1 is System.Reflection.Missing)
        {
            return r.docMarker();
        }
        else if (o1 is string)
        {
            return r.docMarker((string)o1);
        }
        throw new ArgumentException("Invalid argument type for function: Coordsys.docMarker");
    }
    public string help([System.Runtime.InteropServices.Optional]object o1) 
    {
        if (o1 is System.Reflection.Missing)
        {
            return r.help();
        }
        else if (o1 is string)
        {
            return r.help((string)o1);
        }
        throw new ArgumentException("Invalid argument type for function: Coordsys.help");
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
    public ModelEntity label(string label) 
    {
        var g = r.label(label);

        ModelEntity h = new ModelEntityImpl(g);

        return h;
    }
    public string lastModifiedBy() 
    {
        return r.lastModifiedBy();
    }
    public string get_model() 
    {
        return r.model();
    }
    public ModelEntity model(string modelTag) 
    {
        var g = r.model(modelTag);

        ModelEntity h = new ModelEntityImpl(g);

        return h;
    }
    public string get_name() 
    {
        return r.name();
    }
    public ModelEntity name(string arg0) 
    {
        var g = r.name(arg0);

        ModelEntity h = new ModelEntityImpl(g);

        return h;
    }
    public ModelEntity resetAuthor(string name) 
    {
        var g = r.resetAuthor(name);

        ModelEntity h = new ModelEntityImpl(g);

        return h;
    }
    public string scope() 
    {
        return r.scope();
    }
    public string get_tag() 
    {
        return r.tag();
    }
    public ModelEntity tag(string tag) 
    {
        var g = r.tag(tag);

        ModelEntity h = new ModelEntityImpl(g);

        return h;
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
    public ModelEntity version(string version) 
    {
        var g = r.version(version);

        ModelEntity h = new ModelEntityImpl(g);

        return h;
    }

    /// <summary>
    /// Calling through object uses the virtual method, so the engine type's own override still
    /// runs.
    /// </summary>
    public override string ToString() {
        object v = r;

        return v.ToString();
    }

    /// <summary>
    /// Returns the engine object's hash, which keeps it consistent with Equals below for two
    /// wrappers around the same engine object.
    /// </summary>
    public override int GetHashCode() {
        object v = r;

        return v.GetHashCode();
    }

    public override bool Equals(Object obj) {
        // as yields null for a null argument and for a wrapper of any other type, so both cases
        // return false.
        var v = obj as CoordsysImpl;
      
        if (v == null)
        return false;
        // Comparing through object dispatches to object.Equals(object) and its overrides on the
        // engine type, never to a same-named overload with another parameter type.
        object q = r;

        return q.Equals(v.r);
    }

    /// <summary>
    /// The container is wrapped as a PrimitiveModelEntity, a different interface from the
    /// ModelEntity that the setter-style methods return.
    /// </summary>
    public PrimitiveModelEntity getContainer() 
    {
        var g = r.getContainer();

        PrimitiveModelEntity h = new PrimitiveModelEntityImpl(g);

        return h;
    }
    public string getDisplayString() 
    {
        return r.getDisplayString();
    }

}
}
