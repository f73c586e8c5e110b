/*
 * Wraps one VelteLix.ResultFeatureList for COM clients and forwards each call to it. create hands
 * new children back as ResultFeatureImpl, while the list operations cast r to
 * VelteLix.ModelEntityList<VelteLix.PropFeature> and return PropFeatureImpl wrappers. The
 * model-entity, container and move members likewise cast r to VelteLix.ModelEntity,
 * VelteLix.PrimitiveModelEntity and VelteLix.IListMove on each call, and a failed cast throws
 * InvalidCastException.
 */
using RalriTro;
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace FenteVo
{
  /// <summary>
  /// As with ResultFeatureImpl, COM sees only the implemented interfaces, here ResultFeatureList.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  [ComVisible(true)]
  public class ResultFeatureListImpl : ResultFeatureList
  {
    /// <summary>
    /// The wrapped list, also used by ToString, GetHashCode and Equals, so two wrappers around the
    /// same list compare equal.
    /// </summary>
    private VelteLix.ResultFeatureList r;

    internal ResultFeatureListImpl(VelteLix.ResultFeatureList r)
    {
      this.r = r;
    }

    /// <summary>
    /// Calls r on its own type rather than through the list cast the other members use, and wraps
    /// the new child as a ResultFeatureImpl with the full result-feature surface.
    /// </summary>
    public  ResultFeature create(string tag, string type)
    {VelteLix.ResultFeature ret = r.create(tag, type);
ResultFeature ret2 = new ResultFeatureImpl(ret);return ret2;

    }

    /// <summary>
    /// clear goes through the same ModelEntityList cast as the other list members.
    /// </summary>
    public  void clear()
    {((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).clear();


    }

    /// <summary>
    /// Two strings select the two-argument copy and a third string selects the three-argument
    /// overload; a missing second argument or a non-string in any position reaches the
    /// ArgumentException below.
    /// </summary>
    public  PropFeature copy([Optional]object o1, [Optional]object o2, [Optional]object o3)
    {
      if (o1 is string && o2 is string && o3 is System.Reflection.Missing)
      {
        VelteLix.PropFeature ret = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).copy(
          (string)o1,(string)o2);
        PropFeature ret2 = new PropFeatureImpl(ret);return ret2;
      }

      if (o1 is string && o2 is string && o3 is string)
      {
        VelteLix.PropFeature ret = ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).copy(
          (string)o1,(string)o2,(string)o3);
        PropFeature ret2 = new PropFeatureImpl(ret);return ret2;
      }

      throw new ArgumentException("Invalid argument type for function: ResultFeatureList.copy"
      );
    }

    /// <summary>
    /// copyTo and duplicateTo forward insertAfter unchanged to the wrapped overloads.
    /// </summary>
    public  PropFeature copyTo(string newTag ,string tag ,string insertAfter)
    {VelteLix.PropFeature ret =  ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).copyTo( newTag, tag, insertAfter);
PropFeature ret2 = new PropFeatureImpl(ret);return ret2;

    }

    public  PropFeature duplicate(string newTag ,string tag)
    {VelteLix.PropFeature ret =  ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).duplicate( newTag, tag);
PropFeature ret2 = new PropFeatureImpl(ret);return ret2;

    }

    public  PropFeature duplicateTo(string newTag ,string tag ,string insertAfter)
    {VelteLix.PropFeature ret =  ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).duplicateTo( newTag, tag, insertAfter);
PropFeature ret2 = new PropFeatureImpl(ret);return ret2;

    }

    /// <summary>
    /// Elements come back as PropFeatureImpl, not ResultFeatureImpl, because the cast list returns
    /// VelteLix.PropFeature; result members for a child are reached through
    /// ResultFeatureImpl.get_feature.
    /// </summary>
    public  PropFeature get(string tag)
    {VelteLix.PropFeature ret =  ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).get( tag);
