/*
 * Exposes a VelteLix result feature to COM clients by wrapping one VelteLix.ResultFeature in r and
 * forwarding every call to it. Results that are VelteLix objects come back wrapped in the matching
 * FenteVo Impl class, so callers only ever hold FenteVo types. Two-dimensional array results pass
 * through ConvertUtils.ja2a, and two-dimensional arguments pass through ConvertUtils.a2ja. Members
 * belonging to the property, model-entity, selection and view interfaces are reached by casting r
 * to those VelteLix types on each call. Overloads of the wrapped API appear in one of two ways: as
 * separate get_ methods that take the extra argument, or as methods with [Optional] object
 * parameters that pick the overload from the arguments' runtime types.
 */
using RalriTro;
using System;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace FenteVo
{
  /// <summary>
  /// No class interface is generated, so COM clients reach this object only through the interfaces
  /// it implements, such as ResultFeature.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  [ComVisible(true)]
  public class ResultFeatureImpl : ResultFeature
  {
    /// <summary>
    /// The wrapped VelteLix object, set once by the constructor and used by every member, including
    /// ToString, GetHashCode and Equals, so a wrapper's identity is that of this object.
    /// </summary>
    private VelteLix.ResultFeature r;

    /// <summary>
    /// Internal, so only this assembly builds wrappers, as create, get_feature, getPlotGroup and
    /// ResultFeatureListImpl.create do.
    /// </summary>
    internal ResultFeatureImpl(VelteLix.ResultFeature r)
    {
      this.r = r;
    }

    /// <summary>
    /// Forwards to the wrapped create and wraps the result in a new ResultFeatureImpl; each call
    /// allocates a fresh wrapper, so compare results with Equals rather than by reference.
    /// </summary>
    public  ResultFeature create(string tag, string type)
    {VelteLix.ResultFeature ret = r.create(tag, type);
ResultFeature ret2 = new ResultFeatureImpl(ret);return ret2;

    }

    /// <summary>
    /// Returns the child list wrapped in ResultFeatureListImpl; get_feature below reaches the
    /// tag-taking overload of the same wrapped method for a single child.
    /// </summary>
    public  ResultFeatureList feature()
    {VelteLix.ResultFeatureList ret = r.feature();
ResultFeatureList ret2 = new ResultFeatureListImpl(ret);return ret2;

    }

    /// <summary>
    /// Calls the tag-taking overload of feature and wraps the one child it returns.
    /// </summary>
    public  ResultFeature get_feature(string tag)
    {VelteLix.ResultFeature ret = r.feature(tag);
ResultFeature ret2 = new ResultFeatureImpl(ret);return ret2;

    }

    public  string[] getAxisUnits()
    {
      return r.getAxisUnits();
    }

    /// <summary>
    /// The wrapped array comes back through ConvertUtils.ja2a to give the rectangular int[,] this
    /// signature declares; getElements, getNormals and getVertices use the same step, while the
    /// one-dimensional getters return the wrapped array as is.
    /// </summary>
    public  int[,] getBoundaryElements(int renderIndex ,int groupIndex)
    {
      return ConvertUtils.ja2a(r.getBoundaryElements(renderIndex, groupIndex));
    }

    public  float[] getData(int renderIndex ,int groupIndex ,string dataType)
    {
      return r.getData(renderIndex, groupIndex, dataType);
    }

    public  float[] getDataMinMax(int renderIndex ,int groupIndex ,string dataType)
    {
      return r.getDataMinMax(renderIndex, groupIndex, dataType);
    }

    /// <summary>
    /// renderIndex is passed through unchecked, as are the groupIndex arguments of the per-group
    /// getters, so any range handling is the wrapped call's.
    /// </summary>
    public  string[] getDataTypes(int renderIndex)
    {
      return r.getDataTypes(renderIndex);
    }

    public  int[,] getElements(int renderIndex ,int groupIndex)
    {
      return ConvertUtils.ja2a(r.getElements(renderIndex, groupIndex));
    }

    public  int getGroups(int renderIndex)
    {
      return r.getGroups(renderIndex);
    }

    public  float[,] getNormals(int renderIndex ,int groupIndex)
    {
      return ConvertUtils.ja2a(r.getNormals(renderIndex, groupIndex));
    }

    public  ResultFeature getPlotGroup()
    {VelteLix.ResultFeature ret = r.getPlotGroup();
ResultFeature ret2 = new ResultFeatureImpl(ret);return ret2;

    }

    public  int getRenderGroups()
    {
      return r.getRenderGroups();
    }

    public  int getSDim()
    {
      return r.getSDim();
    }

    public  int[] getVertexElements(int renderIndex ,int groupIndex)
    {
      return r.getVertexElements(renderIndex, groupIndex);
    }

    public  float[,] getVertices(int renderIndex ,int groupIndex)
    {
      return ConvertUtils.ja2a(r.getVertices(renderIndex, groupIndex));
    }

    /// <summary>
    /// isPlotGroup and getPlotGroup forward independently; getPlotGroup wraps whatever the wrapped
    /// call returns without consulting isPlotGroup first.
    /// </summary>
    public  bool isPlotGroup()
    {
      return r.isPlotGroup();
    }

    /// <summary>
    /// The create flag is forwarded unchanged, and the returned view is wrapped in ViewFeatureImpl.
    /// </summary>
    public  ViewFeature prepareView(bool create)
    {VelteLix.ViewFeature ret = r.prepareView(create);
ViewFeature ret2 = new ViewFeatureImpl(ret);return ret2;

    }

    public  void run()
    {r.run();


    }

    /// <summary>
    /// Casts r to VelteLix.SelectionEntity before calling selection(), so a wrapped object that is
    /// not one throws InvalidCastException; get_selection instead calls the name-taking overload
    /// directly on r.
    /// </summary>
    public  LocalSelection selection()
    {VelteLix.LocalSelection ret = ((VelteLix.SelectionEntity)r).selection();
LocalSelection ret2 = new LocalSelectionImpl(ret);return ret2;

    }

    public  LocalSelection get_selection(string name)
    {
        VelteLix.LocalSelection ret = r.selection(name);LocalSelection ret2 = new LocalSelectionImpl(ret);return ret2;
    }

    /// <summary>
    /// From here on, the property members cast r to VelteLix.PropFeature on every call, so each
    /// throws InvalidCastException if the wrapped object is not one.
    /// </summary>
    public  string[] getAllowedPropertyValues(string name)
    {
      return ((VelteLix.PropFeature)r).getAllowedPropertyValues(name);
    }

    public  bool getBoolean(string name)
    {
      return ((VelteLix.PropFeature)r).getBoolean(name);
    }

    public  bool[] getBooleanArray(string name)
    {
      return ((VelteLix.PropFeature)r).getBooleanArray(name);
    }

    /// <summary>
    /// Matrix getters convert the wrapped result with ConvertUtils.ja2a to return a rectangular
    /// array.
    /// </summary>
    public  bool[,] getBooleanMatrix(string name)
    {
      return ConvertUtils.ja2a(((VelteLix.PropFeature)r).getBooleanMatrix(name));
    }

    public  double getDouble(string name)
    {
      return ((VelteLix.PropFeature)r).getDouble(name);
    }

    public  double[] getDoubleArray(string name)
    {
      return ((VelteLix.PropFeature)r).getDoubleArray(name);
    }

    public  double[,] getDoubleMatrix(string name)
    {
      return ConvertUtils.ja2a(((VelteLix.PropFeature)r).getDoubleMatrix(name));
    }

    public  int getEntryKeyIndex(string name ,string key)
    {
      return ((VelteLix.PropFeature)r).getEntryKeyIndex(name, key);
    }

    public  string[] getEntryKeys(string name)
    {
      return ((VelteLix.PropFeature)r).getEntryKeys(name);
    }

    public  int getInt(string name)
    {
      return ((VelteLix.PropFeature)r).getInt(name);
    }

    public  int[] getIntArray(string name)
    {
      return ((VelteLix.PropFeature)r).getIntArray(name);
    }

    public  int[,] getIntMatrix(string name)
    {
      return ConvertUtils.ja2a(((VelteLix.PropFeature)r).getIntMatrix(name));
    }

    /// <summary>
    /// Omitted COM arguments arrive as System.Reflection.Missing, so the checks choose the overload
    /// by argument count and runtime type. For example, getString("x") takes the first branch,
    /// getString("x", "k") the second, getString("x", 2) the third and getString("x", 2, 3) the
    /// fourth; int or short indices are widened with Convert.ToInt32.
    /// </summary>
    public  string getString([Optional]object o1, [Optional]object o2, [Optional]object o3)
    {
      if (o1 is string && o2 is System.Reflection.Missing && o3 is System.Reflection.Missing)
      {
        return ((VelteLix.PropFeature)r).getString((string)o1);
      }

      if (o1 is string && o2 is string && o3 is System.Reflection.Missing)
      {
        return ((VelteLix.PropFeature)r).getString((string)o1,(string)o2);
      }

      if (o1 is string && (o2 is int || o2 is short) && o3 is System.Reflection.Missing)
      {
        return ((VelteLix.PropFeature)r).getString((string)o1,Convert.ToInt32(o2));
      }

      if (o1 is string && (o2 is int || o2 is short) && (o3 is int || o3 is short))
      {
        return ((VelteLix.PropFeature)r).getString((string)o1,Convert.ToInt32(o2),Convert.ToInt32(o3));
      }

      // Any other combination ends here, such as a double index, a missing first argument, or
      // getString("x", "k", 3), whose third argument blocks the two-string branch.
      throw new ArgumentException("Invalid argument type for function: ResultFeature.getString"
      );
    }

    public  string[] getStringArray(string name)
    {
      return ((VelteLix.PropFeature)r).getStringArray(name);
    }

    public  string[,] getStringMatrix(string name)
    {
      return ConvertUtils.ja2a(((VelteLix.PropFeature)r).getStringMatrix(name));
    }

    public  string getType()
    {
      return ((VelteLix.PropFeature)r).getType();
    }

    public  string getValueType(string name)
    {
      return ((VelteLix.PropFeature)r).getValueType(name);
    }

    public  bool hasProperty(string name)
    {
      return ((VelteLix.PropFeature)r).hasProperty(name);
    }

    public  bool hasSelection()
    {
      return ((VelteLix.PropFeature)r).hasSelection();
    }

    public  PropFeature move(string name ,int firstIndex ,int lastIndex ,int newPosition)
    {VelteLix.PropFeature ret =  ((VelteLix.PropFeature)r).move( name, firstIndex, lastIndex, newPosition);
PropFeature ret2 = new PropFeatureImpl(ret);return ret2;

    }

    public  string[] properties()
    {
      return ((VelteLix.PropFeature)r).properties();
    }

    public  PropFeature remove(string name ,int index)
    {VelteLix.PropFeature ret =  ((VelteLix.PropFeature)r).remove( name, index);
PropFeature ret2 = new PropFeatureImpl(ret);return ret2;

    }

    /// <summary>
    /// Picks the VelteLix set overload from the runtime type of the value in o2, testing in order
    /// and returning at the first match. Boxed values match only their exact type, so an int 3
    /// reaches the int setter and 3.0 reaches the double setter.
    /// </summary>
    public  void set([Optional]object o1, [Optional]object o2)
    {
      if (o1 is string && o2 is string)
      {
        ((VelteLix.PropFeature)r).set((string)o1,(string)o2);
        return;
      }

      if (o1 is string && o2 is string[])
      {
        ((VelteLix.PropFeature)r).set((string)o1,(string[])o2);
        return;
      }

      // Two-dimensional arguments are passed through ConvertUtils.a2ja before forwarding, while
      // scalars and one-dimensional arrays go through unchanged.
      if (o1 is string && o2 is string[,])
      {
        ((VelteLix.PropFeature)r).set((string)o1,ConvertUtils.a2ja((string[,])o2));
        return;
      }

      if (o1 is string && o2 is bool)
      {
        ((VelteLix.PropFeature)r).set((string)o1,(bool)o2);
        return;
      }

      if (o1 is string && o2 is bool[])
      {
        ((VelteLix.PropFeature)r).set((string)o1,(bool[])o2);
        return;
      }

      if (o1 is string && o2 is bool[,])
      {
        ((VelteLix.PropFeature)r).set((string)o1,ConvertUtils.a2ja((bool[,])o2));
        return;
      }

      if (o1 is string && o2 is double)
      {
        ((VelteLix.PropFeature)r).set((string)o1,(double)o2);
        return;
      }

      if (o1 is string && o2 is double[])
      {
        ((VelteLix.PropFeature)r).set((string)o1,(double[])o2);
        return;
      }

      if (o1 is string && o2 is double[,])
      {
        ((VelteLix.PropFeature)r).set((string)o1,ConvertUtils.a2ja((double[,])o2));
        return;
      }

      if (o1 is string && o2 is int || o2 is short)
      {
        ((VelteLix.PropFeature)r).set((string)o1,Convert.ToInt32(o2));
        return;
      }

      if (o1 is string && o2 is int[])
      {
        ((VelteLix.PropFeature)r).set((string)o1,(int[])o2);
        return;
      }

      if (o1 is string && o2 is int[,])
      {
        ((VelteLix.PropFeature)r).set((string)o1,ConvertUtils.a2ja((int[,])o2));
        return;
      }

      // Reached for a missing value or a value type with no branch, such as float, long or a
      // jagged array.
      throw new ArgumentException("Invalid argument type for function: ResultFeature.set"
      );
    }

    /// <summary>
    /// Chooses the setEntry overload from the runtime type of the third argument, which follows two
    /// strings, and wraps the result as PropFeatureImpl.
    /// </summary>
    public  PropFeature setEntry([Optional]object o1, [Optional]object o2, [Optional]object o3)
    {
      if (o1 is string && o2 is string && o3 is string)
      {
        VelteLix.PropFeature ret = ((VelteLix.PropFeature)r).setEntry(
          (string)o1, (string)o2, (string)o3);
        PropFeature ret2 = new PropFeatureImpl(ret);return ret2;
      }

      if (o1 is string && o2 is string && o3 is bool)
      {
        VelteLix.PropFeature ret = ((VelteLix.PropFeature)r).setEntry(
          (string)o1, (string)o2, (bool)o3);
        PropFeature ret2 = new PropFeatureImpl(ret);return ret2;
      }

      if (o1 is string && o2 is string && o3 is double)
      {
        VelteLix.PropFeature ret = ((VelteLix.PropFeature)r).setEntry(
          (string)o1, (string)o2, (double)o3);
        PropFeature ret2 = new PropFeatureImpl(ret);return ret2;
      }

      if (o1 is string && o2 is string && o3 is int || o3 is short)
      {
        VelteLix.PropFeature ret = ((VelteLix.PropFeature)r).setEntry(
          (string)o1, (string)o2, Convert.ToInt32(o3));
        PropFeature ret2 = new PropFeatureImpl(ret);return ret2;
      }

      throw new ArgumentException("Invalid argument type for function: ResultFeature.setEntry"
      );
    }

    /// <summary>
    /// Three-argument forms require o4 to be Missing and take the value in o2 with one index in o3.
    /// Four-argument forms take only a scalar value, with two indices in o3 and o4. Example:
    /// setIndex("p", 1.5, 2) takes the double branch, setIndex("p", 1.5, 2, 0) its four-argument
    /// counterpart, and setIndex("p", new double[2], 2, 0) throws.
    /// </summary>
    public  PropFeature setIndex([Optional]object o1, [Optional]object o2, [Optional]object o3, [Optional]object o4)
    {
      if (o1 is string && o2 is string && (o3 is int || o3 is short) &&
          o4 is System.Reflection.Missing)
      {
        VelteLix.PropFeature ret = ((VelteLix.PropFeature)r).setIndex(
          (string)o1, (string)o2, Convert.ToInt32(o3));
        PropFeature ret2 = new PropFeatureImpl(ret);return ret2;
      }

      if (o1 is string && o2 is string[] && (o3 is int || o3 is short) &&
          o4 is System.Reflection.Missing)
      {
        VelteLix.PropFeature ret = ((VelteLix.PropFeature)r).setIndex(
          (string)o1, (string[])o2, Convert.ToInt32(o3));
        PropFeature ret2 = new PropFeatureImpl(ret);return ret2;
      }

      if (o1 is string && o2 is bool && (o3 is int || o3 is short) &&
          o4 is System.Reflection.Missing)
      {
        VelteLix.PropFeature ret = ((VelteLix.PropFeature)r).setIndex(
          (string)o1, (bool)o2, Convert.ToInt32(o3));
        PropFeature ret2 = new PropFeatureImpl(ret);return ret2;
      }

      if (o1 is string && o2 is bool[] && (o3 is int || o3 is short) &&
          o4 is System.Reflection.Missing)
      {
        VelteLix.PropFeature ret = ((VelteLix.PropFeature)r).setIndex(
          (string)o1, (bool[])o2, Convert.ToInt32(o3));
        PropFeature ret2 = new PropFeatureImpl(ret);return ret2;
      }

      if (o1 is string && o2 is double && (o3 is int || o3 is short) &&
          o4 is System.Reflection.Missing)
      {
        VelteLix.PropFeature ret = ((VelteLix.PropFeature)r).setIndex(
          (string)o1, (double)o2, Convert.ToInt32(o3));
        PropFeature ret2 = new PropFeatureImpl(ret);return ret2;
      }

      if (o1 is string && o2 is double[] && (o3 is int || o3 is short) &&
          o4 is System.Reflection.Missing)
      {
        VelteLix.PropFeature ret = ((VelteLix.PropFeature)r).setIndex(
          (string)o1, (double[])o2, Convert.ToInt32(o3));
        PropFeature ret2 = new PropFeatureImpl(ret);return ret2;
      }

      if (o1 is string && (o2 is int || o2 is short) && (o3 is int || o3 is short) &&
          o4 is System.Reflection.Missing)
      {
        VelteLix.PropFeature ret = ((VelteLix.PropFeature)r).setIndex(
          (string)o1, Convert.ToInt32(o2), Convert.ToInt32(o3));
        PropFeature ret2 = new PropFeatureImpl(ret);return ret2;
      }

      if (o1 is string && o2 is int[] && (o3 is int || o3 is short) &&
          o4 is System.Reflection.Missing)
      {
        VelteLix.PropFeature ret = ((VelteLix.PropFeature)r).setIndex(
          (string)o1, (int[])o2, Convert.ToInt32(o3));
        PropFeature ret2 = new PropFeatureImpl(ret);return ret2;
      }

      if (o1 is string && o2 is string && (o3 is int || o3 is short) &&
          (o4 is int || o4 is short))
      {
        VelteLix.PropFeature ret = ((VelteLix.PropFeature)r).setIndex(
          (string)o1, (string)o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
        PropFeature ret2 = new PropFeatureImpl(ret);return ret2;
      }

      if (o1 is string && o2 is bool && (o3 is int || o3 is short) && (o4 is int || o4 is short))
      {
        VelteLix.PropFeature ret = ((VelteLix.PropFeature)r).setIndex(
          (string)o1, (bool)o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
        PropFeature ret2 = new PropFeatureImpl(ret);return ret2;
      }

      if (o1 is string && o2 is double && (o3 is int || o3 is short) && (o4 is int || o4 is short))
      {
        VelteLix.PropFeature ret = ((VelteLix.PropFeature)r).setIndex(
          (string)o1, (double)o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
        PropFeature ret2 = new PropFeatureImpl(ret);return ret2;
      }

      if (o1 is string && (o2 is int || o2 is short) && (o3 is int || o3 is short) &&
          (o4 is int || o4 is short))
      {
        VelteLix.PropFeature ret = ((VelteLix.PropFeature)r).setIndex(
          (string)o1, Convert.ToInt32(o2), Convert.ToInt32(o3), Convert.ToInt32(o4));
        PropFeature ret2 = new PropFeatureImpl(ret);return ret2;
      }

      // Also reached whenever o1 is not a string, since every branch above tests that first.
      throw new ArgumentException("Invalid argument type for function: ResultFeature.setIndex"
      );
    }

    /// <summary>
    /// active and the other ModelEntity setters return a new ModelEntityImpl around the wrapped
    /// result, so a chained call continues on the ModelEntity interface, not on this ResultFeature.
    /// </summary>
    public  ModelEntity active(bool flag)
    {VelteLix.ModelEntity ret =  ((VelteLix.ModelEntity)r).active( flag);
ModelEntity ret2 = new ModelEntityImpl(ret);return ret2;

    }

    /// <summary>
    /// Reads through the no-argument author(), while author(name) below forwards the one-argument
    /// overload; get_comments, get_label, get_model, get_name, get_tag and get_version pair with
    /// their setters the same way.
    /// </summary>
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
    /// With no argument COM passes Missing and the no-argument docMarker runs; a string selects the
    /// one-argument overload, and anything else throws ArgumentException. help follows the same
    /// pattern.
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

      throw new ArgumentException("Invalid argument type for function: ResultFeature.docMarker"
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

      throw new ArgumentException("Invalid argument type for function: ResultFeature.help"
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

    /// <summary>
    /// ToString, GetHashCode and Equals all defer to r, so wrappers built separately around the
    /// same VelteLix object hash alike and compare equal.
    /// </summary>
    public override string ToString()
    {
      return r.ToString();
    }

    public override int GetHashCode()
    {
      return r.GetHashCode();
    }

    /// <summary>
    /// A null or any object other than a ResultFeatureImpl yields false; otherwise the wrapped
    /// objects decide through their own Equals.
    /// </summary>
    public override bool Equals(object obj)
    {
      ResultFeatureImpl o = obj as ResultFeatureImpl;
      if (o == null)
      {
        return false;
      }

      return r.Equals(o.r);
    }

    /// <summary>
    /// Casts r to VelteLix.PrimitiveModelEntity and wraps the container in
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
    /// The view members below cast r to VelteLix.ViewBase on every call and throw
    /// InvalidCastException if the wrapped object is not one; axis and camera come back as
    /// ViewFeatureImpl.
    /// </summary>
    public  ViewFeature axis()
    {VelteLix.ViewFeature ret = ((VelteLix.ViewBase)r).axis();
ViewFeature ret2 = new ViewFeatureImpl(ret);return ret2;

    }

    public  ViewFeature camera()
    {VelteLix.ViewFeature ret = ((VelteLix.ViewBase)r).camera();
ViewFeature ret2 = new ViewFeatureImpl(ret);return ret2;

    }

    public  HideGeomList hideEntities()
    {VelteLix.HideGeomList ret =  ((VelteLix.ViewBase)r).hideEntities();
HideGeomList ret2 = new HideGeomListImpl(ret);return ret2;

    }

    /// <summary>
    /// Each list getter has a get_ twin that passes a tag to the same wrapped method and wraps a
    /// single element: get_hideEntities(tag) returns a HideGeomImpl, while hideEntities() returns a
    /// HideGeomListImpl.
    /// </summary>
    public  HideGeom get_hideEntities(string tag)
    {
        VelteLix.HideGeom ret = ((VelteLix.ViewBase)r).hideEntities(tag);HideGeom ret2 = new HideGeomImpl(ret);return ret2;
    }

    public  HideMeshList hideMesh()
    {VelteLix.HideMeshList ret =  ((VelteLix.ViewBase)r).hideMesh();
HideMeshList ret2 = new HideMeshListImpl(ret);return ret2;

    }

    public  HideMesh get_hideMesh(string tag)
    {
        VelteLix.HideMesh ret = ((VelteLix.ViewBase)r).hideMesh(tag);HideMesh ret2 = new HideMeshImpl(ret);return ret2;
    }

    public  HideDrawList hideObjects()
    {VelteLix.HideDrawList ret =  ((VelteLix.ViewBase)r).hideObjects();
HideDrawList ret2 = new HideDrawListImpl(ret);return ret2;

    }

    public  HideDraw get_hideObjects(string tag)
    {
        VelteLix.HideDraw ret = ((VelteLix.ViewBase)r).hideObjects(tag);HideDraw ret2 = new HideDrawImpl(ret);return ret2;
    }

    public  ViewFeatureList light()
    {VelteLix.ViewFeatureList ret =  ((VelteLix.ViewBase)r).light();
ViewFeatureList ret2 = new ViewFeatureListImpl(ret);return ret2;

    }

    public  ViewFeature get_light(string tag)
    {
        VelteLix.ViewFeature ret = ((VelteLix.ViewBase)r).light(tag);ViewFeature ret2 = new ViewFeatureImpl(ret);return ret2;
    }

  }
}
