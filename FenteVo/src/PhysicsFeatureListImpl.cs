/*
 * Wraps a VelteLix list of physics features for COM clients, forwarding each call to the inner
 * list. List operations go through a cast to ModelEntityList<PhysicsFeature>, entity metadata
 * through a cast to ModelEntity, and reordering through a cast to IListMove. Features returned by
 * the list come back in new PhysicsFeatureImpl wrappers, and setter-style calls come back in
 * ModelEntityImpl wrappers. Optional object arguments are dispatched by runtime type in the same
 * way as in PhysicsFeatureImpl.
 */
using System;
using System.Runtime.InteropServices;
using VelteLix;

namespace FenteVo
{
  [ComVisible(true)]
  [ClassInterface(ClassInterfaceType.None)]
  public class PhysicsFeatureListImpl : PhysicsFeatureList
  {
    #region outer object
    /// <summary>
    /// The wrapped inner list. It is set once by the constructor and used by every member.
    /// </summary>
    private VelteLix.PhysicsPkg.PhysicsFeatureList r;

    /// <summary>
    /// Internal, so instances come from code in this assembly, such as
    /// PhysicsFeatureImpl.feature(). The argument is not checked for null.
    /// </summary>
    internal PhysicsFeatureListImpl(VelteLix.PhysicsPkg.PhysicsFeatureList r)
    {
      this.r = r;
    }
    #endregion

    #region interface PhysicsFeatureList
    /// <summary>
    /// Same dispatch as PhysicsFeatureImpl.create. Two strings call the two-argument inner create,
    /// and a third int or short argument adds a position passed as int. Any other combination,
    /// including null, throws ArgumentException.
    /// </summary>
    public PhysicsFeature create([Optional]object o1, [Optional]object o2, [Optional]object o3)
  {
      if (o1 is string && o2 is string && o3 is System.Reflection.Missing)
      {
        VelteLix.PhysicsPkg.PhysicsFeature rr;
        PhysicsFeature res;
        rr = r.create((string)o1, (string)o2);
        res = new PhysicsFeatureImpl(rr);
        return res;
      }
      if (o1 is string && o2 is string && (o3 is int || o3 is short))
      {
        VelteLix.PhysicsPkg.PhysicsFeature rr;
        PhysicsFeature res;
        rr = r.create((string)o1, (string)o2, Convert.ToInt32(o3));
        res = new PhysicsFeatureImpl(rr);
        return res;
      }
      throw new System.ArgumentException("Invalid argument type for function: PhysicsFeatureList.create");
  }
    /// <summary>
    /// The field type does not expose the generic list operations directly, so each one casts r to
    /// ModelEntityList&lt;PhysicsFeature&gt;. The cast throws InvalidCastException if r is not that
    /// type.
    /// </summary>
    public void clear()
  {
      ((VelteLix.ModelEntityList<VelteLix.PhysicsPkg.PhysicsFeature>)this.r).clear();
  }
    /// <summary>
    /// Two strings call the two-argument inner copy. A third string selects the three-argument
    /// overload. A missing or non-string first or second argument throws.
    /// </summary>
    public PhysicsFeature copy([Optional]object o1, [Optional]object o2, [Optional]object o3)
  {
      if (o1 is string && o2 is string && o3 is System.Reflection.Missing)
      {
        VelteLix.PhysicsPkg.PhysicsFeature rr;
        PhysicsFeature res;
        rr = ((VelteLix.ModelEntityList<VelteLix.PhysicsPkg.PhysicsFeature>)this.r).copy((string)o1, (string)o2);
        res = new PhysicsFeatureImpl(rr);
        return res;
      }
      if (o1 is string && o2 is string && o3 is string)
      {
        VelteLix.PhysicsPkg.PhysicsFeature rr;
        PhysicsFeature res;
        rr = ((VelteLix.ModelEntityList<VelteLix.PhysicsPkg.PhysicsFeature>)r).copy((string)o1, (string)o2, (string)o3);
        res = new PhysicsFeatureImpl(rr);
        return res;
      }
      throw new System.ArgumentException("Invalid argument type for function: PhysicsFeatureList.copy");
  }
    /// <summary>
    /// Unlike copy, this takes all three strings as typed parameters, so no runtime dispatch
    /// happens here.
    /// </summary>
    public PhysicsFeature copyTo(string newTag, string tag, string insertAfter)
  {
      PhysicsFeature res;
      VelteLix.PhysicsPkg.PhysicsFeature rr;
      rr = ((VelteLix.ModelEntityList<VelteLix.PhysicsPkg.PhysicsFeature>)this.r).copyTo(newTag, tag, insertAfter);
      res = new PhysicsFeatureImpl(rr);
    return res;
  }
    /// <summary>
    /// Wraps the inner duplicate in a new PhysicsFeatureImpl. duplicateTo and get below wrap their
    /// results the same way, without a null check.
    /// </summary>
    public PhysicsFeature duplicate(string newTag, string tag)
  {
      PhysicsFeature res;
      VelteLix.PhysicsPkg.PhysicsFeature rr;
      rr = ((VelteLix.ModelEntityList<VelteLix.PhysicsPkg.PhysicsFeature>)r).duplicate(newTag, tag);
      res = new PhysicsFeatureImpl(rr);
    return res;
  }
    public PhysicsFeature duplicateTo(string newTag, string tag, string insertAfter)
  {
      PhysicsFeature res;
      VelteLix.PhysicsPkg.PhysicsFeature rr;
      rr = ((VelteLix.ModelEntityList<VelteLix.PhysicsPkg.PhysicsFeature>)r).duplicateTo(newTag, tag, insertAfter);
      res = new PhysicsFeatureImpl(rr);
    return res;
  }
    public PhysicsFeature get(string tag)
  {
      PhysicsFeature res;
      VelteLix.PhysicsPkg.PhysicsFeature rr;
      rr = ((VelteLix.ModelEntityList<VelteLix.PhysicsPkg.PhysicsFeature>)r).get(tag);
      res = new PhysicsFeatureImpl(rr);
    return res;
  }
    /// <summary>
    /// Returns the inner list's index for the tag unchanged, with no wrapping.
    /// </summary>
    public int index(string tag)
  {
      return ((VelteLix.ModelEntityList<VelteLix.PhysicsPkg.PhysicsFeature>)r).index(tag);
  }
    public void @remove(string tag)
  {
      ((VelteLix.ModelEntityList<VelteLix.PhysicsPkg.PhysicsFeature>)r).remove(tag);
  }
    public int size()
  {
      return ((VelteLix.ModelEntityList<VelteLix.PhysicsPkg.PhysicsFeature>)this.r).size();
  }
    public string[] tags()
  {
      return ((VelteLix.ModelEntityList<VelteLix.PhysicsPkg.PhysicsFeature>)this.r).tags();
  }
    /// <summary>
    /// Forwards the tag to the inner list and returns its string result unchanged.
    /// </summary>
    public string uniquetag(string tag)
  {
      return ((VelteLix.ModelEntityList<VelteLix.PhysicsPkg.PhysicsFeature>)this.r).uniquetag(tag);
  }
    #endregion