PropFeature ret2 = new PropFeatureImpl(ret);return ret2;

    }

    public  int index(string tag)
    {
      return ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).index(tag);
    }

    public  void remove(string tag)
    {((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).remove(tag);


    }

    /// <summary>
    /// size and tags query the wrapped list on every call, so they reflect changes made through
    /// create, copy or remove.
    /// </summary>
    public  int size()
    {
      return ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).size();
    }

    public  string[] tags()
    {
      return ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).tags();
    }

    public  string uniquetag(string tag)
    {
      return ((VelteLix.ModelEntityList<VelteLix.PropFeature>)r).uniquetag(tag);
    }

    /// <summary>
    /// These ModelEntity members mirror those of ResultFeatureImpl: setters return new
    /// ModelEntityImpl wrappers, and the get_ methods call the no-argument overloads.
    /// </summary>
    public  ModelEntity active(bool flag)
    {VelteLix.ModelEntity ret =  ((VelteLix.ModelEntity)r).active( flag);
ModelEntity ret2 = new ModelEntityImpl(ret);return ret2;

    }

    public  string get_author()
    {
      return ((VelteLix.ModelEntity)r).author();
    }

    public  ModelEntity author(string name)
    {VelteLix.ModelEntity ret =  ((VelteLix.ModelEntity)r).author( name);
ModelEntity ret2 = new ModelEntityImpl(ret);return ret2;

    }

    public  string get_comments()
    {
      return ((VelteLix.ModelEntity)r).comments();
    }

    public  ModelEntity comments(string comment)
    {VelteLix.ModelEntity ret =  ((VelteLix.ModelEntity)r).comments( comment);
ModelEntity ret2 = new ModelEntityImpl(ret);return ret2;

    }

    public  string dateCreated()
    {
      return ((VelteLix.ModelEntity)r).dateCreated();
    }

    public  string dateModified()
    {
      return ((VelteLix.ModelEntity)r).dateModified();
    }

    /// <summary>
    /// Missing selects the no-argument docMarker and a string selects the one-argument form; help
    /// below dispatches the same way.
    /// </summary>
    public  string docMarker([Optional]object o1)
    {
      if (o1 is System.Reflection.Missing)
      {
        return ((VelteLix.ModelEntity)r).docMarker();
      }

      if (o1 is string)
      {
        return ((VelteLix.ModelEntity)r).docMarker((string)o1);
      }

      throw new ArgumentException("Invalid argument type for function: ResultFeatureList.docMarker"
      );
    }

    public  string help([Optional]object o1)
    {
      if (o1 is System.Reflection.Missing)
      {
        return ((VelteLix.ModelEntity)r).help();
      }

      if (o1 is string)
      {
        return ((VelteLix.ModelEntity)r).help((string)o1);
      }

      throw new ArgumentException("Invalid argument type for function: ResultFeatureList.help"
      );
    }

    public  string icon()
    {
      return ((VelteLix.ModelEntity)r).icon();
    }

    public  bool isActive()
    {
      return ((VelteLix.ModelEntity)r).isActive();
    }

    public  string get_label()
    {
      return ((VelteLix.ModelEntity)r).label();
    }

    public  ModelEntity label(string label)
    {VelteLix.ModelEntity ret =  ((VelteLix.ModelEntity)r).label( label);
ModelEntity ret2 = new ModelEntityImpl(ret);return ret2;

    }

    public  string lastModifiedBy()
    {
      return ((VelteLix.ModelEntity)r).lastModifiedBy();
    }

    public  string get_model()
    {
      return ((VelteLix.ModelEntity)r).model();
    }

    public  ModelEntity model(string modelTag)
    {VelteLix.ModelEntity ret =  ((VelteLix.ModelEntity)r).model( modelTag);
ModelEntity ret2 = new ModelEntityImpl(ret);return ret2;

    }

    public  string get_name()
    {
      return ((VelteLix.ModelEntity)r).name();
    }

    public  ModelEntity name(string arg0)
    {VelteLix.ModelEntity ret =  ((VelteLix.ModelEntity)r).name( arg0);
ModelEntity ret2 = new ModelEntityImpl(ret);return ret2;

    }

    public  ModelEntity resetAuthor(string name)
    {VelteLix.ModelEntity ret =  ((VelteLix.ModelEntity)r).resetAuthor( name);
ModelEntity ret2 = new ModelEntityImpl(ret);return ret2;

    }

    public  string scope()
    {
      return ((VelteLix.ModelEntity)r).scope();
    }

    public  string get_tag()
    {
      return ((VelteLix.ModelEntity)r).tag();
    }

    public  ModelEntity tag(string tag)
    {VelteLix.ModelEntity ret =  ((VelteLix.ModelEntity)r).tag( tag);
ModelEntity ret2 = new ModelEntityImpl(ret);return ret2;

    }

    public  long timeCreated()
    {
      return ((VelteLix.ModelEntity)r).timeCreated();
    }

    public  long timeModified()
    {
      return ((VelteLix.ModelEntity)r).timeModified();
    }

    public  string get_version()
    {
      return ((VelteLix.ModelEntity)r).version();
    }

    public  ModelEntity version(string version)
    {VelteLix.ModelEntity ret =  ((VelteLix.ModelEntity)r).version( version);
ModelEntity ret2 = new ModelEntityImpl(ret);return ret2;

    }

    public override string ToString()
    {
      return r.ToString();
    }

    public override int GetHashCode()
    {
      return r.GetHashCode();
    }

    /// <summary>
    /// Equal only to another ResultFeatureListImpl whose wrapped list is equal by its own Equals;
    /// null and other wrapper types give false.
    /// </summary>
    public override bool Equals(object obj)
    {
      ResultFeatureListImpl o = obj as ResultFeatureListImpl;
      if (o == null)
      {
        return false;
      }

      return r.Equals(o.r);
    }

    /// <summary>
    /// Casts r to VelteLix.PrimitiveModelEntity and wraps its container in
    /// PrimitiveModelEntityImpl.
    /// </summary>
    public  PrimitiveModelEntity getContainer()
    {VelteLix.PrimitiveModelEntity ret =  ((VelteLix.PrimitiveModelEntity)r).getContainer();
PrimitiveModelEntity ret2 = new PrimitiveModelEntityImpl(ret);
return ret2;

    }

    public  string getDisplayString()
    {
      return ((VelteLix.PrimitiveModelEntity)r).getDisplayString();
    }

    /// <summary>
    /// Casts r to VelteLix.IListMove and forwards tag and newPosition unchecked.
    /// </summary>
    public  void move(string tag ,int newPosition)
    {((VelteLix.IListMove)r).move(tag,newPosition);


    }

  }
}
