/*
 * Exposes one VelteLix element set to COM clients. Every member forwards to the API object in r,
 * and any API object in a result is wrapped in a new Impl object on each call. The file, selection
 * and variable operations take loosely typed [Optional] object parameters. Their runtime types,
 * with omitted ones arriving as Missing, are matched against a fixed list of argument patterns to
 * choose one API overload. Unmatched combinations throw ArgumentException. Equals and GetHashCode
 * delegate to the wrapped set so that separate wrappers of one set agree.
 */
namespace FenteVo
{
  using System;
  using System.Reflection;
  using System.Runtime.InteropServices;
  using VelteLix;
  using Util;
  
  /// <summary>
  /// COM-visible wrapper around one VelteLix.ElementSet. With ClassInterfaceType.None, COM
  /// clients see only the ElementSet interface. Every member forwards to the wrapped object, and
  /// returned API objects are wrapped again so clients never hold raw API types.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  [ComVisible(true)]
  public class ElementSetImpl
  : ElementSet
  {
    
    /// <summary>
    /// The wrapped API element set. It is assigned only in the constructor and read by every
    /// member.
    /// </summary>
    private VelteLix.ElementSet r;
    
    /// <summary>
    /// Internal, so only this assembly creates wrappers. The given object is stored as is.
    /// </summary>
    internal ElementSetImpl(VelteLix.ElementSet r)
    {
      this.r = r;
    }
    
    /// <summary>
    /// The first argument is always a string path. The runtime types of the rest choose the
    /// overload, and trailing arguments must be Missing. For example, loadFile("a", 'x') matches
    /// the second pattern, and loadFile("a", "b", "c") matches the third. A one-character string in
    /// place of a char, as in loadFile("a", "x"), matches nothing and throws ArgumentException.
    /// </summary>
    public void loadFile([Optional] object o1,
                                  [Optional] object o2,
                                  [Optional] object o3,
                                  [Optional] object o4)
    {
      if ((o1 is string) && (o2 is Missing) && (o3 is Missing) && (o4 is Missing))
      { 
        r.loadFile((string) o1);
        return;
      }
      // A boxed char and a string are different runtime types, which is how this pattern is told
      // apart from the string, string, string one below.
      if ((o1 is string) && (o2 is char) && (o3 is Missing) && (o4 is Missing))
      { 
        r.loadFile((string) o1,(char) o2);
        return;
      }
      if ((o1 is string) && (o2 is string) && (o3 is string) && (o4 is Missing))
      { 
        r.loadFile((string) o1,(string) o2,(string) o3);
        return;
      }
      // This is the char form extended by a bool. Order matters only in that each pattern fully
      // constrains all four slots, so at most one branch can match.
      if ((o1 is string) && (o2 is char) && (o3 is bool) && (o4 is Missing))
      { 
        r.loadFile((string) o1,(char) o2,(bool) o3);
        return;
      }
      // This is the longest form. The three-string pattern above requires o4 to be Missing, so a
      // bool in o4 lands here instead.
      if ((o1 is string) && (o2 is string) && (o3 is string) && (o4 is bool))
      { 
        r.loadFile((string) o1,(string) o2,(string) o3,(bool) o4);
        return;
      }
      throw new ArgumentException("Invalid argument type for function: ElementSet.loadFile");
    }
    
    /// <summary>
    /// The dispatch mirrors loadFile with six slots. The string-based forms take either two or
    /// three trailing bools; there is no form with just one. For example, saveFile("f", "a", "b",
    /// true) leaves o5 Missing, so it fails both bool patterns and throws ArgumentException.
    /// </summary>
    public void saveFile([Optional] object o1,
                                  [Optional] object o2,
                                  [Optional] object o3,
                                  [Optional] object o4,
                                  [Optional] object o5,
                                  [Optional] object o6)
    {
      if ((o1 is string) && (o2 is Missing) && (o3 is Missing) && (o4 is Missing) && (o5 is Missing) && (o6 is Missing))
      { 
        r.saveFile((string) o1);
        return;
      }
      if ((o1 is string) && (o2 is char) && (o3 is Missing) && (o4 is Missing) && (o5 is Missing) && (o6 is Missing))
      { 
        r.saveFile((string) o1,(char) o2);
        return;
      }
      if ((o1 is string) && (o2 is char) && (o3 is bool) && (o4 is Missing) && (o5 is Missing) && (o6 is Missing))
      { 
        r.saveFile((string) o1,(char) o2,(bool) o3);
        return;
      }
      // This needs exactly two bools with o6 Missing. The pattern below differs only by requiring
      // a third bool in o6.
      if ((o1 is string) && (o2 is string) && (o3 is string) && (o4 is bool) && (o5 is bool) && (o6 is Missing))
      { 
        r.saveFile((string) o1,(string) o2,(string) o3,(bool) o4,(bool) o5);
        return;
      }
      if ((o1 is string) && (o2 is string) && (o3 is string) && (o4 is bool) && (o5 is bool) && (o6 is bool))
      { 
        r.saveFile((string) o1,(string) o2,(string) o3,(bool) o4,(bool) o5,(bool) o6);
        return;
      }
      throw new ArgumentException("Invalid argument type for function: ElementSet.saveFile");
    }
    
    public XDLocalSelection selection()
    {
      // The selection comes back as an XD-typed local selection wrapped in XDLocalSelectionImpl,
      // unlike the plain LocalSelection used by element features.
      VelteLix.XDLocalSelection _i = r.selection();
      XDLocalSelection _j = new XDLocalSelectionImpl(_i);
      return _j;
    }


    /// <summary>
    /// Setter-style members such as this one return the API's returned ModelEntity in a new
    /// ModelEntityImpl. The matching get_ members return the plain value instead.
    /// </summary>
    public ModelEntity active(bool flag)
    {
        VelteLix.ModelEntity _i = r.active(flag);
        ModelEntity _j = new ModelEntityImpl(_i);
        return _j;
    }

    public string get_author()
    {
        return r.author();
    }

    public ModelEntity author(string name)
    {
        VelteLix.ModelEntity _i = r.author(name);
        ModelEntity _j = new ModelEntityImpl(_i);
        return _j;
    }

    public string get_comments()
    {
        return r.comments();
    }

    public ModelEntity comments(string comment)
    {
        VelteLix.ModelEntity _i = r.comments(comment);
        ModelEntity _j = new ModelEntityImpl(_i);
        return _j;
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
    /// An omitted argument arrives as Missing and selects the parameterless overload, while a
    /// string selects the other. Null matches neither and throws ArgumentException.
    /// </summary>
    public string docMarker([Optional] object o1)
    {
      if ( o1 is Missing )
      {
        return r.docMarker();
      }
      if ( o1 is string )
      {
        return r.docMarker((string) o1);
      }
      throw new ArgumentException("Invalid argument type for function: ElementSet.docMarker");
    }

    /// <summary>
    /// This uses the same Missing-or-string dispatch as docMarker.
    /// </summary>
    public string help([Optional] object o1)
    {
      if ( o1 is Missing )
      {
        return r.help();
      }
      if ( o1 is string )
      {
        return r.help((string) o1);
      }
      throw new ArgumentException("Invalid argument type for function: ElementSet.help");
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
        VelteLix.ModelEntity _i = r.label(label);
        ModelEntity _j = new ModelEntityImpl(_i);
        return _j;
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
        VelteLix.ModelEntity _i = r.model(modelTag);
        ModelEntity _j = new ModelEntityImpl(_i);
        return _j;
    }

    public string get_name()
    {
        return r.name();
    }

    public ModelEntity name(string arg0)
    {
        VelteLix.ModelEntity _i = r.name(arg0);
        ModelEntity _j = new ModelEntityImpl(_i);
        return _j;
    }

    public ModelEntity resetAuthor(string name)
    {
        VelteLix.ModelEntity _i = r.resetAuthor(name);
        ModelEntity _j = new ModelEntityImpl(_i);
        return _j;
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
        VelteLix.ModelEntity _i = r.tag(tag);
        ModelEntity _j = new ModelEntityImpl(_i);
        return _j;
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
        VelteLix.ModelEntity _i = r.version(version);
        ModelEntity _j = new ModelEntityImpl(_i);
        return _j;
    }
    
    public override string ToString()
    {
      return r.ToString();
    }

    public override int GetHashCode()
    {
      // The hash is taken from the wrapped set, which keeps it consistent with Equals for distinct
      // wrappers around one set.
      return r.GetHashCode();
    }

    /// <summary>
    /// Only another ElementSetImpl can compare equal, and the comparison is between the wrapped
    /// sets. Null or any other type yields false.
    /// </summary>
    public override bool Equals(object obj)
    {
      ElementSetImpl _obj = obj as ElementSetImpl;
      if (_obj == null)
        return false;
      return r.Equals(_obj.r);
    }

    public PrimitiveModelEntity getContainer()
    {
        VelteLix.PrimitiveModelEntity _i = r.getContainer();
        PrimitiveModelEntity _j = new PrimitiveModelEntityImpl(_i);
        return _j;
    }

    public string getDisplayString()
    {
        return r.getDisplayString();
    }
    
    public ExpressionBase clear()
    {
      // Mutating variable operations here return an ExpressionBase, which is wrapped in
      // ExpressionBaseImpl rather than returned as an element set.
      VelteLix.ExpressionBase _i = r.clear();
      ExpressionBase _j = new ExpressionBaseImpl(_i);
      return _j;
    }

    /// <summary>
    /// This getter returns the description string directly, while descr(var, descr) below sets it
    /// and returns a wrapped ExpressionBase.
    /// </summary>
    public string get_descr(string var)
    {
        return r.descr(var);
    }

    public ExpressionBase descr(string var, string descr)
    {
        VelteLix.ExpressionBase _i = r.descr(var,descr);
        ExpressionBase _j = new ExpressionBaseImpl(_i);
        return _j;
    }

    /// <summary>
    /// The variable's value comes back as a string from the API, whatever overload of set stored
    /// it.
    /// </summary>
    public string get(string var)
    {
      return r.get(var);
    }
    
    public ExpressionBase remove(string var)
    {
      VelteLix.ExpressionBase _i = r.remove(var);
      ExpressionBase _j = new ExpressionBaseImpl(_i);
      return _j;
    }
    
    /// <summary>
    /// Both names go to the API unchanged, so any handling of a missing old name or a taken new
    /// name is the API's.
    /// </summary>
    public ExpressionBase rename(string oldName,string newName)
    {
      VelteLix.ExpressionBase _i = r.rename(oldName,newName);
      ExpressionBase _j = new ExpressionBaseImpl(_i);
      return _j;
    }
    
    /// <summary>
    /// o1 is the variable name, o2 is a string or a double, and o3 is an optional string that must
    /// be Missing when absent. Only a boxed double passes the double test. For example, set("x", 5)
    /// with a boxed int matches nothing and throws ArgumentException, while set("x", 5.0) takes the
    /// second branch.
    /// </summary>
    public void set([Optional] object o1,
                                  [Optional] object o2,
                                  [Optional] object o3)
    {
      if ((o1 is string) && (o2 is string) && (o3 is Missing))
      { 
        r.set((string) o1,(string) o2);
        return;
      }
      if ((o1 is string) && (o2 is double) && (o3 is Missing))
      { 
        r.set((string) o1,(double) o2);
        return;
      }
      if ((o1 is string) && (o2 is string) && (o3 is string))
      { 
        r.set((string) o1,(string) o2,(string) o3);
        return;
      }
      // This is the double form with the third string added. The string-valued form with a third
      // string is matched just above.
      if ((o1 is string) && (o2 is double) && (o3 is string))
      { 
        r.set((string) o1,(double) o2,(string) o3);
        return;
      }
      throw new ArgumentException("Invalid argument type for function: ElementSet.set");
    }
    
    /// <summary>
    /// The name array from the API is returned as is, without wrapping.
    /// </summary>
    public string[] varnames()
    {
      return r.varnames();
    }
  }
}