    #region interface ModelEntity
    /// <summary>
    /// Same forwarding as the ModelEntity region of PhysicsFeatureImpl. Getters return raw values,
    /// and setters wrap their result as a ModelEntityImpl.
    /// </summary>
    public ModelEntity active(bool flag)
  {
      ModelEntity res;
      VelteLix.ModelEntity rr;
      rr = ((VelteLix.ModelEntity)this.r).active(flag);
      res = new ModelEntityImpl(rr);
    return res;
  }
    public string get_author()
  {
      return ((VelteLix.ModelEntity)r).author();
  }
    public ModelEntity author(string name)
  {
      ModelEntity res;
      VelteLix.ModelEntity rr;
      rr = ((VelteLix.ModelEntity)r).author(name);
      res = new ModelEntityImpl(rr);
    return res;
  }
    public string get_comments()
  {
      return ((VelteLix.ModelEntity)r).comments();
  }
    public ModelEntity comments(string comment)
  {
      ModelEntity res;
      VelteLix.ModelEntity rr;
      rr = ((VelteLix.ModelEntity)r).comments(comment);
      res = new ModelEntityImpl(rr);
    return res;
  }
    public string dateCreated()
  {
      return ((VelteLix.ModelEntity)this.r).dateCreated();
  }
    public string dateModified()
  {
      return ((VelteLix.ModelEntity)this.r).dateModified();
  }
    /// <summary>
    /// A missing argument calls the parameterless inner docMarker. A string calls the overload that
    /// takes a string. Null or any other type throws. help below follows the same rule.
    /// </summary>
    public string docMarker([Optional]object o1)
  {
      if (o1 is System.Reflection.Missing)
      {
        return ((VelteLix.ModelEntity)r).docMarker();
      }
      if (o1 is string)
      {
        return ((VelteLix.ModelEntity)r).docMarker((string)o1);
      }
      throw new System.ArgumentException("Invalid argument type for function: PhysicsFeatureList.docMarker");
  }
    public string help([Optional]object o1)
  {
      if (o1 is System.Reflection.Missing)
      {
        return ((VelteLix.ModelEntity)r).help();
      }
      if (o1 is string)
      {
        return ((VelteLix.ModelEntity)r).help((string)o1);
      }
      throw new System.ArgumentException("Invalid argument type for function: PhysicsFeatureList.help");
  }
    public string icon()
  {
      return ((VelteLix.ModelEntity)r).icon();
  }
    public bool isActive()
  {
      return ((VelteLix.ModelEntity)r).isActive();
  }
    public string get_label()
  {
      return ((VelteLix.ModelEntity)r).label();
  }
    public ModelEntity label(string label)
  {
      ModelEntity res;
      VelteLix.ModelEntity rr;
      rr = ((VelteLix.ModelEntity)r).label(label);
      res = new ModelEntityImpl(rr);
    return res;
  }
    public string lastModifiedBy()
  {
      return ((VelteLix.ModelEntity)r).lastModifiedBy();
  }
    public string get_model()
  {
      return ((VelteLix.ModelEntity)r).model();
  }
    public ModelEntity model(string modelTag)
  {
      ModelEntity res;
      VelteLix.ModelEntity rr;
      rr = ((VelteLix.ModelEntity)r).model(modelTag);
      res = new ModelEntityImpl(rr);
    return res;
  }
    public string get_name()
  {
      return ((VelteLix.ModelEntity)r).name();
  }
    public ModelEntity name(string @arg0)
  {
      ModelEntity res;
      VelteLix.ModelEntity rr;
      rr = ((VelteLix.ModelEntity)r).name(@arg0);
      res = new ModelEntityImpl(rr);
    return res;
  }
    public ModelEntity resetAuthor(string name)
  {
      ModelEntity res;
      VelteLix.ModelEntity rr;
      rr = ((VelteLix.ModelEntity)r).resetAuthor(name);
      res = new ModelEntityImpl(rr);
    return res;
  }
    public string scope()
  {
      return ((VelteLix.ModelEntity)r).scope();
  }
    public string get_tag()
  {
      return ((VelteLix.ModelEntity)r).tag();
  }
    public ModelEntity tag(string tag)
  {
      ModelEntity res;
      VelteLix.ModelEntity rr;
      rr = ((VelteLix.ModelEntity)r).tag(tag);
      res = new ModelEntityImpl(rr);
    return res;
  }
    public long timeCreated()
  {
      return ((VelteLix.ModelEntity)this.r).timeCreated();
  }
    public long timeModified()
  {
      return ((VelteLix.ModelEntity)this.r).timeModified();
  }
    public string get_version()
  {
      return ((VelteLix.ModelEntity)r).version();
  }
    public ModelEntity version(string version)
  {
      ModelEntity res;
      VelteLix.ModelEntity rr;
      rr = ((VelteLix.ModelEntity)r).version(version);
      res = new ModelEntityImpl(rr);
    return res;
  }
    #endregion

