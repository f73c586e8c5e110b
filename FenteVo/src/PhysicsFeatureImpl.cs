/*
 * Exposes a VelteLix physics feature to COM clients by wrapping one inner object and forwarding
 * every call to it. Methods that take optional object arguments pick an inner overload from the
 * runtime types of those arguments, and throw ArgumentException when no pattern matches. Methods
 * that return entities wrap the inner result in a fresh FenteVo wrapper, so repeated calls yield
 * distinct wrapper instances over the same inner object. Equality and hashing go through the
 * wrapped object rather than the wrapper.
 */
using System;
using System.Runtime.InteropServices;
using VelteLix;
using VelteLix.PhysicsPkg;

namespace FenteVo
{
  /// <summary>
  /// ClassInterfaceType.None gives COM clients no generated class interface, so they reach this
  /// object only through the interfaces it implements, such as PhysicsFeature.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  [ComVisible(true)]
  public class PhysicsFeatureImpl : PhysicsFeature
  {
    #region outer object
    /// <summary>
    /// The wrapped feature that receives every call. It is set once by the constructor and never
    /// reassigned in this class, so a wrapper stays tied to one inner object for its whole life.
    /// </summary>
    private VelteLix.PhysicsPkg.PhysicsFeature r;

    /// <summary>
    /// Internal, so only code in this assembly builds wrappers, such as the methods here and
    /// PhysicsFeatureListImpl. The argument is not checked, so a null r surfaces as a
    /// NullReferenceException on the first forwarded call.
    /// </summary>
    internal PhysicsFeatureImpl(VelteLix.PhysicsPkg.PhysicsFeature r)
    {
      this.r = r;
    }
    #endregion

