/*
 * Adapts the engine's constraint list for COM callers. Methods that take optional object
 * parameters check the runtime types of the supplied arguments and call the matching engine
 * overload. The other methods pass their arguments straight through. Any engine object that comes
 * back is placed in a new FenteVo wrapper before it is returned. The only state is the engine
 * reference set at construction, and equality, hashing and text all defer to it, so wrappers
 * created at different times for the same engine list behave interchangeably.
 */
using System;

namespace FenteVo
{
/// <summary>
/// COM-visible wrapper around one engine constraint list; every call is forwarded to the wrapped
/// list and engine results are rewrapped so COM clients only see FenteVo interfaces.
/// </summary>
[System.Runtime.InteropServices.ComVisible(true)]
[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
public class ConstrListImpl : ConstrList
{

    /// <summary>
    /// Engine list that every member reads through; only the constructor assigns it, so a wrapper's
    /// target never changes after creation.
    /// </summary>
    VelteLix.ConstrList r;


    /// <summary>
    /// Internal, so only code inside this assembly can create a wrapper; a COM caller cannot build
    /// one through this constructor.
    /// </summary>
    internal ConstrListImpl(VelteLix.ConstrList r)
    {
        this.r = r;
    }


    /// <summary>
    /// An omitted optional argument arrives as System.Reflection.Missing, which matches neither
    /// branch, so both arguments are required. A null argument also fails every is test and reaches
    /// the exception.
    /// </summary>
    public Constr create([System.Runtime.InteropServices.Optional]object o1, [System.Runtime.InteropServices.Optional]object o2) 
    {
        if (o1 is string  && o2 is string[])
        {
            var g = r.create((string)o1, (string[])o2);
    
            Constr h = new ConstrImpl(g);
            return h;
        }
        else if (o1 is string  && (o2 is int || o2 is short))
        {
            // Accepting short as well as int lets a 16-bit integer through; Convert.ToInt32 widens
            // it, so (short)4 becomes 4. A long, byte or double in o2 falls through to the
            // exception instead.
            var g = r.create((string)o1, Convert.ToInt32(o2));
    
            Constr h = new ConstrImpl(g);
            return h;
        }
        // Reached by any other combination, such as a string with a double, so the engine is never
        // called with an unconverted object.
        throw new ArgumentException("Invalid argument type for function: ConstrList.create");
    }
    public void clear() 
    {
        r.clear();
        return;
    }
    /// <summary>
    /// The third argument chooses the engine overload. Missing selects the two-string form and a
    /// string selects the three-string form; any other type, including null, throws.
    /// </summary>
    public Constr copy([System.Runtime.InteropServices.Optional]object o1, [System.Runtime.InteropServices.Optional]object o2, [System.Runtime.InteropServices.Optional]object o3) 
    {
        if (o1 is string  && o2 is string  && o3 is System.Reflection.Missing)
        {
            var g = r.copy((string)o1, (string)o2);
    
            Constr h = new ConstrImpl(g);
            return h;
        }
        else if (o1 is string  && o2 is string  && o3 is string)
        {
            var g = r.copy((string)o1, (string)o2, (string)o3);
    
            Constr h = new ConstrImpl(g);
            return h;
        }
        throw new ArgumentException("Invalid argument type for function: ConstrList.copy");
    }
    public Constr copyTo(string newTag, string tag, string insertAfter) 
    {
        var g = r.copyTo(newTag, tag, insertAfter);
    
        Constr h = new ConstrImpl(g);
    
        return h;
    }
    public Constr duplicate(string newTag, string tag) 
    {
        var g = r.duplicate(newTag, tag);
    
        Constr h = new ConstrImpl(g);
    
        return h;
    }
    public Constr duplicateTo(string newTag, string tag, string insertAfter) 
    {
        var g = r.duplicateTo(newTag, tag, insertAfter);
    
        Constr h = new ConstrImpl(g);
    
        return h;
    }
    /// <summary>
    /// Each call builds a fresh wrapper, so fetching the same constraint twice gives two different
    /// references; compare them with Equals, which defers to the engine objects.
    /// </summary>
    public Constr get(string tag) 
    {
        var g = r.get(tag);
    
        Constr h = new ConstrImpl(g);
    
        return h;
    }
    public int index(string tag) 
    {
        return r.index(tag);
    }
    public void remove(string tag) 
    {
        r.remove(tag);
        return;
    }
    public int size() 
    {
        return r.size();
    }
    public string[] tags() 
    {
        return r.tags();
    }
    public string uniquetag(string tag) 
    {
        return r.uniquetag(tag);
    }

    /// <summary>
    /// Setter-style methods return the engine's result wrapped as a ModelEntity rather than as this
    /// list's own type, so a caller chaining calls continues through the ModelEntity interface.
    /// </summary>
    public ModelEntity active(bool flag) 
    {
        var g = r.active(flag);

        ModelEntity h = new ModelEntityImpl(g);

        return h;
    }
    /// <summary>
    /// The read form of each property carries a get_ prefix here, while the one-argument method of
    /// the bare name, author below, writes the value.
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
    /// anything else, including null, throws.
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
        throw new ArgumentException("Invalid argument type for function: ConstrList.docMarker");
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
        throw new ArgumentException("Invalid argument type for function: ConstrList.help");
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

    public override string ToString() {
        // The call goes through object's virtual method, so an override on the engine type still
        // runs.
        object v = r;

        return v.ToString();
    }

    /// <summary>
    /// Uses the engine object's hash, which stays consistent with Equals below when wrappers serve
    /// as dictionary keys.
    /// </summary>
    public override int GetHashCode() {
        object v = r;

        return v.GetHashCode();
    }

    public override bool Equals(Object obj) {
        // as yields null both for a null argument and for a wrapper of another type, so this
        // returns false in either case.
        var v = obj as ConstrListImpl;
      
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