    #region Function object
    public override string ToString()
  {
      return r.ToString();
  }

    public override int GetHashCode()
  {
      return r.GetHashCode();
  }

    /// <summary>
    /// Two list wrappers are equal when their inner lists are equal. Null or a
    /// non-PhysicsFeatureListImpl argument gives false. GetHashCode above uses the inner hash,
    /// which keeps the two consistent.
    /// </summary>
    public override bool Equals(object obj)
  {
      PhysicsFeatureListImpl comobj;
      comobj = obj as PhysicsFeatureListImpl;
      if (comobj == null)
      {
          return (false);
      }
      return (r.Equals(comobj.r));
  }
    #endregion

    public PrimitiveModelEntity getContainer()
  {
      PrimitiveModelEntity res;
      VelteLix.PrimitiveModelEntity rr;
      rr = ((VelteLix.PrimitiveModelEntity)this.r).getContainer();
      res = new PrimitiveModelEntityImpl(rr);
    return res;
  }
    public string getDisplayString()
  {
      return ((VelteLix.PrimitiveModelEntity)this.r).getDisplayString();
  }
    /// <summary>
    /// newPosition is a typed int, so no int-or-short dispatch is needed. The call goes through a
    /// cast to IListMove, which throws InvalidCastException if the inner list does not implement
    /// it.
    /// </summary>
    public void move(string tag, int newPosition)
    {
      ((VelteLix.IListMove)this.r).move(tag, newPosition);
    }
  }
}