    #region interface PhysicsFeature
    /// <summary>
    /// Chooses the two- or three-argument inner create from what the caller passed. For example,
    /// create("a", "b") leaves o3 as Missing and takes the first branch, while create("a", "b",
    /// (short)2) takes the second with 2 widened to int. The new inner feature comes back in a
    /// fresh PhysicsFeatureImpl.
    /// </summary>
    public PhysicsFeature create([Optional]object o1, [Optional]object o2, [Optional]object o3)
  {
      // An omitted optional object argument arrives as System.Reflection.Missing rather than null.
      // A null o1 or o2 fails the `is string` test, so it falls through to the ArgumentException.
      if (o1 is string && o2 is string && o3 is System.Reflection.Missing)
      {
        VelteLix.PhysicsPkg.PhysicsFeature rr;
        PhysicsFeature res;
        rr = r.create((string)o1, (string)o2);
        res = new PhysicsFeatureImpl(rr);
        return res;
      }
      // Only int and short are accepted for the index. A long or byte matches neither branch and
      // throws, even when its value would fit in an int.
      if (o1 is string && o2 is string && (o3 is int || o3 is short))
      {
        VelteLix.PhysicsPkg.PhysicsFeature rr;
        PhysicsFeature res;
        rr = r.create((string)o1, (string)o2, Convert.ToInt32(o3));
        res = new PhysicsFeatureImpl(rr);
        return res;
      }
      throw new System.ArgumentException("Invalid argument type for function: PhysicsFeature.create");
  }
    /// <summary>
    /// Forwards to the inner object with no result. importData below does the same.
    /// </summary>
    public void discardData()
  {
      r.discardData();
  }
    /// <summary>
    /// Wraps the inner feature list on every call, so two calls return different
    /// PhysicsFeatureListImpl instances that compare equal through their Equals.
    /// </summary>
    public PhysicsFeatureList feature()
  {
      PhysicsFeatureList res;
      VelteLix.PhysicsPkg.PhysicsFeatureList rr;
      rr = r.feature();
      res = new PhysicsFeatureListImpl(rr);
    return res;
  }
    /// <summary>
    /// Exposes the tag-taking overload of r.feature under its own name, so it does not clash with
    /// the parameterless feature() above.
    /// </summary>
    public PhysicsFeature get_feature(string tag)
  {
      PhysicsFeature res;
      VelteLix.PhysicsPkg.PhysicsFeature rr;
      rr = this.r.feature(tag);
      res = new PhysicsFeatureImpl(rr);
    return res;
  }
    public FeatureInfoList featureInfo()
  {
      FeatureInfoList res;
      VelteLix.PhysicsPkg.FeatureInfoList rr;
      rr = r.featureInfo();
      res = new FeatureInfoListImpl(rr);
    return res;
  }
    /// <summary>
    /// Tag lookup counterpart of featureInfo(). The inner result is wrapped without a null check.
    /// </summary>
    public FeatureInfo get_featureInfo(string tag)
  {
      FeatureInfo res;
      VelteLix.PhysicsPkg.FeatureInfo rr;
      rr = this.r.featureInfo(tag);
      res = new FeatureInfoImpl(rr);
    return res;
  }
    public string getType()
  {
      return r.getType();
  }
    public void importData()
  {
      r.importData();
  }
    public XDLocalSelection selection()
  {
      XDLocalSelection res;
      VelteLix.XDLocalSelection rr;
      rr = r.selection();
      res = new XDLocalSelectionImpl(rr);
    return res;
  }
    /// <summary>
    /// The tag-free selection() above returns an XDLocalSelection, while this overload takes an
    /// extra selection string and returns a LocalSelection.
    /// </summary>
    public LocalSelection get_selection(string extraSel)
  {
      LocalSelection res;
      VelteLix.LocalSelection rr;
      // The field is typed as the physics feature, so reaching ParameterEntity members needs this
      // explicit cast. It throws InvalidCastException if r does not implement that type.
      rr = ((VelteLix.ParameterEntity)this.r).selection(extraSel);
      res = new LocalSelectionImpl(rr);
    return res;
  }
    public string[] getAllowedPropertyValues(string name)
  {
      return ((VelteLix.ParameterEntity)this.r).getAllowedPropertyValues(name);
  }
    public bool getBoolean(string name)
  {
      return ((VelteLix.ParameterEntity)this.r).getBoolean(name);
  }
    /// <summary>
    /// The inner value passes through ConvertUtils.ja2a to give the two-dimensional array type this
    /// interface returns. getDoubleMatrix and getStringMatrix below do the same.
    /// </summary>
    public string[,] getDblStringArray(string name)
  {
      return ConvertUtils.ja2a(((VelteLix.ParameterEntity)this.r).getDblStringArray(name));
  }
    public double[] getDoubleArray(string name)
  {
      return ((VelteLix.ParameterEntity)this.r).getDoubleArray(name);
  }
    public double[,] getDoubleMatrix(string name)
  {
      return ConvertUtils.ja2a(((VelteLix.ParameterEntity)this.r).getDoubleMatrix(name));
  }
    public string getString(string name)
  {
      return ((VelteLix.ParameterEntity)this.r).getString(name);
  }
    public string[] getStringArray(string name)
  {
      return ((VelteLix.ParameterEntity)this.r).getStringArray(name);
  }
    public string[,] getStringMatrix(string name)
  {
      return ConvertUtils.ja2a(((VelteLix.ParameterEntity)this.r).getStringMatrix(name));
  }
    public string getValueType(string name)
  {
      return ((VelteLix.ParameterEntity)this.r).getValueType(name);
  }
    public bool hasProperty(string name)
  {
      return ((VelteLix.ParameterEntity)this.r).hasProperty(name);
  }
    public string[] properties()
  {
      return ((VelteLix.ParameterEntity)this.r).properties();
  }
    /// <summary>
    /// Dispatches to one of the inner set overloads by the runtime types of up to four arguments.
    /// Branches are tested top to bottom, and each one pins which later arguments must be Missing,
    /// so at most one can match. For example, set("k", (short)3) reaches the int branch and calls
    /// set("k", 3). set("k", 1, 2.0) reaches the index-and-double branch. set("k", 2.5f) matches
    /// nothing because a float is neither double nor int, so it throws.
    /// </summary>
    public void set([Optional]object o1, [Optional]object o2, [Optional]object o3, [Optional]object o4)
  {
      // Requiring o3 and o4 to be Missing keeps the two-argument forms from catching calls that
      // supplied an index or more values.
      if (o1 is string && o2 is string && o3 is System.Reflection.Missing && o4 is System.Reflection.Missing)
      {
        ((VelteLix.ParameterEntity)r).set((string)o1, (string)o2);
        return;
      }
      if (o1 is string && o2 is string[] && o3 is System.Reflection.Missing && o4 is System.Reflection.Missing)
      {
        ((VelteLix.ParameterEntity)r).set((string)o1, (string[])o2);
        return;
      }
      // Rectangular input arrays pass through ConvertUtils.a2ja before the inner call. The
      // double[,] and int[,] branches below do the same.
      if (o1 is string && o2 is string[,] && o3 is System.Reflection.Missing && o4 is System.Reflection.Missing)
      {
        ((VelteLix.ParameterEntity)r).set((string)o1, ConvertUtils.a2ja((string[,])o2));
        return;
      }
      if (o1 is string && o2 is bool && o3 is System.Reflection.Missing && o4 is System.Reflection.Missing)
      {
        ((VelteLix.ParameterEntity)r).set((string)o1, (bool)o2);
        return;
      }
      // Matches only a boxed double. An integer literal such as 5 is boxed as int and goes to the
      // int branch further down, which calls a different inner overload.
      if (o1 is string && o2 is double && o3 is System.Reflection.Missing && o4 is System.Reflection.Missing)
      {
        ((VelteLix.ParameterEntity)r).set((string)o1, (double)o2);
        return;
      }
      if (o1 is string && o2 is double[] && o3 is System.Reflection.Missing && o4 is System.Reflection.Missing)
      {
        ((VelteLix.ParameterEntity)r).set((string)o1, (double[])o2);
        return;
      }
      if (o1 is string && o2 is double[,] && o3 is System.Reflection.Missing && o4 is System.Reflection.Missing)
      {
        ((VelteLix.ParameterEntity)r).set((string)o1, ConvertUtils.a2ja((double[,])o2));
        return;
      }
      // A short is widened with Convert.ToInt32, so set("k", (short)7) and set("k", 7) reach the
      // same inner set(string, int).
      if (o1 is string && (o2 is int || o2 is short) && o3 is System.Reflection.Missing && o4 is System.Reflection.Missing)
      {
        ((VelteLix.ParameterEntity)r).set((string)o1, Convert.ToInt32(o2));
        return;
      }
      if (o1 is string && o2 is int[] && o3 is System.Reflection.Missing && o4 is System.Reflection.Missing)
      {
        ((VelteLix.ParameterEntity)r).set((string)o1, (int[])o2);
        return;
      }
      if (o1 is string && o2 is int[,] && o3 is System.Reflection.Missing && o4 is System.Reflection.Missing)
      {
        ((VelteLix.ParameterEntity)r).set((string)o1, ConvertUtils.a2ja((int[,])o2));
        return;
      }
      // Three-argument forms take an int or short in o2, apparently an index, and a value of the
      // type checked in o3, with o4 still Missing.
      if (o1 is string && (o2 is int || o2 is short) && o3 is string && o4 is System.Reflection.Missing)
      {
        ((VelteLix.ParameterEntity)r).set((string)o1, Convert.ToInt32(o2), (string)o3);
        return;
      }
      if (o1 is string && (o2 is int || o2 is short) && o3 is string[] && o4 is System.Reflection.Missing)
      {
        ((VelteLix.ParameterEntity)r).set((string)o1, Convert.ToInt32(o2), (string[])o3);
        return;
      }
      if (o1 is string && (o2 is int || o2 is short) && o3 is double && o4 is System.Reflection.Missing)
      {
        ((VelteLix.ParameterEntity)r).set((string)o1, Convert.ToInt32(o2), (double)o3);
        return;
      }
      if (o1 is string && (o2 is int || o2 is short) && o3 is double[] && o4 is System.Reflection.Missing)
      {
        ((VelteLix.ParameterEntity)r).set((string)o1, Convert.ToInt32(o2), (double[])o3);
        return;
      }
      if (o1 is string && (o2 is int || o2 is short) && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
      {
        ((VelteLix.ParameterEntity)r).set((string)o1, Convert.ToInt32(o2), Convert.ToInt32(o3));
        return;
      }
      if (o1 is string && (o2 is int || o2 is short) && o3 is int[] && o4 is System.Reflection.Missing)
      {
        ((VelteLix.ParameterEntity)r).set((string)o1, Convert.ToInt32(o2), (int[])o3);
        return;
      }
      // Four-argument forms take two int-or-short values and then a string, double or int in o4.
      // Since o4 is not Missing here, these cannot overlap the three-argument branches above.
      if (o1 is string && (o2 is int || o2 is short) && (o3 is int || o3 is short) && o4 is string)
      {
        ((VelteLix.ParameterEntity)r).set((string)o1, Convert.ToInt32(o2), Convert.ToInt32(o3), (string)o4);
        return;
      }
      if (o1 is string && (o2 is int || o2 is short) && (o3 is int || o3 is short) && o4 is double)
      {
        ((VelteLix.ParameterEntity)r).set((string)o1, Convert.ToInt32(o2), Convert.ToInt32(o3), (double)o4);
        return;
      }
      if (o1 is string && (o2 is int || o2 is short) && (o3 is int || o3 is short) && (o4 is int || o4 is short))
      {
        ((VelteLix.ParameterEntity)r).set((string)o1, Convert.ToInt32(o2), Convert.ToInt32(o3), Convert.ToInt32(o4));
        return;
      }
      // Reached for any other mix, including a null in any argument position, because `is` is
      // false for null.
      throw new System.ArgumentException("Invalid argument type for function: PhysicsFeature.set");
    }
    /// <summary>
    /// Like set, this picks an inner setIndex overload by argument types. The result is wrapped as
    /// a ParameterEntityImpl, not as a PhysicsFeatureImpl. For example, setIndex("p", "v", 2) takes
    /// the first branch, and setIndex("p", "v", 2, 3) takes the string branch with two indices.
    /// </summary>
    public ParameterEntity setIndex([Optional]object o1, [Optional]object o2, [Optional]object o3, [Optional]object o4)
    {
      // Three-argument forms require o4 to be Missing, which keeps them apart from the
      // four-argument forms that start at the string-and-two-indices branch.
      if (o1 is string && o2 is string && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
      {
        VelteLix.ParameterEntity rr;
        ParameterEntity res;
        rr = ((VelteLix.ParameterEntity)r).setIndex((string)o1, (string)o2, Convert.ToInt32(o3));
        res = new ParameterEntityImpl(rr);
        return res;
      }
      if (o1 is string && o2 is string[] && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
      {
        VelteLix.ParameterEntity rr;
        ParameterEntity res;
        rr = ((VelteLix.ParameterEntity)r).setIndex((string)o1, (string[])o2, Convert.ToInt32(o3));
        res = new ParameterEntityImpl(rr);
        return res;
      }
      if (o1 is string && o2 is bool && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
      {
        VelteLix.ParameterEntity rr;
        ParameterEntity res;
        rr = ((VelteLix.ParameterEntity)r).setIndex((string)o1, (bool)o2, Convert.ToInt32(o3));
        res = new ParameterEntityImpl(rr);
        return res;
      }
      if (o1 is string && o2 is double && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
      {
        VelteLix.ParameterEntity rr;
        ParameterEntity res;
        rr = ((VelteLix.ParameterEntity)r).setIndex((string)o1, (double)o2, Convert.ToInt32(o3));
        res = new ParameterEntityImpl(rr);
        return res;
      }
      if (o1 is string && o2 is double[] && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
      {
        VelteLix.ParameterEntity rr;
        ParameterEntity res;
        rr = ((VelteLix.ParameterEntity)r).setIndex((string)o1, (double[])o2, Convert.ToInt32(o3));
        res = new ParameterEntityImpl(rr);
        return res;
      }
      if (o1 is string && (o2 is int || o2 is short) && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
      {
        VelteLix.ParameterEntity rr;
        ParameterEntity res;
        rr = ((VelteLix.ParameterEntity)r).setIndex((string)o1, Convert.ToInt32(o2), Convert.ToInt32(o3));
        res = new ParameterEntityImpl(rr);
        return res;
      }
      if (o1 is string && o2 is int[] && (o3 is int || o3 is short) && o4 is System.Reflection.Missing)
      {
        VelteLix.ParameterEntity rr;
        ParameterEntity res;
        rr = ((VelteLix.ParameterEntity)r).setIndex((string)o1, (int[])o2, Convert.ToInt32(o3));
        res = new ParameterEntityImpl(rr);
        return res;
      }
      // Four-argument forms accept only a string, double or int value in o2, followed by two
      // int-or-short indices.
      if (o1 is string && o2 is string && (o3 is int || o3 is short) && (o4 is int || o4 is short))
      {
        VelteLix.ParameterEntity rr;
        ParameterEntity res;
        rr = ((VelteLix.ParameterEntity)r).setIndex((string)o1, (string)o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
        res = new ParameterEntityImpl(rr);
        return res;
      }
      if (o1 is string && o2 is double && (o3 is int || o3 is short) && (o4 is int || o4 is short))
      {
        VelteLix.ParameterEntity rr;
        ParameterEntity res;
        rr = ((VelteLix.ParameterEntity)r).setIndex((string)o1, (double)o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
        res = new ParameterEntityImpl(rr);
        return res;
      }
      // Every index here accepts int or short only; any other numeric type falls through to the
      // exception.
      if (o1 is string && (o2 is int || o2 is short) && (o3 is int || o3 is short) && (o4 is int || o4 is short))
      {
        VelteLix.ParameterEntity rr;
        ParameterEntity res;
        rr = ((VelteLix.ParameterEntity)r).setIndex((string)o1, Convert.ToInt32(o2), Convert.ToInt32(o3), Convert.ToInt32(o4));
        res = new ParameterEntityImpl(rr);
        return res;
      }
      throw new System.ArgumentException("Invalid argument type for function: PhysicsFeature.setIndex");
    }
    #endregion

    #region interface ModelEntity
    /// <summary>
    /// Setter-style members in this region return the inner result wrapped as a ModelEntityImpl,
    /// not as this wrapper. Callers that chain calls therefore continue on the ModelEntity
    /// interface only.
    /// </summary>
    public ModelEntity active(bool flag)
  {
      ModelEntity res;
      VelteLix.ModelEntity rr;
      rr = ((VelteLix.ModelEntity)this.r).active(flag);
      res = new ModelEntityImpl(rr);
    return res;
  }
    /// <summary>
    /// Read accessors carry a get_ prefix because the same name without the prefix is taken by the
    /// setter overload that takes an argument.
    /// </summary>
    public string get_author()
  {
      return ((VelteLix.ModelEntity)this.r).author();
  }
    public ModelEntity author(string name)
  {
      ModelEntity res;
      VelteLix.ModelEntity rr;
      rr = ((VelteLix.ModelEntity)this.r).author(name);
      res = new ModelEntityImpl(rr);
    return res;
  }
    public string get_comments()
  {
      return ((VelteLix.ModelEntity)this.r).comments();
  }
    public ModelEntity comments(string comment)
  {
      ModelEntity res;
      VelteLix.ModelEntity rr;
      rr = ((VelteLix.ModelEntity)this.r).comments(comment);
      res = new ModelEntityImpl(rr);
    return res;
  }
    public string dateCreated()
  {
      return ((VelteLix.ModelEntity)r).dateCreated();
  }
    public string dateModified()
  {
      return ((VelteLix.ModelEntity)r).dateModified();
  }
    /// <summary>
    /// A missing argument calls the parameterless inner docMarker. A string calls the overload that
    /// takes a string. Anything else, including null, throws. help below follows the same rule.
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
      throw new System.ArgumentException("Invalid argument type for function: PhysicsFeature.docMarker");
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
      throw new System.ArgumentException("Invalid argument type for function: PhysicsFeature.help");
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
      rr = ((VelteLix.ModelEntity)this.r).resetAuthor(name);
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
    /// <summary>
    /// Returned as a long straight from the inner object, with no conversion. timeModified does the
    /// same.
    /// </summary>
    public long timeCreated()
  {
      return ((VelteLix.ModelEntity)r).timeCreated();
  }
    public long timeModified()
  {
      return ((VelteLix.ModelEntity)r).timeModified();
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
    /// <summary>
    /// ToString, GetHashCode and Equals all go to the inner object, so wrappers over the same inner
    /// feature behave as one value.
    /// </summary>
    public override string ToString()
  {
      return r.ToString();
  }

    /// <summary>
    /// Uses the inner hash, which keeps it consistent with Equals below, which compares the inner
    /// objects.
    /// </summary>
    public override int GetHashCode()
  {
      return r.GetHashCode();
  }

    /// <summary>
    /// Returns false for null or for any object that is not a PhysicsFeatureImpl. Otherwise the
    /// result comes from comparing the two wrapped inner objects.
    /// </summary>
    public override bool Equals(object obj)
  {
      PhysicsFeatureImpl comobj;
      comobj = obj as PhysicsFeatureImpl;
      if (comobj == null)
      {
          return (false);
      }
      return (r.Equals(comobj.r));
  }
    #endregion

    /// <summary>
    /// Casts r to PrimitiveModelEntity to reach its container, then wraps the result in a fresh
    /// PrimitiveModelEntityImpl.
    /// </summary>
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
    /// This member and param below are reached through a cast to ParameterContainer, which throws
    /// InvalidCastException if r does not implement it.
    /// </summary>
    public bool hasParam(string pname)
    {
      return ((VelteLix.ParameterContainer)this.r).hasParam(pname);
    }
    public string[] param()
    {
      return ((VelteLix.ParameterContainer)this.r).param();
    }
  }
}
