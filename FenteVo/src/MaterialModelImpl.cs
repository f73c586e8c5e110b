/*
 * Gives COM clients access to one VelteLix.MaterialModel by forwarding every call to it. Reads
 * return strings, arrays, or fresh list and entity wrappers such as FeatureInfoListImpl and
 * FunctionFeatureImpl, built anew on each call. Parameter writes go through set. It picks one of
 * six wrapped overloads from the runtime types of three optional object arguments, because COM
 * interfaces do not support overloading. Equality and hashing are delegated to the wrapped model.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;

namespace FenteVo {
/// <summary>
/// COM-visible wrapper over a VelteLix.MaterialModel; each mutator returns a fresh
/// MaterialModelImpl around the value the wrapped model returns, so callers can chain calls but
/// must not rely on wrapper identity.
/// </summary>
[ClassInterface(ClassInterfaceType.None)]
[System.Runtime.InteropServices.ComVisible(true)]
public class MaterialModelImpl : MaterialModel
{

  /// <summary>
  /// Wrapped model, set once by the internal constructor and not null-checked.
  /// </summary>
  VelteLix.MaterialModel r;

  internal MaterialModelImpl(VelteLix.MaterialModel r)
  {
    this.r = r;
  }
  
  
  public MaterialModel addInput(string quantity)
  {
    return new MaterialModelImpl(r.addInput(quantity)); 

  }
  
  
  /// <summary>
  /// This is the read form of descr. The two-argument descr below passes a value and returns a new
  /// MaterialModelImpl.
  /// </summary>
  public string get_descr(string pname)
  {
    return r.descr(pname);

  }
  
  public MaterialModel descr(string pname, string descr)
  {
    return new MaterialModelImpl(r.descr(pname, descr)); 

  }
  
  
  public FeatureInfoList featureInfo()
  {
    return new FeatureInfoListImpl(r.featureInfo()); 

  }
  
  /// <summary>
  /// featureInfo() returns the whole list wrapper, while this tagged form returns one
  /// FeatureInfoImpl. func and get_func follow the same split.
  /// </summary>
  public FeatureInfo get_featureInfo(string tag)
  {
    return new FeatureInfoImpl(r.featureInfo(tag)); 

  }
  
  public FunctionFeatureList func()
  {
    return new FunctionFeatureListImpl(r.func()); 

  }
  
  public FunctionFeature get_func(string tag)
  {
    return new FunctionFeatureImpl(r.func(tag)); 

  }
  
  
  public string getString(string pname)
  {
    return r.getString(pname);

  }
  
  
  public System.String[] getStringArray(string pname)
  {
    return r.getStringArray(pname);

  }
  
  
  public string getValueType(string name)
  {
    return r.getValueType(name);

  }
  
  public bool hasParam([Optional] object o1
		)
  {
    // Only a string is accepted. Unlike docMarker and help there is no parameterless branch, so an
    // omitted argument (Missing) or null throws ArgumentException.
    if (o1 is string) {
      return r.hasParam((string)o1);
    } else throw new System.ArgumentException("Invalid argument type for function: MaterialModel.hasParam");
   

  }

  
  public InformationList info()
  {
    return new InformationListImpl(r.info()); 

  }
  
  public Information get_info(string name)
  {
    return new InformationImpl(r.info(name)); 

  }
  
  public System.String[] input()
  {
    return r.input();

  }
  
  
  public MaterialModel removeInput(string quantity)
  {
    return new MaterialModelImpl(r.removeInput(quantity)); 

  }
  

  public MaterialModel removeOutput(string quantity)
  {
    return new MaterialModelImpl(r.removeOutput(quantity)); 

  }
  
  public MaterialModel removeParam(string property)
  {
    return new MaterialModelImpl(r.removeParam(property)); 

  }
  
  public void set([Optional] object o1
		, [Optional] object o2
		, [Optional] object o3
		)
  {
    // Each test pins an exact boxed type, and a boxed int is not a double. So set("p", 5) with o3
    // omitted matches no branch and throws, while set("p", 5.0) reaches the double overload.
    // Arrays must be exactly string[] or double[], and an object[] fails both array tests.
    if (o1 is string && o2 is string && o3 is System.Reflection.Missing) {
      r.set((string)o1, (string)o2);
    } else if (o1 is string && o2 is string[] && o3 is System.Reflection.Missing) {
      r.set((string)o1, (string[])o2);
    } else if (o1 is string && o2 is double && o3 is System.Reflection.Missing) {
      r.set((string)o1, (double)o2);
    } else if (o1 is string && o2 is double[] && o3 is System.Reflection.Missing) {
      r.set((string)o1, (double[])o2);
    } else if ((o1 is string) && (o2 is int || o2 is short) && (o3 is string)) {
      r.set((string)o1, Convert.ToInt32(o2), (string)o3);
    } else if ((o1 is string) && (o2 is int || o2 is short) && (o3 is double)) {
      r.set((string)o1, Convert.ToInt32(o2), (double)o3);
    } else throw new System.ArgumentException("Invalid argument type for function: MaterialModel.set");
   
   

  }

  
  
  
  
  public ModelEntity active(bool flag)
  {
    return new ModelEntityImpl(r.active(flag)); 

  }
  
  
  /// <summary>
  /// No-argument getters use a get_ prefix to stay distinct from the one-argument methods of the
  /// same base name, which pass a value and return a ModelEntityImpl.
  /// </summary>
  public string get_author()
  {
    return r.author();

  }
  
  public ModelEntity author(string name)
  {
    return new ModelEntityImpl(r.author(name)); 

  }
  
  
  public string get_comments()
  {
    return r.comments();

  }
  
  
  public ModelEntity comments(string comment)
  {
    return new ModelEntityImpl(r.comments(comment)); 

  }
  
  
  public string dateCreated()
  {
    return r.dateCreated();

  }
  

  public string dateModified()
  {
    return r.dateModified();

  }
  
  public string docMarker([Optional] object o1
		)
  {
    // Missing picks the parameterless overload and a string picks the one-argument overload. Null
    // is neither, so it throws.
    if (o1 is System.Reflection.Missing) {
      return r.docMarker();
    } else if (o1 is string) {
      return r.docMarker((string)o1);
    } else throw new System.ArgumentException("Invalid argument type for function: MaterialModel.docMarker");
   

  }

  
  
  
  public string help([Optional] object o1
		)
  {
    if (o1 is System.Reflection.Missing) {
      return r.help();
    } else if (o1 is string) {
      return r.help((string)o1);
    } else throw new System.ArgumentException("Invalid argument type for function: MaterialModel.help");
   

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
    return new ModelEntityImpl(r.label(label)); 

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
    return new ModelEntityImpl(r.model(modelTag)); 

  }
  
  
  public string get_name()
  {
    return r.name();

  }
  
  
  public ModelEntity name(string arg0 )
  {
    return new ModelEntityImpl(r.name(arg0)); 

  }
  
  public ModelEntity resetAuthor(string name)
  {
    return new ModelEntityImpl(r.resetAuthor(name)); 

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
    return new ModelEntityImpl(r.tag(tag)); 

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
    return new ModelEntityImpl(r.version(version)); 

  }
  
  
  
  
  
  
  public override string ToString()
  {
    return r.ToString();

  }
  
  
  public override int GetHashCode()
  {
    // This matches Equals below, since both defer to the wrapped model, so equal wrappers keep
    // equal hash codes.
    return r.GetHashCode();

  }
  
  
  public override bool Equals(object obj)
  {
    MaterialModelImpl bobj = obj as MaterialModelImpl;
    // Rejects null and anything that is not a MaterialModelImpl, including a bare
    // VelteLix.MaterialModel.
    if (bobj == null) return false;
    return r.Equals(bobj.r);

  }
  
  
  
  public PrimitiveModelEntity getContainer()
  {
    return new PrimitiveModelEntityImpl(r.getContainer()); 

  }
  
  
  public string getDisplayString()
  {
    return r.getDisplayString();

  }
  
  public System.String[] param()
  {
    return r.param();

  }
  
  
  

  
}
}
