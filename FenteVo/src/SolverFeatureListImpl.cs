/*
 * Exposes a VelteLix solver feature list to COM by forwarding each call to the wrapped list in r.
 * Its members use r through three interfaces: the solver list itself for create and problemNames,
 * ModelEntityList<PropFeature> for the generic list operations, and ModelEntity or
 * PrimitiveModelEntity for metadata. move uses IListMove. create wraps its result as
 * SolverFeatureImpl, but get, copy and duplicate return PropFeatureImpl, so a feature fetched by
 * tag exposes fewer members than one just created. Optional-argument methods pick an overload from
 * runtime argument types and throw ArgumentException otherwise.
 */
using VelteLix;
using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace FenteVo
{
    /// <summary>
    /// With ClassInterfaceType.None, COM callers see only the members of the SolverFeatureList
    /// interface, so any member added here must also appear there to be reachable.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComVisible(true)]
    public class SolverFeatureListImpl : SolverFeatureList
    {
        /// <summary>
        /// Set once by the constructor and never replaced; a null list is not rejected here and
        /// fails at the first forwarded call.
        /// </summary>
        private VelteLix.SolverFeatureList r;

        /// <summary>
        /// Internal, so instances reach COM clients only through other wrappers, such as
        /// SolverFeatureImpl.feature().
        /// </summary>
        internal SolverFeatureListImpl(VelteLix.SolverFeatureList r)
        {
          this.r = r;
        }

    /// <summary>
    /// This is the only member that returns SolverFeatureImpl, which gives the caller the full
    /// solver-feature surface on the new item.
    /// </summary>
    public SolverFeature create(string tag, string type)
    {
      VelteLix.SolverFeature __result = (VelteLix.SolverFeature) r.create(tag, type);
      SolverFeature __result2 = new SolverFeatureImpl(__result);
      return __result2;
    }

    public string[] problemNames()
    {
      return (string[]) r.problemNames();
    }

    /// <summary>
    /// Goes through the generic list interface, as do copy, get, index, remove, size, tags and
    /// uniquetag; these work only if r implements ModelEntityList&lt;PropFeature&gt;.
    /// </summary>
    public void clear()
    {
      ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).clear();
    }

    /// <summary>
    /// With two strings and a Missing third argument, the two-argument copy is used; with three
    /// strings, the three-argument copy. A null or non-string argument in any position throws.
    /// </summary>
    public PropFeature copy([Optional]object o1, [Optional]object o2, [Optional]object o3)
    {
      if (o1 is System.String && o2 is System.String && o3 is System.Reflection.Missing)
      {
        VelteLix.PropFeature __result = (VelteLix.PropFeature) ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).copy((System.String)o1, (System.String)o2);
        PropFeature __result2 = new PropFeatureImpl(__result);
        return __result2;
      }
      if (o1 is System.String && o2 is System.String && o3 is System.String)
      {
        VelteLix.PropFeature __result = (VelteLix.PropFeature) ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).copy((System.String)o1, (System.String)o2, (System.String)o3);
        PropFeature __result2 = new PropFeatureImpl(__result);
        return __result2;
      }
      throw new System.ArgumentException("Invalid argument type for function: SolverFeatureList.copy");
    }

    public PropFeature copyTo(string newTag, string tag, string insertAfter)
    {
      VelteLix.PropFeature __result = (VelteLix.PropFeature) ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).copyTo(newTag, tag, insertAfter);
      PropFeature __result2 = new PropFeatureImpl(__result);
      return __result2;
    }

    public PropFeature duplicate(string newTag, string tag)
    {
      VelteLix.PropFeature __result = (VelteLix.PropFeature) ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).duplicate(newTag, tag);
      PropFeature __result2 = new PropFeatureImpl(__result);
      return __result2;
    }

    public PropFeature duplicateTo(string newTag, string tag, string insertAfter)
    {
      VelteLix.PropFeature __result = (VelteLix.PropFeature) ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).duplicateTo(newTag, tag, insertAfter);
      PropFeature __result2 = new PropFeatureImpl(__result);
      return __result2;
    }

    /// <summary>
    /// The result is wrapped as PropFeatureImpl, not SolverFeatureImpl, so solver members such as
    /// getVector are not reachable from it; the two wrappers are also never Equal, even for the
    /// same item.
    /// </summary>
    public PropFeature get(string tag)
    {
      VelteLix.PropFeature __result = (VelteLix.PropFeature) ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).get(tag);
      PropFeature __result2 = new PropFeatureImpl(__result);
      return __result2;
    }

    public int index(string tag)
    {
      return (int) ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).index(tag);
    }

    public void remove(string tag)
    {
      ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).remove(tag);
    }

    public int size()
    {
      return (int) ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).size();
    }

    public string[] tags()
    {
      return (string[]) ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).tags();
    }

    public string uniquetag(string tag)
    {
      return (string) ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).uniquetag(tag);
    }
  /// <summary>
  /// The metadata members mirror those of SolverFeatureImpl, but cast the list to ModelEntity and
  /// return ModelEntityImpl from setters.
  /// </summary>
  public ModelEntity active(bool flag)
    {
      VelteLix.ModelEntity __result = (VelteLix.ModelEntity) ((VelteLix.ModelEntity)r).active(flag);
      ModelEntity __result2 = new ModelEntityImpl(__result);
      return __result2;
    }

    public string get_author()
    {
      return (string) ((VelteLix.ModelEntity)r).author();
    }

    public ModelEntity author(string name)
    {
      VelteLix.ModelEntity __result = (VelteLix.ModelEntity) ((VelteLix.ModelEntity)r).author(name);
      ModelEntity __result2 = new ModelEntityImpl(__result);
      return __result2;
    }

    public string get_comments()
    {
      return (string) ((VelteLix.ModelEntity)r).comments();
    }

    public ModelEntity comments(string comment)
    {
      VelteLix.ModelEntity __result = (VelteLix.ModelEntity) ((VelteLix.ModelEntity)r).comments(comment);
      ModelEntity __result2 = new ModelEntityImpl(__result);
      return __result2;
    }

    public string dateCreated()
    {
      return (string) ((VelteLix.ModelEntity)r).dateCreated();
    }

    public string dateModified()
    {
      return (string) ((VelteLix.ModelEntity)r).dateModified();
    }

    /// <summary>
    /// An omitted argument arrives as Missing and selects the parameterless overload; null is
    /// neither Missing nor string, so it throws.
    /// </summary>
    public string docMarker([Optional]object o1)
    {
      if (o1 is System.Reflection.Missing)
      {
        return (string)((VelteLix.ModelEntity) r).docMarker();
      }
      if (o1 is System.String)
      {
        return (string)((VelteLix.ModelEntity) r).docMarker((System.String)o1);
      }
      throw new System.ArgumentException("Invalid argument type for function: SolverFeatureList.docMarker");
    }

    public string help([Optional]object o1)
    {
      if (o1 is System.Reflection.Missing)
      {
        return (string)((VelteLix.ModelEntity) r).help();
      }
      if (o1 is System.String)
      {
        return (string)((VelteLix.ModelEntity) r).help((System.String)o1);
      }
      throw new System.ArgumentException("Invalid argument type for function: SolverFeatureList.help");
    }

    public string icon()
    {
      return (string) ((VelteLix.ModelEntity)r).icon();
    }

    public bool isActive()
    {
      return (bool) ((VelteLix.ModelEntity)r).isActive();
    }

    public string get_label()
    {
      return (string) ((VelteLix.ModelEntity)r).label();
    }

    public ModelEntity label(string label)
    {
      VelteLix.ModelEntity __result = (VelteLix.ModelEntity) ((VelteLix.ModelEntity)r).label(label);
      ModelEntity __result2 = new ModelEntityImpl(__result);
      return __result2;
    }

    public string lastModifiedBy()
    {
      return (string) ((VelteLix.ModelEntity)r).lastModifiedBy();
    }

    public string get_model()
    {
      return (string) ((VelteLix.ModelEntity)r).model();
    }

    public ModelEntity model(string modelTag)
    {
      VelteLix.ModelEntity __result = (VelteLix.ModelEntity) ((VelteLix.ModelEntity)r).model(modelTag);
      ModelEntity __result2 = new ModelEntityImpl(__result);
      return __result2;
    }

    public string get_name()
    {
      return (string) ((VelteLix.ModelEntity)r).name();
    }

    public ModelEntity name(string arg0)
    {
      VelteLix.ModelEntity __result = (VelteLix.ModelEntity) ((VelteLix.ModelEntity)r).name(arg0);
      ModelEntity __result2 = new ModelEntityImpl(__result);
      return __result2;
    }

    public ModelEntity resetAuthor(string name)
    {
      VelteLix.ModelEntity __result = (VelteLix.ModelEntity) ((VelteLix.ModelEntity)r).resetAuthor(name);
      ModelEntity __result2 = new ModelEntityImpl(__result);
      return __result2;
    }

    public string scope()
    {
      return (string) ((VelteLix.ModelEntity)r).scope();
    }

    public string get_tag()
    {
      return (string) ((VelteLix.ModelEntity)r).tag();
    }

    public ModelEntity tag(string tag)
    {
      VelteLix.ModelEntity __result = (VelteLix.ModelEntity) ((VelteLix.ModelEntity)r).tag(tag);
      ModelEntity __result2 = new ModelEntityImpl(__result);
      return __result2;
    }

    public long timeCreated()
    {
      return (long) ((VelteLix.ModelEntity)r).timeCreated();
    }

    public long timeModified()
    {
      return (long) ((VelteLix.ModelEntity)r).timeModified();
    }

    public string get_version()
    {
      return (string) ((VelteLix.ModelEntity)r).version();
    }

    public ModelEntity version(string version)
    {
      VelteLix.ModelEntity __result = (VelteLix.ModelEntity) ((VelteLix.ModelEntity)r).version(version);
      ModelEntity __result2 = new ModelEntityImpl(__result);
      return __result2;
    }

    public override string ToString()
    {
      return (string)((object) r).ToString();
    }

    public override int GetHashCode()
    {
      return (int)((object) r).GetHashCode();
    }

    /// <summary>
    /// Equal only to another SolverFeatureListImpl wrapping an equal list; null or any other
    /// wrapper type returns false.
    /// </summary>
    public override bool Equals(object obj)
    {
      SolverFeatureListImpl x = obj as SolverFeatureListImpl;
      if (x == null)
      {
          return false;
      }
      return (bool)((object) r).Equals(x.r);
    }

    public PrimitiveModelEntity getContainer()
    {
      VelteLix.PrimitiveModelEntity __result = (VelteLix.PrimitiveModelEntity) ((VelteLix.PrimitiveModelEntity)r).getContainer();
      PrimitiveModelEntity __result2 = new PrimitiveModelEntityImpl(__result);
      return __result2;
    }

    public string getDisplayString()
    {
      return (string) ((VelteLix.PrimitiveModelEntity)r).getDisplayString();
    }

    /// <summary>
    /// Uses a fourth cast, to IListMove, so this fails with InvalidCastException if the wrapped
    /// list does not implement it, even though the other list operations still work.
    /// </summary>
    public void move(string tag, int newPosition)
    {
      ((VelteLix.IListMove)r).move(tag, newPosition);
    }
    }
}
