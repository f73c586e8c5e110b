/*
 * Exposes a VelteLix.MeshList to COM callers by holding one wrapped instance and forwarding each
 * call to it. The held object is cast to the VelteLix type each call needs:
 * ModelEntityList<MeshSequence>, ModelEntity, PrimitiveModelEntity or IListMove. List, metadata,
 * container and reordering calls therefore all reach the same underlying object. Results that are
 * VelteLix entities are wrapped in a fresh MeshSequenceImpl, ModelEntityImpl or
 * PrimitiveModelEntityImpl on every call, while strings, numbers and arrays are passed back as
 * returned. Members with optional object parameters pick an overload from the runtime types of
 * their arguments, treating System.Reflection.Missing as an omitted argument.
 */
using VelteLix;
using System;
using System.Reflection;
using System.Runtime.InteropServices;

namespace FenteVo
{
  #region MeshListImpl

  /// <summary>
  /// ClassInterfaceType.None means COM generates no class interface for this type, so COM reaches
  /// it only through the MeshList interface it implements.
  /// </summary>
  [ComVisible(true)]
  [ClassInterface(ClassInterfaceType.None)]
  public class MeshListImpl : MeshList
  {
    /// <summary>
    /// The single wrapped list that every member reads; nothing here reassigns it after
    /// construction.
    /// </summary>
    private global::VelteLix.MeshList r;

