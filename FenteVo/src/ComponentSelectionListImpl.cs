/*
 * Makes a VelteLix ComponentSelectionList usable from COM by keeping it in r and forwarding each
 * call to it. VelteLix SelectionFeature, ModelEntity and PrimitiveModelEntity results are returned
 * inside newly allocated FenteVo Impl wrappers. Strings, ints, longs, booleans and string arrays
 * are returned exactly as the wrapped list produced them. Where a COM caller may omit arguments,
 * [Optional] object parameters are inspected at run time, and System.Reflection.Missing marks an
 * absent argument when choosing between the underlying overloads. ToString, GetHashCode and Equals
 * also go through r.
 */
using System.Runtime.InteropServices;
using VelteLix;

namespace FenteVo
{
  [ClassInterface(ClassInterfaceType.None)]
  [ComVisible(true)]
  public class ComponentSelectionListImpl : ComponentSelectionList
  {
    /// <summary>
    /// The only state. It is assigned once in the constructor, and every member reads it without a
    /// null check.
    /// </summary>
    private VelteLix.ComponentSelectionList r;

    /// <summary>
    /// Internal, so code outside this assembly cannot create the wrapper.
    /// </summary>
    internal ComponentSelectionListImpl(VelteLix.ComponentSelectionList r)
    {
      this.r = r;
    }
  
    /// <summary>
    /// One string selects the one-argument create and two strings select the two-argument create.
    /// For example, create("a") leaves o2 as Missing and takes the first branch, while create("a",
    /// "b") takes the second.
    /// </summary>
    public SelectionFeature create([Optional] object o1, [Optional] object o2)
    {
      // Testing o2 for Missing keeps a two-string call from falling into the one-argument overload
      // and silently dropping its second string.
      if (o1 is string && o2 is System.Reflection.Missing)
      {
        VelteLix.SelectionFeature o_res = this.r.create((string) o1);
        SelectionFeature o_res_com = new SelectionFeatureImpl(o_res);
        return o_res_com;
      }
      else if (o1 is string && o2 is string)
      {
        VelteLix.SelectionFeature o_res = this.r.create((string) o1, (string) o2);
        SelectionFeature o_res_com = new SelectionFeatureImpl(o_res);
        return o_res_com;
      }
      // Reached when o1 is null, missing or not a string, or when o2 is present but not a string.
      throw new System.ArgumentException("Invalid argument type for function: ComponentSelectionList.create");
    }

    public void clear()
    {
      this.r.clear();
    }

    /// <summary>
    /// Dispatches like create, but on three slots: two strings with o3 Missing go to the
    /// two-argument copy, and three strings go to the three-argument copy.
    /// </summary>
    public SelectionFeature copy([Optional] object o1, [Optional] object o2, [Optional] object o3)
    {
      if (o1 is string && o2 is string && o3 is System.Reflection.Missing)
      {
        VelteLix.SelectionFeature o_res = this.r.copy((string) o1, (string) o2);
        SelectionFeature o_res_com = new SelectionFeatureImpl(o_res);
        return o_res_com;
      }
      else if (o1 is string && o2 is string && o3 is string)
      {
        VelteLix.SelectionFeature o_res = this.r.copy((string) o1, (string) o2, (string) o3);
        SelectionFeature o_res_com = new SelectionFeatureImpl(o_res);
        return o_res_com;
      }
      // Reached when o1 or o2 is not a string, or when o3 is neither Missing nor a string.
      throw new System.ArgumentException("Invalid argument type for function: ComponentSelectionList.copy");
    }

    public SelectionFeature copyTo(string newTag, string tag, string insertAfter)
    {
      VelteLix.SelectionFeature o_res = this.r.copyTo(newTag, tag, insertAfter);
      SelectionFeature o_res_com = new SelectionFeatureImpl(o_res);
      return o_res_com;
    }

    /// <summary>
    /// Every result is wrapped in a new SelectionFeatureImpl, so the caller never receives a null
    /// reference from this method.
    /// </summary>
    public SelectionFeature duplicate(string newTag, string tag)
    {
      VelteLix.SelectionFeature o_res = this.r.duplicate(newTag, tag);
      SelectionFeature o_res_com = new SelectionFeatureImpl(o_res);
      return o_res_com;
    }

    public SelectionFeature duplicateTo(string newTag, string tag, string insertAfter)
    {
      VelteLix.SelectionFeature o_res = this.r.duplicateTo(newTag, tag, insertAfter);
      SelectionFeature o_res_com = new SelectionFeatureImpl(o_res);
      return o_res_com;
    }

    /// <summary>
    /// A fresh wrapper is made per call, so repeated lookups of one tag yield separate
    /// SelectionFeatureImpl objects.
    /// </summary>
    public SelectionFeature get(string tag)
    {
      VelteLix.SelectionFeature o_res = this.r.get(tag);
      SelectionFeature o_res_com = new SelectionFeatureImpl(o_res);
      return o_res_com;
    }

    public int index(string tag)
    {
      return this.r.index(tag);
    }

    public void remove(string tag)
    {
      this.r.remove(tag);
    }

    public int size()
    {
      return this.r.size();
    }

    public string[] tags()
    {
      return this.r.tags();
    }

    public string uniquetag(string tag)
    {
      return this.r.uniquetag(tag);
    }

    /// <summary>
    /// Gives back the wrapped call's ModelEntity result in a new ModelEntityImpl, not this
    /// selection list wrapper.
    /// </summary>
    public ModelEntity active(bool flag)
    {
      VelteLix.ModelEntity o_res = this.r.active(flag);
      ModelEntity o_res_com = new ModelEntityImpl(o_res);
      return o_res_com;
    }

