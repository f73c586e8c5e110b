/*
 * Presents one VelteLix.SelectionFeature to COM clients as a single object answering selection
 * queries, named-property reads and writes, and entity metadata. Each member casts the one stored
 * reference to the VelteLix interface that declares it. A member therefore works only if the
 * wrapped object implements that interface; otherwise the cast throws InvalidCastException at call
 * time. Methods with [Optional] object parameters test each argument's runtime type branch by
 * branch, call the first overload that fits, and throw ArgumentException when none does. Results
 * that are VelteLix objects come back inside newly built wrapper classes.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace FenteVo
{
    /// <summary>
    /// COM wrapper around a VelteLix.SelectionFeature. It combines the Selection,
    /// AbstractSelection, PropFeature and ModelEntity members, reaching each by casting the one
    /// wrapped object. Loosely typed optional arguments are matched against the overloads in a
    /// fixed branch order.
    /// </summary>
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class SelectionFeatureImpl : SelectionFeature
    {
        /// <summary>
        /// The wrapped feature. The constructor sets it and no member replaces it.
        /// </summary>
        private VelteLix.SelectionFeature r;

        /// <summary>
        /// No public parameterless constructor exists, so COM clients cannot create this class. It
        /// is built around an existing VelteLix.SelectionFeature by code in this assembly.
        /// </summary>
        internal SelectionFeatureImpl(VelteLix.SelectionFeature r)
        {
            this.r = r;
        }


        public string get_model()
        {
            return ((VelteLix.ModelEntity)(r)).model();

        }


        /// <summary>
        /// Unlike the other setters, this one calls model on the SelectionFeature reference itself
        /// and wraps the result as a SelectionFeatureImpl. The caller keeps the full
        /// SelectionFeature interface instead of dropping to ModelEntity.
        /// </summary>
        public SelectionFeature model(string modelTag)
        {
            var tmp1 = r.model(modelTag);
            SelectionFeature tmp2 = new SelectionFeatureImpl(tmp1);
            return tmp2;
        }


        /// <summary>
        /// The ref parameter is never reassigned here, so the caller's array reference comes back
        /// as it was passed. The array itself is handed to Selection.add.
        /// </summary>
        public Selection add(ref int[] entities)
        {
            var tmp1 = ((VelteLix.Selection)(r)).add(entities);
            Selection tmp2 = new SelectionImpl(tmp1);
            return tmp2;
        }


        /// <summary>
        /// all, allGeom and allVoids each wrap the Selection result as a SelectionImpl, so chained
        /// calls continue on the Selection interface rather than on this one.
        /// </summary>
        public Selection all()
        {
            var tmp1 = ((VelteLix.Selection)(r)).all();
            Selection tmp2 = new SelectionImpl(tmp1);
            return tmp2;
        }


        public Selection allGeom()
        {
            var tmp1 = ((VelteLix.Selection)(r)).allGeom();
            Selection tmp2 = new SelectionImpl(tmp1);
            return tmp2;
        }


        public Selection allVoids()
        {
            var tmp1 = ((VelteLix.Selection)(r)).allVoids();
            Selection tmp2 = new SelectionImpl(tmp1);
            return tmp2;
        }


        public int[] entities([Optional] object o1, [Optional] object o2)
        {
            if (o1 is System.Int32 || o1 is System.Int16 && o2 is System.Reflection.Missing)
            {
                // The first argument goes through Convert.ToInt32, so a 16-bit integer from a COM
                // client reaches Selection.entities as an int.
                return ((VelteLix.Selection)(r)).entities(System.Convert.ToInt32(o1));
            }
            else if (o1 is string && (o2 is System.Int32 || o2 is System.Int16))
            {
                // A string first argument with an integer second goes to
                // AbstractSelection.entities. For example, entities("x", 2) calls entities("x",
                // 2), and a 16-bit 2 is widened first.
                return ((VelteLix.AbstractSelection)(r)).entities((string)o1, System.Convert.ToInt32(o2));
            }
            else throw new System.ArgumentException("Invalid argument type for function: SelectionFeature.entities");
        }


        public string get_geom()
        {
            return ((VelteLix.AbstractSelection)(r)).geom();

        }


        /// <summary>
        /// Branches are tried in order, and each shorter form requires the unused trailing
        /// arguments to be omitted (System.Reflection.Missing). For example, geom("x") takes the
        /// first branch, geom(3) the second, geom("x", 3) the third, and geom("x", 3, 2, names) the
        /// fourth. geom("x", 3, 2) with no fourth argument matches none and throws
        /// ArgumentException.
        /// </summary>
        public Selection geom([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4)
        {
            if (o1 is string && o2 is System.Reflection.Missing && o3 is System.Reflection.Missing && o4 is System.Reflection.Missing)
            {
                var tmp1 = ((VelteLix.Selection)(r)).geom((string)o1);
                Selection tmp2 = new SelectionImpl(tmp1);
                return tmp2;
            }
            else if ((o1 is System.Int32 || o1 is System.Int16) && o2 is System.Reflection.Missing && o3 is System.Reflection.Missing && o4 is System.Reflection.Missing)
            {
                var tmp1 = ((VelteLix.Selection)(r)).geom(System.Convert.ToInt32(o1));
                Selection tmp2 = new SelectionImpl(tmp1);
                return tmp2;
            }
            else if (o1 is string && (o2 is System.Int32 || o2 is System.Int16) && o3 is System.Reflection.Missing && o4 is System.Reflection.Missing)
            {
                var tmp1 = ((VelteLix.Selection)(r)).geom((string)o1, System.Convert.ToInt32(o2));
                Selection tmp2 = new SelectionImpl(tmp1);
                return tmp2;
            }
            else if (o1 is string && (o2 is System.Int32 || o2 is System.Int16) && ((o3 is System.Int32 || o3 is System.Int16) && o4 is string[]))
            {
                // The fourth argument must pass the is string[] test. An array whose runtime type
                // is object[] does not pass it and falls through to the exception.
                var tmp1 = ((VelteLix.Selection)(r)).geom((string)o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3), (string[])o4);
                Selection tmp2 = new SelectionImpl(tmp1);
                return tmp2;
            }
            else throw new System.ArgumentException("Invalid argument type for function: SelectionFeature.geom");
        }


        public Selection global()
        {
            var tmp1 = ((VelteLix.Selection)(r)).global();
            Selection tmp2 = new SelectionImpl(tmp1);
            return tmp2;
        }


        public Selection inherit(bool flag)
        {
            var tmp1 = ((VelteLix.Selection)(r)).inherit(flag);
            Selection tmp2 = new SelectionImpl(tmp1);
            return tmp2;
        }


        public int inputDimension()
        {
            return ((VelteLix.Selection)(r)).inputDimension();
        }


        public int[] inputEntities()
        {
            return ((VelteLix.Selection)(r)).inputEntities();
        }


        public int[] interiorEntities([Optional] object o1)
        {
            // Although declared [Optional], the argument is required. An omitted argument arrives
            // as Missing, fails the integer test and throws ArgumentException.
            if (o1 is System.Int32 || o1 is System.Int16)
            {
                return ((VelteLix.Selection)(r)).interiorEntities(System.Convert.ToInt32(o1));
            }
            else throw new System.ArgumentException("Invalid argument type for function: SelectionFeature.interiorEntities");
        }


        public bool isGeom()
        {
            return ((VelteLix.Selection)(r)).isGeom();
        }


        public bool isGlobal()
        {
            return ((VelteLix.Selection)(r)).isGlobal();
        }


        public bool isInheriting()
        {
            return ((VelteLix.Selection)(r)).isInheriting();
        }


        /// <summary>
        /// Value types are tested in a fixed order: string, string[], string[,], bool, bool[],
        /// bool[,], double, double[], double[,], then 16- or 32-bit integers, int[] and int[,]. The
        /// tests are exact type checks, so set("p", 3) reaches the integer branch and set("p", 3.0)
        /// the double branch, while a float, long or decimal value matches nothing and throws
        /// ArgumentException. Two-dimensional arrays pass through ConvertUtils.a2ja before
        /// PropFeature.set; one-dimensional arrays and scalars go straight through.
        /// </summary>
        public void set([Optional] object o1, [Optional] object o2)
        {
            // An int[] with no second argument goes to Selection.set. Every other branch writes a
            // named property through PropFeature.set, keyed by the string first argument, so
            // set(array, "p") throws.
            if (o1 is int[] && o2 is System.Reflection.Missing)
            {
                ((VelteLix.Selection)(r)).set((int[])o1);
            }
            else if (o1 is string && o2 is string)
            {
                ((VelteLix.PropFeature)(r)).set((string)o1, (string)o2);
            }
            else if (o1 is string && o2 is string[])
            {
                ((VelteLix.PropFeature)(r)).set((string)o1, (string[])o2);
            }
            else if (o1 is string && o2 is string[,])
            {
                ((VelteLix.PropFeature)(r)).set((string)o1, ConvertUtils.a2ja((string[,])o2));
            }
            else if (o1 is string && o2 is bool)
            {
                ((VelteLix.PropFeature)(r)).set((string)o1, (bool)o2);
            }
            else if (o1 is string && o2 is bool[])
            {
                ((VelteLix.PropFeature)(r)).set((string)o1, (bool[])o2);
            }
            else if (o1 is string && o2 is bool[,])
            {
                ((VelteLix.PropFeature)(r)).set((string)o1, ConvertUtils.a2ja((bool[,])o2));
            }
            else if (o1 is string && o2 is double)
            {
                ((VelteLix.PropFeature)(r)).set((string)o1, (double)o2);
            }
            else if (o1 is string && o2 is double[])
            {
                ((VelteLix.PropFeature)(r)).set((string)o1, (double[])o2);
            }
            else if (o1 is string && o2 is double[,])
            {
                ((VelteLix.PropFeature)(r)).set((string)o1, ConvertUtils.a2ja((double[,])o2));
            }
            else if (o1 is string && (o2 is System.Int32 || o2 is System.Int16))
            {
                ((VelteLix.PropFeature)(r)).set((string)o1, System.Convert.ToInt32(o2));
            }
            else if (o1 is string && o2 is int[])
            {
                ((VelteLix.PropFeature)(r)).set((string)o1, (int[])o2);
            }
            else if (o1 is string && o2 is int[,])
            {
                ((VelteLix.PropFeature)(r)).set((string)o1, ConvertUtils.a2ja((int[,])o2));
            }
            else throw new System.ArgumentException("Invalid argument type for function: SelectionFeature.set");
        }


        /// <summary>
        /// dimension and objects come from the AbstractSelection view of the wrapped object and are
        /// returned as the arrays it gives.
        /// </summary>
        public int[] dimension()
        {
            return ((VelteLix.AbstractSelection)(r)).dimension();
        }


        public string[] objects()
        {
            return ((VelteLix.AbstractSelection)(r)).objects();
        }


        /// <summary>
        /// The ModelEntity setters from here on wrap their result as ModelEntityImpl, so a chained
        /// call leaves the SelectionFeature interface. model(string) above is the only setter here
        /// that keeps it.
        /// </summary>
        public ModelEntity active(bool flag)
        {
            var tmp1 = ((VelteLix.ModelEntity)(r)).active(flag);
            ModelEntity tmp2 = new ModelEntityImpl(tmp1);
            return tmp2;
        }


        public string get_author()
        {
            return ((VelteLix.ModelEntity)(r)).author();

        }


        public ModelEntity author(string name)
        {
            var tmp1 = ((VelteLix.ModelEntity)(r)).author(name);
            ModelEntity tmp2 = new ModelEntityImpl(tmp1);
            return tmp2;
        }


        public string get_comments()
        {
            return ((VelteLix.ModelEntity)(r)).comments();

        }


        public ModelEntity comments(string comment)
        {
            var tmp1 = ((VelteLix.ModelEntity)(r)).comments(comment);
            ModelEntity tmp2 = new ModelEntityImpl(tmp1);
            return tmp2;
        }


        public string dateCreated()
        {
            return ((VelteLix.ModelEntity)(r)).dateCreated();
        }


        public string dateModified()
        {
            return ((VelteLix.ModelEntity)(r)).dateModified();
        }


        public string docMarker([Optional] object o1)
        {
            // An omitted argument arrives as System.Reflection.Missing and selects the no-argument
            // overload. A null or any non-string value throws ArgumentException.
            if (o1 is System.Reflection.Missing)
            {
                return ((VelteLix.ModelEntity)(r)).docMarker();
            }
            else if (o1 is string)
            {
                return ((VelteLix.ModelEntity)(r)).docMarker((string)o1);
            }
            else throw new System.ArgumentException("Invalid argument type for function: SelectionFeature.docMarker");
        }


        public string help([Optional] object o1)
        {
            // help uses the same three-way split as docMarker.
            if (o1 is System.Reflection.Missing)
            {
                return ((VelteLix.ModelEntity)(r)).help();
            }
            else if (o1 is string)
            {
                return ((VelteLix.ModelEntity)(r)).help((string)o1);
            }
            else throw new System.ArgumentException("Invalid argument type for function: SelectionFeature.help");
        }


        public string icon()
        {
            return ((VelteLix.ModelEntity)(r)).icon();
        }


        public bool isActive()
        {
            return ((VelteLix.ModelEntity)(r)).isActive();
        }


        public string get_label()
        {
            return ((VelteLix.ModelEntity)(r)).label();

        }


        public ModelEntity label(string label)
        {
            var tmp1 = ((VelteLix.ModelEntity)(r)).label(label);
            ModelEntity tmp2 = new ModelEntityImpl(tmp1);
            return tmp2;
        }


        public string lastModifiedBy()
        {
            return ((VelteLix.ModelEntity)(r)).lastModifiedBy();
        }


        public string get_name()
        {
            return ((VelteLix.ModelEntity)(r)).name();

        }


        public ModelEntity name(string arg0)
        {
            var tmp1 = ((VelteLix.ModelEntity)(r)).name(arg0);
            ModelEntity tmp2 = new ModelEntityImpl(tmp1);
            return tmp2;
        }


        public ModelEntity resetAuthor(string name)
        {
            var tmp1 = ((VelteLix.ModelEntity)(r)).resetAuthor(name);
            ModelEntity tmp2 = new ModelEntityImpl(tmp1);
            return tmp2;
        }


        public string scope()
        {
            return ((VelteLix.ModelEntity)(r)).scope();
        }


        public string get_tag()
        {
            return ((VelteLix.ModelEntity)(r)).tag();

        }


        public ModelEntity tag(string tag)
        {
            var tmp1 = ((VelteLix.ModelEntity)(r)).tag(tag);
            ModelEntity tmp2 = new ModelEntityImpl(tmp1);
            return tmp2;
        }


        /// <summary>
        /// timeCreated and timeModified pass long values through, beside the string forms from
        /// dateCreated and dateModified above.
        /// </summary>
        public long timeCreated()
        {
            return ((VelteLix.ModelEntity)(r)).timeCreated();
        }


        public long timeModified()
        {
            return ((VelteLix.ModelEntity)(r)).timeModified();
        }


        public string get_version()
        {
            return ((VelteLix.ModelEntity)(r)).version();

        }


        public ModelEntity version(string version)
        {
            var tmp1 = ((VelteLix.ModelEntity)(r)).version(version);
            ModelEntity tmp2 = new ModelEntityImpl(tmp1);
            return tmp2;
        }


        /// <summary>
        /// ToString, GetHashCode and Equals defer to the wrapped feature. Separately built wrappers
        /// of one VelteLix object therefore compare equal and share a hash code.
        /// </summary>
        public override string ToString()
        {
            return r.ToString();
        }


        public override int GetHashCode()
        {
            return r.GetHashCode();
        }

        public override bool Equals(Object obj)
        {
            // Equality needs another SelectionFeatureImpl. A SelectionEntityImpl or SelectionImpl
            // built around the same VelteLix object still compares unequal here.
            SelectionFeatureImpl o = obj as SelectionFeatureImpl;
            if (o == null)
                return false;
            return r.Equals(o.r);
        }


        /// <summary>
        /// The container is wrapped as a PrimitiveModelEntityImpl, so the caller sees only the
        /// PrimitiveModelEntity interface for it.
        /// </summary>
        public PrimitiveModelEntity getContainer()
        {
            var tmp1 = ((VelteLix.PrimitiveModelEntity)(r)).getContainer();
            PrimitiveModelEntity tmp2 = new PrimitiveModelEntityImpl(tmp1);
            return tmp2;
        }


        public string getDisplayString()
        {
            return ((VelteLix.PrimitiveModelEntity)(r)).getDisplayString();
        }


        public string[] getAllowedPropertyValues(string name)
        {
            return ((VelteLix.PropFeature)(r)).getAllowedPropertyValues(name);
        }


        public bool getBoolean(string name)
        {
            return ((VelteLix.PropFeature)(r)).getBoolean(name);
        }


        public bool[] getBooleanArray(string name)
        {
            return ((VelteLix.PropFeature)(r)).getBooleanArray(name);
        }


        /// <summary>
        /// Matrix getters pass the wrapped result through ConvertUtils.ja2a, and the declared
        /// return is a two-dimensional array. getDoubleMatrix, getIntMatrix and getStringMatrix
        /// follow the same pattern.
        /// </summary>
        public bool[,] getBooleanMatrix(string name)
        {
            return ConvertUtils.ja2a(((VelteLix.PropFeature)(r)).getBooleanMatrix(name));
        }


        public double getDouble(string name)
        {
            return ((VelteLix.PropFeature)(r)).getDouble(name);
        }


        public double[] getDoubleArray(string name)
        {
            return ((VelteLix.PropFeature)(r)).getDoubleArray(name);
        }


        public double[,] getDoubleMatrix(string name)
        {
            return ConvertUtils.ja2a(((VelteLix.PropFeature)(r)).getDoubleMatrix(name));
        }


        public int getEntryKeyIndex(string name, string key)
        {
            return ((VelteLix.PropFeature)(r)).getEntryKeyIndex(name, key);
        }


        public string[] getEntryKeys(string name)
        {
            return ((VelteLix.PropFeature)(r)).getEntryKeys(name);
        }


        public int getInt(string name)
        {
            return ((VelteLix.PropFeature)(r)).getInt(name);
        }


        public int[] getIntArray(string name)
        {
            return ((VelteLix.PropFeature)(r)).getIntArray(name);
        }


        public int[,] getIntMatrix(string name)
        {
            return ConvertUtils.ja2a(((VelteLix.PropFeature)(r)).getIntMatrix(name));
        }


        /// <summary>
        /// Four forms are tried in order, each needing its trailing arguments omitted:
        /// getString("p"), getString("p", "k"), getString("p", 2) and getString("p", 2, 3). A
        /// 16-bit integer is widened with Convert.ToInt32. A double such as 2.0 in the second place
        /// matches no branch and throws ArgumentException.
        /// </summary>
        public string getString([Optional] object o1, [Optional] object o2, [Optional] object o3)
        {
            if (o1 is string && o2 is System.Reflection.Missing && o3 is System.Reflection.Missing)
            {
                return ((VelteLix.PropFeature)(r)).getString((string)o1);
            }
            else if (o1 is string && o2 is string && o3 is System.Reflection.Missing)
            {
                // A string second argument selects the (string, string) overload; an integer one
                // selects the (string, int) overload below.
                return ((VelteLix.PropFeature)(r)).getString((string)o1, (string)o2);
            }
            else if (o1 is string && (o2 is System.Int32 || o2 is System.Int16) && o3 is System.Reflection.Missing)
            {
                return ((VelteLix.PropFeature)(r)).getString((string)o1, System.Convert.ToInt32(o2));
            }
            else if (o1 is string && (o2 is System.Int32 || o2 is System.Int16) && (o3 is System.Int32 || o3 is System.Int16))
            {
                return ((VelteLix.PropFeature)(r)).getString((string)o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3));
            }
            else throw new System.ArgumentException("Invalid argument type for function: SelectionFeature.getString");
        }


        public string[] getStringArray(string name)
        {
            return ((VelteLix.PropFeature)(r)).getStringArray(name);
        }


        public string[,] getStringMatrix(string name)
        {
            return ConvertUtils.ja2a(((VelteLix.PropFeature)(r)).getStringMatrix(name));
        }


        public string getType()
        {
            return ((VelteLix.PropFeature)(r)).getType();
        }


        public string getValueType(string name)
        {
            return ((VelteLix.PropFeature)(r)).getValueType(name);
        }


        public bool hasProperty(string name)
        {
            return ((VelteLix.PropFeature)(r)).hasProperty(name);
        }


        public bool hasSelection()
        {
            return ((VelteLix.PropFeature)(r)).hasSelection();
        }


        /// <summary>
        /// The three integers are forwarded as given, so their allowed ranges are those of the
        /// wrapped object. The PropFeature result is wrapped as PropFeatureImpl.
        /// </summary>
        public PropFeature move(string name, int firstIndex, int lastIndex, int newPosition)
        {
            var tmp1 = ((VelteLix.PropFeature)(r)).move(name, firstIndex, lastIndex, newPosition);
            PropFeature tmp2 = new PropFeatureImpl(tmp1);
            return tmp2;
        }


        public string[] properties()
        {
            return ((VelteLix.PropFeature)(r)).properties();
        }


        /// <summary>
        /// selection() with no argument reads through the SelectionEntity view and returns a
        /// LocalSelectionImpl. get_selection(name) below instead reads a named selection through
        /// PropFeature and wraps it as AbstractSelectionImpl.
        /// </summary>
        public LocalSelection selection()
        {
            var tmp1 = ((VelteLix.SelectionEntity)(r)).selection();
            LocalSelection tmp2 = new LocalSelectionImpl(tmp1);
            return tmp2;
        }


        public AbstractSelection get_selection(string name)
        {
            var tmp1 = ((VelteLix.PropFeature)(r)).selection(name);
            AbstractSelection tmp2 = new AbstractSelectionImpl(tmp1);
            return tmp2;
        }


        /// <summary>
        /// The third argument's type picks the overload in the order string, bool, double, integer.
        /// All three arguments are required, so an omitted one throws ArgumentException. For
        /// example, setEntry("p", "k", 2) reaches the integer branch and setEntry("p", "k", 2.0)
        /// the double branch.
        /// </summary>
        public PropFeature setEntry([Optional] object o1, [Optional] object o2, [Optional] object o3)
        {
            if (o1 is string && o2 is string && o3 is string)
            {
                var tmp1 = ((VelteLix.PropFeature)(r)).setEntry((string)o1, (string)o2, (string)o3);
                PropFeature tmp2 = new PropFeatureImpl(tmp1);
                return tmp2;
            }
            else if (o1 is string && o2 is string && o3 is bool)
            {
                var tmp1 = ((VelteLix.PropFeature)(r)).setEntry((string)o1, (string)o2, (bool)o3);
                PropFeature tmp2 = new PropFeatureImpl(tmp1);
                return tmp2;
            }
            else if (o1 is string && o2 is string && o3 is double)
            {
                var tmp1 = ((VelteLix.PropFeature)(r)).setEntry((string)o1, (string)o2, (double)o3);
                PropFeature tmp2 = new PropFeatureImpl(tmp1);
                return tmp2;
            }
            else if (o1 is string && o2 is string && (o3 is System.Int32 || o3 is System.Int16))
            {
                var tmp1 = ((VelteLix.PropFeature)(r)).setEntry((string)o1, (string)o2, System.Convert.ToInt32(o3));
                PropFeature tmp2 = new PropFeatureImpl(tmp1);
                return tmp2;
            }
            else throw new System.ArgumentException("Invalid argument type for function: SelectionFeature.setEntry");
        }


        /// <summary>
        /// Three-argument forms require o4 omitted. They take a string, string[], bool, bool[],
        /// double, double[], integer or int[] in o2, with an integer in o3. Four-argument forms
        /// take integers in both o3 and o4 but only a scalar string, bool, double or integer in o2,
        /// so an array in o2 with four arguments throws ArgumentException.
        /// </summary>
        public PropFeature setIndex([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4)
        {
            if (o1 is string && o2 is string && (o3 is System.Int32 || o3 is System.Int16) && o4 is System.Reflection.Missing)
            {
                var tmp1 = ((VelteLix.PropFeature)(r)).setIndex((string)o1, (string)o2, System.Convert.ToInt32(o3));
                PropFeature tmp2 = new PropFeatureImpl(tmp1);
                return tmp2;
            }
            else if (o1 is string && o2 is string[] && (o3 is System.Int32 || o3 is System.Int16) && o4 is System.Reflection.Missing)
            {
                var tmp1 = ((VelteLix.PropFeature)(r)).setIndex((string)o1, (string[])o2, System.Convert.ToInt32(o3));
                PropFeature tmp2 = new PropFeatureImpl(tmp1);
                return tmp2;
            }
            else if (o1 is string && o2 is bool && (o3 is System.Int32 || o3 is System.Int16) && o4 is System.Reflection.Missing)
            {
                var tmp1 = ((VelteLix.PropFeature)(r)).setIndex((string)o1, (bool)o2, System.Convert.ToInt32(o3));
                PropFeature tmp2 = new PropFeatureImpl(tmp1);
                return tmp2;
            }
            else if (o1 is string && o2 is bool[] && (o3 is System.Int32 || o3 is System.Int16) && o4 is System.Reflection.Missing)
            {
                var tmp1 = ((VelteLix.PropFeature)(r)).setIndex((string)o1, (bool[])o2, System.Convert.ToInt32(o3));
                PropFeature tmp2 = new PropFeatureImpl(tmp1);
                return tmp2;
            }
            else if (o1 is string && o2 is double && (o3 is System.Int32 || o3 is System.Int16) && o4 is System.Reflection.Missing)
            {
                var tmp1 = ((VelteLix.PropFeature)(r)).setIndex((string)o1, (double)o2, System.Convert.ToInt32(o3));
                PropFeature tmp2 = new PropFeatureImpl(tmp1);
                return tmp2;
            }
            else if (o1 is string && o2 is double[] && (o3 is System.Int32 || o3 is System.Int16) && o4 is System.Reflection.Missing)
            {
                var tmp1 = ((VelteLix.PropFeature)(r)).setIndex((string)o1, (double[])o2, System.Convert.ToInt32(o3));
                PropFeature tmp2 = new PropFeatureImpl(tmp1);
                return tmp2;
            }
            else if (o1 is string && (o2 is System.Int32 || o2 is System.Int16) && (o3 is System.Int32 || o3 is System.Int16) && o4 is System.Reflection.Missing)
            {
                // Both o2 and o3 are converted with Convert.ToInt32 and passed in that order. For
                // example, setIndex("p", 5, 0) forwards ("p", 5, 0).
                var tmp1 = ((VelteLix.PropFeature)(r)).setIndex((string)o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3));
                PropFeature tmp2 = new PropFeatureImpl(tmp1);
                return tmp2;
            }
            else if (o1 is string && o2 is int[] && (o3 is System.Int32 || o3 is System.Int16) && o4 is System.Reflection.Missing)
            {
                var tmp1 = ((VelteLix.PropFeature)(r)).setIndex((string)o1, (int[])o2, System.Convert.ToInt32(o3));
                PropFeature tmp2 = new PropFeatureImpl(tmp1);
                return tmp2;
            }
            else if (o1 is string && o2 is string && (o3 is System.Int32 || o3 is System.Int16) && (o4 is System.Int32 || o4 is System.Int16))
            {
                // The four-argument forms begin here. Each needs integers in o3 and o4, and both
                // are widened with Convert.ToInt32.
                var tmp1 = ((VelteLix.PropFeature)(r)).setIndex((string)o1, (string)o2, System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
                PropFeature tmp2 = new PropFeatureImpl(tmp1);
                return tmp2;
            }
            else if (o1 is string && o2 is bool && (o3 is System.Int32 || o3 is System.Int16) && (o4 is System.Int32 || o4 is System.Int16))
            {
                var tmp1 = ((VelteLix.PropFeature)(r)).setIndex((string)o1, (bool)o2, System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
                PropFeature tmp2 = new PropFeatureImpl(tmp1);
                return tmp2;
            }
            else if (o1 is string && o2 is double && (o3 is System.Int32 || o3 is System.Int16) && (o4 is System.Int32 || o4 is System.Int16))
            {
                var tmp1 = ((VelteLix.PropFeature)(r)).setIndex((string)o1, (double)o2, System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
                PropFeature tmp2 = new PropFeatureImpl(tmp1);
                return tmp2;
            }
            else if (o1 is string && (o2 is System.Int32 || o2 is System.Int16) && (o3 is System.Int32 || o3 is System.Int16) && (o4 is System.Int32 || o4 is System.Int16))
            {
                // Here all three trailing arguments are integers. For example, setIndex("p", 5, 1,
                // 2) forwards ("p", 5, 1, 2) after each is converted with Convert.ToInt32.
                var tmp1 = ((VelteLix.PropFeature)(r)).setIndex((string)o1, System.Convert.ToInt32(o2), System.Convert.ToInt32(o3), System.Convert.ToInt32(o4));
                PropFeature tmp2 = new PropFeatureImpl(tmp1);
                return tmp2;
            }
            else throw new System.ArgumentException("Invalid argument type for function: SelectionFeature.setIndex");
        }

    }
}