    /// <summary>
    /// Internal, so only code in this assembly can create the wrapper; r is stored with no null
    /// check, so a null shows up as an exception on the first member call.
    /// </summary>
    internal MeshListImpl(global::VelteLix.MeshList r)
    {
      this.r = r;
    }
    public void clearMeshes()
    {
      r.clearMeshes();
    }
    /// <summary>
    /// The new sequence is wrapped before it is returned, so COM callers see only FenteVo types.
    /// </summary>
    public MeshSequence create(string tag, string gtag)
    {
      global::VelteLix.MeshSequence ret0 = r.create(tag, gtag);
      MeshSequence ret1 = new MeshSequenceImpl(ret0);
      return ret1;
    }
    public void run()
    {
      r.run();
    }
    /// <summary>
    /// Goes through the ModelEntityList&lt;MeshSequence&gt; view of r, unlike clearMeshes above,
    /// which is called on the MeshList type directly.
    /// </summary>
    public void clear()
    {
      ((global::VelteLix.ModelEntityList<global::VelteLix.MeshSequence>)r).clear();
    }
    /// <summary>
    /// COM callers may leave out trailing arguments, which then arrive as Missing; the runtime
    /// types of the three values decide between the two-string and three-string copy overloads.
    /// </summary>
    public MeshSequence copy([Optional] object o1, [Optional] object o2, [Optional] object o3)
    {
      // Two strings with the third omitted, e.g. copy("a", "b"), go to the two-argument overload.
      if (o1 is string && o2 is string && o3 is Missing)
      {
        global::VelteLix.MeshSequence ret0 = ((global::VelteLix.ModelEntityList<global::VelteLix.MeshSequence>)r).copy((string)o1, (string)o2);
        MeshSequence ret1 = new MeshSequenceImpl(ret0);
        return ret1;
      }
      else if (o1 is string && o2 is string && o3 is string)
      {
        // Three strings go to the three-argument overload.
        global::VelteLix.MeshSequence ret0 = ((global::VelteLix.ModelEntityList<global::VelteLix.MeshSequence>)r).copy((string)o1, (string)o2, (string)o3);
        MeshSequence ret1 = new MeshSequenceImpl(ret0);
        return ret1;
      }
      else
      {
        // Any other combination throws, including a null argument (null is not a string), an
        // omitted second argument, or a non-string third one.
        throw new ArgumentException("Invalid argument type for function: MeshList.copy");
      }
    }
    public MeshSequence copyTo(string newTag, string tag, string insertAfter)
    {
      global::VelteLix.MeshSequence ret0 = ((global::VelteLix.ModelEntityList<global::VelteLix.MeshSequence>)r).copyTo(newTag, tag, insertAfter);
      MeshSequence ret1 = new MeshSequenceImpl(ret0);
      return ret1;
    }
    public MeshSequence duplicate(string newTag, string tag)
    {
      global::VelteLix.MeshSequence ret0 = ((global::VelteLix.ModelEntityList<global::VelteLix.MeshSequence>)r).duplicate(newTag, tag);
      MeshSequence ret1 = new MeshSequenceImpl(ret0);
      return ret1;
    }
    public MeshSequence duplicateTo(string newTag, string tag, string insertAfter)
    {
      global::VelteLix.MeshSequence ret0 = ((global::VelteLix.ModelEntityList<global::VelteLix.MeshSequence>)r).duplicateTo(newTag, tag, insertAfter);
      MeshSequence ret1 = new MeshSequenceImpl(ret0);
      return ret1;
    }
    /// <summary>
    /// Each call builds a new MeshSequenceImpl, so repeated get calls for one tag return distinct
    /// wrapper objects.
    /// </summary>
    public MeshSequence get(string tag)
    {
      global::VelteLix.MeshSequence ret0 = ((global::VelteLix.ModelEntityList<global::VelteLix.MeshSequence>)r).get(tag);
      MeshSequence ret1 = new MeshSequenceImpl(ret0);
      return ret1;
    }
    public int index(string tag)
    {
      return ((global::VelteLix.ModelEntityList<global::VelteLix.MeshSequence>)r).index(tag);
    }
    public void remove(string tag)
    {
      ((global::VelteLix.ModelEntityList<global::VelteLix.MeshSequence>)r).remove(tag);
    }
    public int size()
    {
      return ((global::VelteLix.ModelEntityList<global::VelteLix.MeshSequence>)r).size();
    }
    public string[] tags()
    {
      return ((global::VelteLix.ModelEntityList<global::VelteLix.MeshSequence>)r).tags();
    }
    public string uniquetag(string tag)
    {
      return ((global::VelteLix.ModelEntityList<global::VelteLix.MeshSequence>)r).uniquetag(tag);
    }
    /// <summary>
    /// This and the other setters return the entity wrapped as a plain ModelEntityImpl, not as a
    /// MeshListImpl, so a call chained on the result sees only the ModelEntity members.
    /// </summary>
    public ModelEntity active(bool flag)
    {
      global::VelteLix.ModelEntity ret0 = ((global::VelteLix.ModelEntity)r).active(flag);
      ModelEntity ret1 = new ModelEntityImpl(ret0);
      return ret1;
    }
    /// <summary>
    /// The get_ prefix separates this no-argument read from the author(name) setter below; the
    /// wrapped object exposes both under the same name.
    /// </summary>
    public string get_author()
    {
      return ((global::VelteLix.ModelEntity)r).author();
    }
    public ModelEntity author(string name)
    {
      global::VelteLix.ModelEntity ret0 = ((global::VelteLix.ModelEntity)r).author(name);
      ModelEntity ret1 = new ModelEntityImpl(ret0);
      return ret1;
    }
    public string get_comments()
    {
      return ((global::VelteLix.ModelEntity)r).comments();
    }
    public ModelEntity comments(string comment)
    {
      global::VelteLix.ModelEntity ret0 = ((global::VelteLix.ModelEntity)r).comments(comment);
      ModelEntity ret1 = new ModelEntityImpl(ret0);
      return ret1;
    }
    public string dateCreated()
    {
      return ((global::VelteLix.ModelEntity)r).dateCreated();
    }
    public string dateModified()
    {
      return ((global::VelteLix.ModelEntity)r).dateModified();
    }
    /// <summary>
    /// If the argument is omitted (Missing), the no-argument docMarker is called, and a string
    /// selects the one-argument form; null or any other type throws ArgumentException, and help
    /// below dispatches the same way.
    /// </summary>
    public string docMarker([Optional] object o1)
    {
      if (o1 is Missing)
      {
        return ((global::VelteLix.ModelEntity)r).docMarker();
      }
      else if (o1 is string)
      {
        return ((global::VelteLix.ModelEntity)r).docMarker((string)o1);
      }
      else
      {
        throw new ArgumentException("Invalid argument type for function: MeshList.docMarker");
      }
    }
    public string help([Optional] object o1)
    {
      if (o1 is Missing)
      {
        return ((global::VelteLix.ModelEntity)r).help();
      }
      else if (o1 is string)
      {
        return ((global::VelteLix.ModelEntity)r).help((string)o1);
      }
      else
      {
        throw new ArgumentException("Invalid argument type for function: MeshList.help");
      }
    }
    public string icon()
    {
      return ((global::VelteLix.ModelEntity)r).icon();
    }
    public bool isActive()
    {
      return ((global::VelteLix.ModelEntity)r).isActive();
    }
    public string get_label()
    {
      return ((global::VelteLix.ModelEntity)r).label();
    }
    public ModelEntity label(string label)
    {
      global::VelteLix.ModelEntity ret0 = ((global::VelteLix.ModelEntity)r).label(label);
      ModelEntity ret1 = new ModelEntityImpl(ret0);
      return ret1;
    }
    public string lastModifiedBy()
    {
      return ((global::VelteLix.ModelEntity)r).lastModifiedBy();
    }
    public string get_model()
    {
      return ((global::VelteLix.ModelEntity)r).model();
    }
    public ModelEntity model(string modelTag)
    {
      global::VelteLix.ModelEntity ret0 = ((global::VelteLix.ModelEntity)r).model(modelTag);
      ModelEntity ret1 = new ModelEntityImpl(ret0);
      return ret1;
    }
    public string get_name()
    {
      return ((global::VelteLix.ModelEntity)r).name();
    }
    public ModelEntity name(string arg0)
    {
      global::VelteLix.ModelEntity ret0 = ((global::VelteLix.ModelEntity)r).name(arg0);
      ModelEntity ret1 = new ModelEntityImpl(ret0);
      return ret1;
    }
    public ModelEntity resetAuthor(string name)
    {
      global::VelteLix.ModelEntity ret0 = ((global::VelteLix.ModelEntity)r).resetAuthor(name);
      ModelEntity ret1 = new ModelEntityImpl(ret0);
      return ret1;
    }
    public string scope()
    {
      return ((global::VelteLix.ModelEntity)r).scope();
    }
    public string get_tag()
    {
      return ((global::VelteLix.ModelEntity)r).tag();
    }
    public ModelEntity tag(string tag)
    {
      global::VelteLix.ModelEntity ret0 = ((global::VelteLix.ModelEntity)r).tag(tag);
      ModelEntity ret1 = new ModelEntityImpl(ret0);
      return ret1;
    }
    public long timeCreated()
    {
      return ((global::VelteLix.ModelEntity)r).timeCreated();
    }
    public long timeModified()
    {
      return ((global::VelteLix.ModelEntity)r).timeModified();
    }
    public string get_version()
    {
      return ((global::VelteLix.ModelEntity)r).version();
    }
    public ModelEntity version(string version)
    {
      global::VelteLix.ModelEntity ret0 = ((global::VelteLix.ModelEntity)r).version(version);
      ModelEntity ret1 = new ModelEntityImpl(ret0);
      return ret1;
    }
    /// <summary>
    /// Text and hash code come straight from the wrapped object, so every wrapper around that
    /// object gives the same values.
    /// </summary>
    public override string ToString()
    {
      return ((object)r).ToString();
    }
    public override int GetHashCode()
    {
      return ((object)r).GetHashCode();
    }
    /// <summary>
    /// Only another MeshListImpl can compare equal, so null or a different wrapper type around the
    /// same object returns false. Otherwise the answer is r's own Equals applied to the two wrapped
    /// objects, which matches GetHashCode above.
    /// </summary>
    public override bool Equals(object obj)
    {
      MeshListImpl ret0 = obj as MeshListImpl;
      if (ret0 == null)
      {
        return false;
      }
      return ((object)r).Equals(ret0.r);
    }
    /// <summary>
    /// The container is returned as a new PrimitiveModelEntityImpl.
    /// </summary>
    public PrimitiveModelEntity getContainer()
    {
      global::VelteLix.PrimitiveModelEntity ret0 = ((global::VelteLix.PrimitiveModelEntity)r).getContainer();
      PrimitiveModelEntity ret1 = new PrimitiveModelEntityImpl(ret0);
      return ret1;
    }
    public string getDisplayString()
    {
      return ((global::VelteLix.PrimitiveModelEntity)r).getDisplayString();
    }
    /// <summary>
    /// Reordering goes through r viewed as IListMove; the meaning and valid range of newPosition
    /// are decided there.
    /// </summary>
    public void move(string tag, int newPosition)
    {
      ((global::VelteLix.IListMove)r).move(tag, newPosition);
    }
  }

  #endregion MeshListImpl

}