    /// <summary>
    /// Named get_author so the zero-argument read stays distinct from author(name). The comments,
    /// label, model, name, tag and version members are split the same way.
    /// </summary>
    public string get_author()
    {
      return this.r.author();
    }

    public ModelEntity author(string name)
    {
      VelteLix.ModelEntity o_res = this.r.author(name);
      ModelEntity o_res_com = new ModelEntityImpl(o_res);
      return o_res_com;
    }

    public string get_comments()
    {
      return this.r.comments();
    }

    public ModelEntity comments(string comment)
    {
      VelteLix.ModelEntity o_res = this.r.comments(comment);
      ModelEntity o_res_com = new ModelEntityImpl(o_res);
      return o_res_com;
    }

    public string dateCreated()
    {
      return this.r.dateCreated();
    }

    public string dateModified()
    {
      return this.r.dateModified();
    }

    /// <summary>
    /// A missing argument calls docMarker() and a string calls docMarker(string). Null fails both
    /// type tests and throws.
    /// </summary>
    public string docMarker([Optional] object o1)
    {
      if (o1 is System.Reflection.Missing)
      {
        return this.r.docMarker();
      }
      else if (o1 is string)
      {
        return this.r.docMarker((string) o1);
      }
      throw new System.ArgumentException("Invalid argument type for function: ComponentSelectionList.docMarker");
    }

    /// <summary>
    /// Uses the same Missing-or-string dispatch as docMarker, with its own exception message.
    /// </summary>
    public string help([Optional] object o1)
    {
      if (o1 is System.Reflection.Missing)
      {
        return this.r.help();
      }
      else if (o1 is string)
      {
        return this.r.help((string) o1);
      }
      throw new System.ArgumentException("Invalid argument type for function: ComponentSelectionList.help");
    }

    public string icon()
    {
      return this.r.icon();
    }

    public bool isActive()
    {
      return this.r.isActive();
    }

    public string get_label()
    {
      return this.r.label();
    }

    public ModelEntity label(string label)
    {
      VelteLix.ModelEntity o_res = this.r.label(label);
      ModelEntity o_res_com = new ModelEntityImpl(o_res);
      return o_res_com;
    }

    public string lastModifiedBy()
    {
      return this.r.lastModifiedBy();
    }

    public string get_model()
    {
      return this.r.model();
    }

    public ModelEntity model(string modelTag)
    {
      VelteLix.ModelEntity o_res = this.r.model(modelTag);
      ModelEntity o_res_com = new ModelEntityImpl(o_res);
      return o_res_com;
    }

    public string get_name()
    {
      return this.r.name();
    }

    public ModelEntity name(string arg0)
    {
      VelteLix.ModelEntity o_res = this.r.name(arg0);
      ModelEntity o_res_com = new ModelEntityImpl(o_res);
      return o_res_com;
    }

    /// <summary>
    /// Like the other one-argument setters, this wraps the returned ModelEntity anew on each call.
    /// </summary>
    public ModelEntity resetAuthor(string name)
    {
      VelteLix.ModelEntity o_res = this.r.resetAuthor(name);
      ModelEntity o_res_com = new ModelEntityImpl(o_res);
      return o_res_com;
    }

    public string scope()
    {
      return this.r.scope();
    }

    public string get_tag()
    {
      return this.r.tag();
    }

    public ModelEntity tag(string tag)
    {
      VelteLix.ModelEntity o_res = this.r.tag(tag);
      ModelEntity o_res_com = new ModelEntityImpl(o_res);
      return o_res_com;
    }

    public long timeCreated()
    {
      return this.r.timeCreated();
    }

    public long timeModified()
    {
      return this.r.timeModified();
    }

    public string get_version()
    {
      return this.r.version();
    }

    public ModelEntity version(string version)
    {
      VelteLix.ModelEntity o_res = this.r.version(version);
      ModelEntity o_res_com = new ModelEntityImpl(o_res);
      return o_res_com;
    }

    /// <summary>
    /// Delegates to r, so the text is whatever the wrapped list reports.
    /// </summary>
    public override string ToString()
    {
      return this.r.ToString();
    }

    public override int GetHashCode()
    {
      return this.r.GetHashCode();
    }

    /// <summary>
    /// The cast rejects null and every other type with false, so equality holds only between two
    /// ComponentSelectionListImpl objects whose wrapped lists are equal. GetHashCode above uses r
    /// as well, which keeps equal wrappers hashing alike.
    /// </summary>
    public override bool Equals(object obj)
    {
      ComponentSelectionListImpl obj_com = obj as ComponentSelectionListImpl;
      if (obj_com == null)
      {
        return false;
      }
      return this.r.Equals(obj_com.r);
    }

    /// <summary>
    /// The container is wrapped in a new PrimitiveModelEntityImpl each time.
    /// </summary>
    public PrimitiveModelEntity getContainer()
    {
      VelteLix.PrimitiveModelEntity o_res = this.r.getContainer();
      PrimitiveModelEntity o_res_com = new PrimitiveModelEntityImpl(o_res);
      return o_res_com;
    }

    public string getDisplayString()
    {
      return this.r.getDisplayString();
    }

    /// <summary>
    /// This wrapper does no range check on newPosition, so the caller sees whatever the wrapped
    /// list does with an out-of-range value.
    /// </summary>
    public void move(string tag, int newPosition)
    {
      this.r.move(tag, newPosition);
    }
  }
}
