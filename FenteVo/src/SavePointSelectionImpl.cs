/*
 * Adapts a wrapped VelteLix.SavePointSelection for COM clients. Every public member forwards to
 * the single field r. Where the wrapped call returns another model object, that object is wrapped
 * in the matching *Impl class, so callers only ever see FenteVo interface types. Methods that take
 * [Optional] object parameters emulate overloads: they test the runtime types of the arguments,
 * with omitted ones arriving as System.Reflection.Missing, call one wrapped overload, and throw
 * ArgumentException when no pattern matches. Some calls first cast r to a base interface to pick
 * the intended overload, and two-dimensional arrays pass through ConvertUtils in both directions.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
  /// <summary>
  /// ComVisible exposes the class to COM. ClassInterfaceType.None stops .NET from generating a
  /// class interface, so COM clients reach these members only through the implemented
  /// SavePointSelection interface.
  /// </summary>
  [ComVisible(true)]
  [ClassInterface(ClassInterfaceType.None)]
 public class SavePointSelectionImpl : SavePointSelection {

    /// <summary>
    /// The wrapped object that every member delegates to, including ToString, GetHashCode and
    /// Equals. It is assigned only in the constructor, and any call made while it is null ends in a
    /// NullReferenceException.
    /// </summary>
    private VelteLix.SavePointSelection r;

    /// <summary>
    /// Being internal, only code in this assembly can build the wrapper. The argument is stored
    /// without a null check.
    /// </summary>
    internal SavePointSelectionImpl(VelteLix.SavePointSelection r) {
    this.r = r;
    }

    // com.rennetor.model.SelectionFeature
    public String get_model()
    {
                // The cast picks the ModelEntity form of the parameterless model() getter. That
                // form returns a string, unlike the model(String) call below, which returns a
                // SelectionFeature.
                return ((VelteLix.ModelEntity) r).model();
    }

        public SelectionFeature model(String modelTag)
        {
                // The cast selects the SelectionFeature overload, so the call returns a
                // VelteLix.SelectionFeature that can be handed to SelectionFeatureImpl.
                VelteLix.SelectionFeature retVal = ((VelteLix.SelectionFeature) r).model(modelTag);
                // A new wrapper is built on every call and never cached, so repeated calls hand
                // COM clients distinct wrapper objects.
                SelectionFeature retValObject = (SelectionFeature) new SelectionFeatureImpl(retVal);
                return retValObject;
        }

        // com.rennetor.model.Selection
        public  Selection add(ref int[] entities)
        {
                // The array is forwarded as is. The ref parameter is never reassigned here, so the
                // caller's array reference is unchanged after the call.
                VelteLix.Selection retVal = r.add(entities);
                Selection retValObject = (Selection) new SelectionImpl(retVal);
                return retValObject;
        }

        public  Selection all()
        {
                // all, allGeom, allVoids, global and inherit share one pattern: take the Selection
                // that r returns and wrap it in a new SelectionImpl.
                VelteLix.Selection retVal = r.all();
                Selection retValObject = (Selection) new SelectionImpl(retVal);
                return retValObject;
        }

        public  Selection allGeom()
        {
                VelteLix.Selection retVal = r.allGeom();
                Selection retValObject = (Selection) new SelectionImpl(retVal);
                return retValObject;
        }

        public  Selection allVoids()
        {
                VelteLix.Selection retVal = r.allVoids();
                Selection retValObject = (Selection) new SelectionImpl(retVal);
                return retValObject;
        }

        public int[] entities([Optional] object o1, [Optional] object o2)
        {
                // Int16 is accepted alongside int because COM callers may send small integers as
                // 16-bit values; Convert.ToInt32 widens either, so entities((short)2) reaches
                // Selection.entities(2). A String first argument with an integer second goes to
                // the AbstractSelection two-argument form, and anything else throws.
                if (o1 is int || (o1 is Int16 && o2 is System.Reflection.Missing))
                        return       ((VelteLix.Selection) r).entities(Convert.ToInt32(o1));
                else
                if ((o1 is String && o2 is int || o2 is Int16))
                        return       ((VelteLix.AbstractSelection) r).entities((String) o1, Convert.ToInt32(o2));
                else
                   throw new ArgumentException("Invalid argument type for function: SavePointSelection.entities");
        }

        public String get_geom()
        {
                // The cast picks AbstractSelection's parameterless geom(), which returns a string.
                // The geom overloads below instead return a wrapped Selection.
                return ((VelteLix.AbstractSelection) r).geom();
        }

        public  Selection geom([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4)
        {
                // There are four accepted shapes: (String), (int), (String, int) and (String, int,
                // int, String[]). Requiring Missing for every trailing slot keeps a call such as
                // geom("g1", 2) out of the one-argument branch, so it reaches the (String, int)
                // branch.
                if (o1 is String && o2 is System.Reflection.Missing && o3 is System.Reflection.Missing && o4 is System.Reflection.Missing) {
                        VelteLix.Selection retVal = ((VelteLix.Selection) r).geom((String) o1);
                        Selection retValObject = (Selection) new SelectionImpl(retVal);
                        return retValObject;
                }
                else
                if ((o1 is int || o1 is Int16 && o2 is System.Reflection.Missing && o3 is System.Reflection.Missing && o4 is System.Reflection.Missing)) {
                        VelteLix.Selection retVal = ((VelteLix.Selection) r).geom(Convert.ToInt32(o1));
                        Selection retValObject = (Selection) new SelectionImpl(retVal);
                        return retValObject;
                }
                else
                if (o1 is String && (o2 is int || o2 is Int16) && o3 is System.Reflection.Missing && o4 is System.Reflection.Missing) {
                        VelteLix.Selection retVal = ((VelteLix.Selection) r).geom((String) o1, Convert.ToInt32(o2));
                        Selection retValObject = (Selection) new SelectionImpl(retVal);
                        return retValObject;
                }
                else
                if (o1 is String && (o2 is int || o2 is Int16) && (o3 is int || o3 is Int16) && o4 is String[]) {
                        VelteLix.Selection retVal = ((VelteLix.Selection) r).geom((String) o1, Convert.ToInt32(o2), Convert.ToInt32(o3), (String[]) o4);
                        Selection retValObject = (Selection) new SelectionImpl(retVal);
                        return retValObject;
                }
                else
                   throw new ArgumentException("Invalid argument type for function: SavePointSelection.geom");
        }

        public  Selection global()
        {
                VelteLix.Selection retVal = r.global();
                Selection retValObject = (Selection) new SelectionImpl(retVal);
                return retValObject;
        }

        public  Selection inherit(bool flag)
        {
                VelteLix.Selection retVal = r.inherit(flag);
                Selection retValObject = (Selection) new SelectionImpl(retVal);
                return retValObject;
        }

        public int inputDimension()
        {
                return r.inputDimension();
        }

        public int[] inputEntities()
        {
                return r.inputEntities();
        }

        /// <summary>
        /// The parameter is marked optional, but only an int or Int16 is accepted. Omitting it
        /// passes Missing, which leads to the ArgumentException.
        /// </summary>
        public int[] interiorEntities([Optional] object o1)
        {
                if ((o1 is int || o1 is Int16))
                        return       r.interiorEntities(Convert.ToInt32(o1));
                else
                   throw new ArgumentException("Invalid argument type for function: SavePointSelection.interiorEntities");
        }

        public bool isGeom()
        {
                return r.isGeom();
        }

        public bool isGlobal()
        {
                return r.isGlobal();
        }

        public bool isInheriting()
        {
                return r.isInheriting();
        }

        /// <summary>
        /// A string value selects the String overload, an integer selects int, and 5.0 selects
        /// Double; float, long, decimal and null values match nothing and throw. For example,
        /// set("p", 5) reaches the int overload while set("p", 5.0) reaches the Double one.
        /// </summary>
        public void set([Optional] object o1, [Optional] object o2)
        {
                // An int[] with o2 omitted goes to Selection.set and replaces the entity list. A
                // String first argument routes to a PropFeature.set overload chosen by the runtime
                // type of o2. Two-dimensional values (String[,], bool[,], Double[,], int[,]) go
                // through ConvertUtils.a2ja before the wrapped call; one-dimensional arrays are
                // passed unchanged.
                if (o1 is int[] && o2 is System.Reflection.Missing) {
                        ((VelteLix.Selection) r).set((int[]) o1);
                        return;
                }
                else
                if (o1 is String && o2 is String) {
                        ((VelteLix.PropFeature) r).set((String) o1, (String) o2);
                        return;
                }
                else
                if (o1 is String && o2 is String[]) {
                        ((VelteLix.PropFeature) r).set((String) o1, (String[]) o2);
                        return;
                }
                else
                if (o1 is String && o2 is String[,]) {
                        ((VelteLix.PropFeature) r).set((String) o1, ConvertUtils.a2ja((String[,]) o2));
                        return;
                }
                else
                if (o1 is String && o2 is bool) {
                        ((VelteLix.PropFeature) r).set((String) o1, (bool) o2);
                        return;
                }
                else
                if (o1 is String && o2 is bool[]) {
                        ((VelteLix.PropFeature) r).set((String) o1, (bool[]) o2);
                        return;
                }
                else
                if (o1 is String && o2 is bool[,]) {
                        ((VelteLix.PropFeature) r).set((String) o1, ConvertUtils.a2ja((bool[,]) o2));
                        return;
                }
                else
                if (o1 is String && o2 is Double) {
                        ((VelteLix.PropFeature) r).set((String) o1, (Double) o2);
                        return;
                }
                else
                if (o1 is String && o2 is double[]) {
                        ((VelteLix.PropFeature) r).set((String) o1, (double[]) o2);
                        return;
                }
                else
                if (o1 is String && o2 is Double[,]) {
                        ((VelteLix.PropFeature) r).set((String) o1, ConvertUtils.a2ja((Double[,]) o2));
                        return;
                }
                else
                if (o1 is String && o2 is int || o2 is Int16) {
                        ((VelteLix.PropFeature) r).set((String) o1, Convert.ToInt32(o2));
                        return;
                }
                else
                if (o1 is String && o2 is int[]) {
                        ((VelteLix.PropFeature) r).set((String) o1, (int[]) o2);
                        return;
                }
                else
                if (o1 is String && o2 is int[,]) {
                        ((VelteLix.PropFeature) r).set((String) o1, ConvertUtils.a2ja((int[,]) o2));
                        return;
                }
                else
                   throw new ArgumentException("Invalid argument type for function: SavePointSelection.set");
        }

        // com.rennetor.model.AbstractSelection
        public int[] dimension()
        {
                return r.dimension();
        }

        public String[] objects()
        {
                // The cast picks the AbstractSelection form of objects().
                return ((VelteLix.AbstractSelection) r).objects();
        }

        // com.rennetor.model.ModelEntity
        public  ModelEntity active(bool flag)
        {
                // This call and the other ModelEntity setters (author, comments, label, name,
                // resetAuthor, tag, version) return whatever the wrapped call returns, wrapped in
                // a new ModelEntityImpl and typed as ModelEntity.
                VelteLix.ModelEntity retVal = r.active(flag);
                ModelEntity retValObject = (ModelEntity) new ModelEntityImpl(retVal);
                return retValObject;
        }

        /// <summary>
        /// Each get_ method calls the parameterless wrapped form to read a value. The same-named
        /// method that takes an argument calls the one-argument form to write it.
        /// </summary>
        public String get_author()
        {
                return r.author();
        }

        public  ModelEntity author(String name)
        {
                VelteLix.ModelEntity retVal = r.author(name);
                ModelEntity retValObject = (ModelEntity) new ModelEntityImpl(retVal);
                return retValObject;
        }

        public String get_comments()
        {
                return r.comments();
        }

        public  ModelEntity comments(String comment)
        {
                VelteLix.ModelEntity retVal = r.comments(comment);
                ModelEntity retValObject = (ModelEntity) new ModelEntityImpl(retVal);
                return retValObject;
        }

        public String dateCreated()
        {
                return r.dateCreated();
        }

        public String dateModified()
        {
                return r.dateModified();
        }

        public String docMarker([Optional] object o1)
        {
                // An omitted argument (Missing) reaches the parameterless overload and a string
                // reaches the one-argument overload. A null argument is neither, so it throws like
                // any other type.
                if (o1 is System.Reflection.Missing)
                   return      r.docMarker();
                else
                if (o1 is String)
                        return       r.docMarker((String) o1);
                else
                   throw new ArgumentException("Invalid argument type for function: SavePointSelection.docMarker");
        }

        public String help([Optional] object o1)
        {
                // This uses the same dispatch as docMarker: an omitted argument means no argument,
                // a string means the one-argument form, and anything else, null included, throws.
                if (o1 is System.Reflection.Missing)
                   return      r.help();
                else
                if (o1 is String)
                        return       r.help((String) o1);
                else
                   throw new ArgumentException("Invalid argument type for function: SavePointSelection.help");
        }

        public String icon()
        {
                return r.icon();
        }

        public bool isActive()
        {
                return r.isActive();
        }

        public String get_label()
        {
                // As in get_model, the cast picks the ModelEntity overload; get_name, name,
                // get_tag and tag below use the same cast.
                return ((VelteLix.ModelEntity) r).label();
        }

        public  ModelEntity label(String label)
        {
                VelteLix.ModelEntity retVal = ((VelteLix.ModelEntity) r).label(label);
                ModelEntity retValObject = (ModelEntity) new ModelEntityImpl(retVal);
                return retValObject;
        }

        public String lastModifiedBy()
        {
                return r.lastModifiedBy();
        }

        public String get_name()
        {
                return ((VelteLix.ModelEntity) r).name();
        }

        public  ModelEntity name(String arg0)
        {
                VelteLix.ModelEntity retVal = ((VelteLix.ModelEntity) r).name(arg0);
                ModelEntity retValObject = (ModelEntity) new ModelEntityImpl(retVal);
                return retValObject;
        }

        public  ModelEntity resetAuthor(String name)
        {
                VelteLix.ModelEntity retVal = r.resetAuthor(name);
                ModelEntity retValObject = (ModelEntity) new ModelEntityImpl(retVal);
                return retValObject;
        }

        public String scope()
        {
                return r.scope();
        }

        public String get_tag()
        {
                return ((VelteLix.ModelEntity) r).tag();
        }

        public  ModelEntity tag(String tag)
        {
                VelteLix.ModelEntity retVal = ((VelteLix.ModelEntity) r).tag(tag);
                ModelEntity retValObject = (ModelEntity) new ModelEntityImpl(retVal);
                return retValObject;
        }

        public long timeCreated()
        {
                return r.timeCreated();
        }

        public long timeModified()
        {
                return r.timeModified();
        }

        public String get_version()
        {
                return r.version();
        }

        public  ModelEntity version(String version)
        {
                VelteLix.ModelEntity retVal = r.version(version);
                ModelEntity retValObject = (ModelEntity) new ModelEntityImpl(retVal);
                return retValObject;
        }

        // java.lang.Object
        public override String ToString()
        {
                   // Text, hash code and equality all come from r. Two wrappers around equal
                   // wrapped objects therefore compare equal and hash alike, which keeps Equals
                   // and GetHashCode consistent.
                   return       r.ToString();
        }

        public override int GetHashCode()
        {
                   return       r.GetHashCode();
        }

        public override bool Equals(Object obj)
        {
                // The as cast gives null both when obj is null and when obj is any other class,
                // even another wrapper type around the same wrapped object, so all of those cases
                // return false.
                SavePointSelectionImpl temp = obj as SavePointSelectionImpl;
                if (Object.ReferenceEquals(temp, null))
                        return       false;
                return       r.Equals(temp.r);
        }

        // com.rennetor.model.PrimitiveModelEntity
        public PrimitiveModelEntity getContainer()
        {
                // The container is wrapped in PrimitiveModelEntityImpl rather than in a wrapper
                // specific to its real type.
                VelteLix.PrimitiveModelEntity retVal = r.getContainer();
                PrimitiveModelEntity retValObject = (PrimitiveModelEntity) new PrimitiveModelEntityImpl(retVal);
                return retValObject;
        }

        public String getDisplayString()
        {
                return r.getDisplayString();
        }

        // com.rennetor.model.PropFeature
        public String[] getAllowedPropertyValues(String name)
        {
                return r.getAllowedPropertyValues(name);
        }

        public bool getBoolean(String name)
        {
                return r.getBoolean(name);
        }

        public bool[] getBooleanArray(String name)
        {
                return r.getBooleanArray(name);
        }

        public bool[,] getBooleanMatrix(String name)
        {
                // The matrix getters run the wrapped result through ConvertUtils.ja2a so COM
                // clients receive a rectangular two-dimensional array; one-dimensional getters
                // return the wrapped array directly.
                return ConvertUtils.ja2a(r.getBooleanMatrix(name));
        }

        public Double getDouble(String name)
        {
                return r.getDouble(name);
        }

        public double[] getDoubleArray(String name)
        {
                return r.getDoubleArray(name);
        }

        public Double[,] getDoubleMatrix(String name)
        {
                return ConvertUtils.ja2a(r.getDoubleMatrix(name));
        }

        public int getEntryKeyIndex(String name, String key)
        {
                return r.getEntryKeyIndex(name, key);
        }

        public String[] getEntryKeys(String name)
        {
                return r.getEntryKeys(name);
        }

        public int getInt(String name)
        {
                return r.getInt(name);
        }

        public int[] getIntArray(String name)
        {
                return r.getIntArray(name);
        }

        public int[,] getIntMatrix(String name)
        {
                return ConvertUtils.ja2a(r.getIntMatrix(name));
        }

        public String getString([Optional] object o1, [Optional] object o2, [Optional] object o3)
        {
                // There are four shapes: (name), (name, String), (name, int) and (name, int, int).
                // For example, getString("p", 1) fails the first two tests, matches the third, and
                // calls r.getString("p", 1).
                if (o1 is String && o2 is System.Reflection.Missing && o3 is System.Reflection.Missing)
                        return       r.getString((String) o1);
                else
                if (o1 is String && o2 is String && o3 is System.Reflection.Missing)
                        return       r.getString((String) o1, (String) o2);
                else
                if (o1 is String && (o2 is int || o2 is Int16) && o3 is System.Reflection.Missing)
                        return       r.getString((String) o1, Convert.ToInt32(o2));
                else
                if (o1 is String && (o2 is int || o2 is Int16) && (o3 is int || o3 is Int16))
                        return       r.getString((String) o1, Convert.ToInt32(o2), Convert.ToInt32(o3));
                else
                   throw new ArgumentException("Invalid argument type for function: SavePointSelection.getString");
        }

        public String[] getStringArray(String name)
        {
                return r.getStringArray(name);
        }

        public String[,] getStringMatrix(String name)
        {
                return ConvertUtils.ja2a(r.getStringMatrix(name));
        }

        public String getType()
        {
                return r.getType();
        }

        public String getValueType(String name)
        {
                return r.getValueType(name);
        }

        public bool hasProperty(String name)
        {
                return r.hasProperty(name);
        }

        public bool hasSelection()
        {
                return r.hasSelection();
        }

        public  PropFeature move(String name, int firstIndex, int lastIndex, int newPosition)
        {
                // The parameters are already typed, so no dispatch is needed; the returned
                // PropFeature is wrapped in PropFeatureImpl.
                VelteLix.PropFeature retVal = r.move(name, firstIndex, lastIndex, newPosition);
                PropFeature retValObject = (PropFeature) new PropFeatureImpl(retVal);
                return retValObject;
        }

        public String[] properties()
        {
                return r.properties();
        }

        public LocalSelection selection()
        {
                // The cast picks SelectionEntity's parameterless selection(), which returns a
                // LocalSelection. The overload with a name argument in get_selection returns an
                // AbstractSelection instead.
                VelteLix.LocalSelection retVal = ((VelteLix.SelectionEntity) r).selection();
                LocalSelection retValObject = (LocalSelection) new LocalSelectionImpl(retVal);
                return retValObject;
        }

        public AbstractSelection get_selection(String name)
        {
                VelteLix.AbstractSelection retVal = ((VelteLix.PropFeature) r).selection(name);
                AbstractSelection retValObject = (AbstractSelection) new AbstractSelectionImpl(retVal);
                return retValObject;
        }

        public  PropFeature setEntry([Optional] object o1, [Optional] object o2, [Optional] object o3)
        {
                // The first two arguments must be strings, and the type of o3 picks the value
                // overload: String, bool, Double, or an integer widened by Convert.ToInt32.
                if (o1 is String && o2 is String && o3 is String) {
                        VelteLix.PropFeature retVal = r.setEntry((String) o1, (String) o2, (String) o3);
                        PropFeature retValObject = (PropFeature) new PropFeatureImpl(retVal);
                        return retValObject;
                }
                else
                if (o1 is String && o2 is String && o3 is bool) {
                        VelteLix.PropFeature retVal = r.setEntry((String) o1, (String) o2, (bool) o3);
                        PropFeature retValObject = (PropFeature) new PropFeatureImpl(retVal);
                        return retValObject;
                }
                else
                if (o1 is String && o2 is String && o3 is Double) {
                        VelteLix.PropFeature retVal = r.setEntry((String) o1, (String) o2, (Double) o3);
                        PropFeature retValObject = (PropFeature) new PropFeatureImpl(retVal);
                        return retValObject;
                }
                else
                if (o1 is String && o2 is String && o3 is int || o3 is Int16) {
                        VelteLix.PropFeature retVal = r.setEntry((String) o1, (String) o2, Convert.ToInt32(o3));
                        PropFeature retValObject = (PropFeature) new PropFeatureImpl(retVal);
                        return retValObject;
                }
                else
                   throw new ArgumentException("Invalid argument type for function: SavePointSelection.setEntry");
        }

        public  PropFeature setIndex([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4)
        {
                // The three-argument forms require o4 to be Missing and accept scalars or
                // one-dimensional arrays in o2. The four-argument forms accept only scalar values
                // (String, bool, Double, integer); an array in o2 together with o4 throws.
                if (o1 is String && o2 is String && (o3 is int || o3 is Int16) && o4 is System.Reflection.Missing) {
                        VelteLix.PropFeature retVal = r.setIndex((String) o1, (String) o2, Convert.ToInt32(o3));
                        PropFeature retValObject = (PropFeature) new PropFeatureImpl(retVal);
                        return retValObject;
                }
                else
                if (o1 is String && o2 is String[] && (o3 is int || o3 is Int16) && o4 is System.Reflection.Missing) {
                        VelteLix.PropFeature retVal = r.setIndex((String) o1, (String[]) o2, Convert.ToInt32(o3));
                        PropFeature retValObject = (PropFeature) new PropFeatureImpl(retVal);
                        return retValObject;
                }
                else
                if (o1 is String && o2 is bool && (o3 is int || o3 is Int16) && o4 is System.Reflection.Missing) {
                        VelteLix.PropFeature retVal = r.setIndex((String) o1, (bool) o2, Convert.ToInt32(o3));
                        PropFeature retValObject = (PropFeature) new PropFeatureImpl(retVal);
                        return retValObject;
                }
                else
                if (o1 is String && o2 is bool[] && (o3 is int || o3 is Int16) && o4 is System.Reflection.Missing) {
                        VelteLix.PropFeature retVal = r.setIndex((String) o1, (bool[]) o2, Convert.ToInt32(o3));
                        PropFeature retValObject = (PropFeature) new PropFeatureImpl(retVal);
                        return retValObject;
                }
                else
                if (o1 is String && o2 is Double && (o3 is int || o3 is Int16) && o4 is System.Reflection.Missing) {
                        VelteLix.PropFeature retVal = r.setIndex((String) o1, (Double) o2, Convert.ToInt32(o3));
                        PropFeature retValObject = (PropFeature) new PropFeatureImpl(retVal);
                        return retValObject;
                }
                else
                if (o1 is String && o2 is Double[] && (o3 is int || o3 is Int16) && o4 is System.Reflection.Missing) {
                        VelteLix.PropFeature retVal = r.setIndex((String) o1, (Double[]) o2, Convert.ToInt32(o3));
                        PropFeature retValObject = (PropFeature) new PropFeatureImpl(retVal);
                        return retValObject;
                }
                else
                if (o1 is String && (o2 is int || o2 is Int16) && (o3 is int || o3 is Int16) && o4 is System.Reflection.Missing) {
                        VelteLix.PropFeature retVal = r.setIndex((String) o1, Convert.ToInt32(o2), Convert.ToInt32(o3));
                        PropFeature retValObject = (PropFeature) new PropFeatureImpl(retVal);
                        return retValObject;
                }
                else
                if (o1 is String && o2 is int[] && (o3 is int || o3 is Int16) && o4 is System.Reflection.Missing) {
                        VelteLix.PropFeature retVal = r.setIndex((String) o1, (int[]) o2, Convert.ToInt32(o3));
                        PropFeature retValObject = (PropFeature) new PropFeatureImpl(retVal);
                        return retValObject;
                }
                else
                if (o1 is String && o2 is String && (o3 is int || o3 is Int16) && (o4 is int || o4 is Int16)) {
                        VelteLix.PropFeature retVal = r.setIndex((String) o1, (String) o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
                        PropFeature retValObject = (PropFeature) new PropFeatureImpl(retVal);
                        return retValObject;
                }
                else
                if (o1 is String && o2 is bool && (o3 is int || o3 is Int16) && (o4 is int || o4 is Int16)) {
                        VelteLix.PropFeature retVal = r.setIndex((String) o1, (bool) o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
                        PropFeature retValObject = (PropFeature) new PropFeatureImpl(retVal);
                        return retValObject;
                }
                else
                if (o1 is String && o2 is Double && (o3 is int || o3 is Int16) && (o4 is int || o4 is Int16)) {
                        // For example, setIndex("p", 2.5, 1, 0) fails every three-argument branch
                        // because o4 is not Missing, fails the String and bool four-argument
                        // tests, and lands here with 1 and 0 as the indices.
                        VelteLix.PropFeature retVal = r.setIndex((String) o1, (Double) o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
                        PropFeature retValObject = (PropFeature) new PropFeatureImpl(retVal);
                        return retValObject;
                }
                else
                if (o1 is String && (o2 is int || o2 is Int16) && (o3 is int || o3 is Int16) && (o4 is int || o4 is Int16)) {
                        VelteLix.PropFeature retVal = r.setIndex((String) o1, Convert.ToInt32(o2), Convert.ToInt32(o3), Convert.ToInt32(o4));
                        PropFeature retValObject = (PropFeature) new PropFeatureImpl(retVal);
                        return retValObject;
                }
                else
                   throw new ArgumentException("Invalid argument type for function: SavePointSelection.setIndex");
        }
    }
}
