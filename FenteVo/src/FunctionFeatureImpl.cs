/*
 * Exposes a VelteLix function feature to COM clients by wrapping one VelteLix.FunctionFeature and
 * forwarding every call to it. Most members cast the wrapped object to another VelteLix interface
 * for the call: PropFeature for properties, ModelEntity for metadata, SelectionEntity or
 * PrimitiveModelEntity for the rest. Any VelteLix object that comes back is placed in a new
 * wrapper from this namespace, so a call never returns the raw library object. Methods taking
 * [Optional] object arguments choose the overload to call from the runtime types of the arguments,
 * and treat System.Reflection.Missing as an argument that was left out. Equality, hashing and text
 * all come from the wrapped object, not from the wrapper.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo
{
    // component Functions.
    //
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class FunctionFeatureImpl : FunctionFeature
    {
        /// <summary>
        /// The wrapped library object. It is set once by the constructor and never reassigned. It
        /// is not checked for null, so a null here only shows up as a NullReferenceException on the
        /// first forwarded call.
        /// </summary>
        VelteLix.FunctionFeature r;

        /// <summary>
        /// Internal, so only code in this assembly can create wrappers, such as create, model and
        /// FunctionFeatureListImpl.create. COM clients reach instances only through those calls.
        /// </summary>
        internal FunctionFeatureImpl(VelteLix.FunctionFeature r)
        {
            this.r = r;
        }

        // create(String tag, String oper)
        // since 3.4
        //
        public FunctionFeature create(String tag, String oper)
        {
            // Passes tag and oper through unchanged. The new feature is returned in its own
            // wrapper, and this wrapper keeps pointing at the original object.
            VelteLix.FunctionFeature o = r.create(tag, oper);
            FunctionFeature m = new FunctionFeatureImpl(o);
            return m;
        }

        // discardData()
        // since 4.0.0
        //
        public void discardData()
        {
            // Takes no arguments and returns nothing; whatever the wrapped object does is the
            // whole effect.
            r.discardData();
        }

        // exportData(String filename)
        // since 5.0
        //
        public void exportData(String filename)
        {
            // The filename is passed on as given, with no path or null check in this layer.
            r.exportData(filename);
        }

        // feature()
        // since 4.0.0
        //
        public FunctionFeatureList feature()
        {
            // The list is wrapped in FunctionFeatureListImpl, so the caller can reach list members
            // such as tags, size and copy on the result.
            VelteLix.FunctionFeatureList o = r.feature();
            FunctionFeatureList m = new FunctionFeatureListImpl(o);
            return m;
        }

        // feature(String tag)
        // since 4.0.0
        //
        public FunctionFeature get_feature(String tag)
        {
            // Calls the tag-taking feature overload and returns a single wrapped feature. The
            // no-argument feature() above returns the whole list instead.
            VelteLix.FunctionFeature o = r.feature(tag);
            FunctionFeature m = new FunctionFeatureImpl(o);
            return m;
        }

        // functionNames()
        // since 4.0.0
        //
        public String[] functionNames()
        {
            // The array from the wrapped object is returned directly, with no copy made here.
            string[] o = r.functionNames();
            return o;
        }

        // importData()
        // since 4.0.0
        //
        public void importData()
        {
            // Forwards with no arguments and returns nothing.
            r.importData();
        }

        // model()
        // since 5.3.0
        //
        public String get_model()
        {
            // Casts r to VelteLix.ModelEntity to reach model(), while model(String) below calls r
            // directly. If r does not implement ModelEntity, this cast throws
            // InvalidCastException.
            String o = ((VelteLix.ModelEntity)r).model();
            return o;
        }

        // model(String model)
        // since 5.3.0
        //
        public FunctionFeature model(String model)
        {
            // The result is wrapped as a FunctionFeature, so feature-level members stay usable
            // when calls are chained.
            VelteLix.FunctionFeature o = r.model(model);
            FunctionFeature m = new FunctionFeatureImpl(o);
            return m;
        }

        // getAllowedPropertyValues(String name)
        // since 5.3.0
        //
        public String[] getAllowedPropertyValues(String name)
        {
            // This and the property members that follow cast r to VelteLix.PropFeature on every
            // call, so each one throws InvalidCastException if r does not implement that
            // interface.
            string[] o = ((VelteLix.PropFeature)r).getAllowedPropertyValues(name);
            return o;
        }

        // getBoolean(String name)
        // since 5.3.0
        //
        public bool getBoolean(String name)
        {
            // The value is returned as the wrapped object gives it, with no default for an unknown
            // name here.
            bool o = ((VelteLix.PropFeature)r).getBoolean(name);
            return o;
        }

        // getBooleanArray(String name)
        // since 5.3.0
        //
        public bool[] getBooleanArray(String name)
        {
            // The array is returned as received, with no copy made.
            bool[] o = ((VelteLix.PropFeature)r).getBooleanArray(name);
            return o;
        }

        // getBooleanMatrix(String name)
        // since 5.3.0
        //
        public bool[,] getBooleanMatrix(String name)
        {
            // The wrapped object's matrix goes through ConvertUtils.ja2a to give the rectangular
            // bool[,] form that the COM signature declares. The double, int and string matrix
            // getters below do the same.
            bool[,] o = ConvertUtils.ja2a(((VelteLix.PropFeature)r).getBooleanMatrix(name));
            return o;
        }

        // getDouble(String name)
        // since 5.3.0
        //
        public double getDouble(String name)
        {
            // Same direct pass-through as getBoolean, but for a double value.
            double o = ((VelteLix.PropFeature)r).getDouble(name);
            return o;
        }

        // getDoubleArray(String name)
        // since 5.3.0
        //
        public double[] getDoubleArray(String name)
        {
            double[] o = ((VelteLix.PropFeature)r).getDoubleArray(name);
            return o;
        }

        // getDoubleMatrix(String name)
        // since 5.3.0
        //
        public double[,] getDoubleMatrix(String name)
        {
            double[,] o = ConvertUtils.ja2a(((VelteLix.PropFeature)r).getDoubleMatrix(name));
            return o;
        }

        // getEntryKeyIndex(String name, String key)
        // since 5.3.0
        //
        public int getEntryKeyIndex(String name, String key)
        {
            // Forwards the property name and entry key, and returns the index exactly as the
            // wrapped object computes it.
            int o = ((VelteLix.PropFeature)r).getEntryKeyIndex(name, key);
            return o;
        }

        // getEntryKeys(String name)
        // since 5.3.0
        //
        public String[] getEntryKeys(String name)
        {
            // The array of keys is returned as received.
            string[] o = ((VelteLix.PropFeature)r).getEntryKeys(name);
            return o;
        }

        // getInt(String name)
        // since 5.3.0
        //
        public int getInt(String name)
        {
            // The int comes back unchanged, with no conversion in this layer.
            int o = ((VelteLix.PropFeature)r).getInt(name);
            return o;
        }

        // getIntArray(String name)
        // since 5.3.0
        //
        public int[] getIntArray(String name)
        {
            int[] o = ((VelteLix.PropFeature)r).getIntArray(name);
            return o;
        }

        // getIntMatrix(String name)
        // since 5.3.0
        //
        public int[,] getIntMatrix(String name)
        {
            int[,] o = ConvertUtils.ja2a(((VelteLix.PropFeature)r).getIntMatrix(name));
            return o;
        }

        // getString(String name)
        // since 5.3.0
        // getString(String name, String attributeName)
        // getString(String name, int... index)
        // since 5.3.0
        //
        public String getString([Optional] object o1, [Optional] object o2, [Optional] object o3)
        {
            // Late-bound callers may leave out trailing arguments, which then arrive as
            // System.Reflection.Missing; the branches test for Missing to count how many were
            // given. This branch is the name-only form. Any other combination, such as a first
            // argument that is not a string, or a long or double index, matches no branch and
            // throws ArgumentException.
            if ((o1 is String) && (o2 is System.Reflection.Missing) && (o3 is System.Reflection.Missing))
            {
                String o = ((VelteLix.PropFeature)r).getString((String)o1);
                return o;
            }
            else if ((o1 is String) && (o2 is String) && (o3 is System.Reflection.Missing))
            {
                // A string second argument selects the two-string overload, kept apart from the
                // index forms by the type test.
                String o = ((VelteLix.PropFeature)r).getString((String)o1, (String)o2);
                return o;
            }
            else if ((o1 is String) && ((o2 is int) || (o2 is System.Int16)) && (o3 is System.Reflection.Missing))
            {
                // Int16 is accepted next to int because COM clients such as VBA pass their Integer
                // as a 16-bit value, and Convert.ToInt32 widens it. For example, getString("p",
                // (short)3) calls getString("p", 3).
                String o = ((VelteLix.PropFeature)r).getString((String)o1, Convert.ToInt32(o2));
                return o;
            }
            else if ((o1 is String) && ((o2 is int) || (o2 is System.Int16)) && ((o3 is int) || (o3 is System.Int16)))
            {
                // Two numeric indices select the three-argument overload, and each is widened to
                // int in the same way.
                String o = ((VelteLix.PropFeature)r).getString((String)o1, Convert.ToInt32(o2), Convert.ToInt32(o3));
                return o;
            }
            else
                throw new System.ArgumentException("Invalid argument type for function: FunctionFeature.getString");
        }

        // getStringArray(String name)
        // since 5.3.0
        //
        public String[] getStringArray(String name)
        {
            // The string array is returned unchanged.
            string[] o = ((VelteLix.PropFeature)r).getStringArray(name);
            return o;
        }

        // getStringMatrix(String name)
        // since 5.3.0
        //
        public String[,] getStringMatrix(String name)
        {
            // The string matrix is converted through ConvertUtils.ja2a, the same as the other
            // matrix getters.
            String[,] o = ConvertUtils.ja2a(((VelteLix.PropFeature)r).getStringMatrix(name));
            return o;
        }

        // getType()
        // since 5.3.0
        //
        public String getType()
        {
            // Takes no arguments; the type string comes from the wrapped object alone.
            String o = ((VelteLix.PropFeature)r).getType();
            return o;
        }

        // getValueType(String name)
        // since 5.3.0
        //
        public String getValueType(String name)
        {
            // Forwards the property name and returns the value-type string as given.
            string o = ((VelteLix.PropFeature)r).getValueType(name);
            return o;
        }

        // hasProperty(String name)
        // since 5.3.0
        //
        public bool hasProperty(String name)
        {
            // The answer comes from the wrapped object; nothing is cached here.
            bool o = ((VelteLix.PropFeature)r).hasProperty(name);
            return o;
        }

        // hasSelection()
        // since 5.3.0
        //
        public bool hasSelection()
        {
            // Takes no arguments, unlike get_selection(name), which needs a property name.
            bool o = ((VelteLix.PropFeature)r).hasSelection();
            return o;
        }

        // move(String name, int firstIndex, int lastIndex, int newPosition)
        // since 5.3.0
        //
        public PropFeature move(String name, int firstIndex, int lastIndex, int newPosition)
        {
            // All four ints are passed on unchanged. The result is wrapped as PropFeatureImpl, not
            // FunctionFeatureImpl, so a chained call sees only the property interface.
            VelteLix.PropFeature o = ((VelteLix.PropFeature)r).move(name, firstIndex, lastIndex, newPosition);
            PropFeature m = new PropFeatureImpl(o);
            return m;
        }

        // properties()
        // since 5.3.0
        //
        public String[] properties()
        {
            // The list of property names is returned as received.
            string[] o = ((VelteLix.PropFeature)r).properties();
            return o;
        }

        // remove(String name, int index)
        // since 5.3.0
        //
        public PropFeature remove(String name, int index)
        {
            // As with move, the result is handed back through the PropFeature interface.
            VelteLix.PropFeature o = ((VelteLix.PropFeature)r).remove(name, index);
            PropFeature m = new PropFeatureImpl(o);
            return m;
        }

        // selection()
        // since 4.3.0
        //
        public LocalSelection selection()
        {
            // Casts to VelteLix.SelectionEntity rather than PropFeature, and returns a
            // LocalSelectionImpl.
            VelteLix.LocalSelection o = ((VelteLix.SelectionEntity)r).selection();
            LocalSelection m = new LocalSelectionImpl(o);
            return m;
        }

        // selection(String name)
        // since 5.3.0
        //
        public AbstractSelection get_selection(String name)
        {
            // Takes a property name, uses the PropFeature cast, and returns an
            // AbstractSelectionImpl rather than a LocalSelection.
            VelteLix.AbstractSelection o = ((VelteLix.PropFeature)r).selection(name);
            AbstractSelection m = new AbstractSelectionImpl(o);
            return m;
        }

        // set(String name, String value)
        // set(String name, String[] values)
        // set(String name, String[][] matrix)
        // set(String name, boolean value)
        // set(String name, boolean[] values)
        // set(String name, boolean[][] matrix)
        // set(String name, double value)
        // set(String name, double[] values)
        // set(String name, double[][] matrix)
        // set(String name, int value)
        // set(String name, int[] values)
        // set(String name, int[][] matrix)
        // since 5.3.0
        //
        public void set([Optional] object o1, [Optional] object o2)
        {
            // The first argument must be a string. The runtime type of the second one picks the
            // overload, tested in this order: string, string[], string[,], bool, bool[], bool[,],
            // double, double[], double[,], then the int forms. The rectangular [,] arrays are
            // converted with ConvertUtils.a2ja before being passed on. Only exact boxed types
            // match, so a float or long value reaches no branch and throws ArgumentException.
            if ((o1 is String) && (o2 is String))
                ((VelteLix.PropFeature)r).set((String)o1, (String)o2);
            else if ((o1 is String) && (o2 is String[]))
                ((VelteLix.PropFeature)r).set((String)o1, (String[])o2);
            else if ((o1 is String) && (o2 is String[,]))
                ((VelteLix.PropFeature)r).set((String)o1, ConvertUtils.a2ja((String[,])o2));
            else if ((o1 is String) && (o2 is bool))
                ((VelteLix.PropFeature)r).set((String)o1, (bool)o2);
            else if ((o1 is String) && (o2 is bool[]))
                ((VelteLix.PropFeature)r).set((String)o1, (bool[])o2);
            else if ((o1 is String) && (o2 is bool[,]))
                ((VelteLix.PropFeature)r).set((String)o1, ConvertUtils.a2ja((bool[,])o2));
            else if ((o1 is String) && (o2 is double))
                ((VelteLix.PropFeature)r).set((String)o1, (double)o2);
            else if ((o1 is String) && (o2 is double[]))
                ((VelteLix.PropFeature)r).set((String)o1, (double[])o2);
            else if ((o1 is String) && (o2 is double[,]))
                ((VelteLix.PropFeature)r).set((String)o1, ConvertUtils.a2ja((double[,])o2));
            else if ((o1 is String) && (o2 is int) || (o2 is System.Int16))
                ((VelteLix.PropFeature)r).set((String)o1, Convert.ToInt32(o2));
            else if ((o1 is String) && (o2 is int[]))
                ((VelteLix.PropFeature)r).set((String)o1, (int[])o2);
            else if ((o1 is String) && (o2 is int[,]))
                ((VelteLix.PropFeature)r).set((String)o1, ConvertUtils.a2ja((int[,])o2));
            else
                throw new System.ArgumentException("Invalid argument type for function: FunctionFeature.set");
        }

        // setEntry(String name, String key, String value)
        // setEntry(String name, String key, boolean value)
        // setEntry(String name, String key, double value)
        // setEntry(String name, String key, int value)
        // since 5.3.0
        //
        public PropFeature setEntry([Optional] object o1, [Optional] object o2, [Optional] object o3)
        {
            // The first two arguments must be strings, and the type of the third picks the string,
            // bool or double overload, in that order. Each result is wrapped as a PropFeatureImpl.
            if ((o1 is String) && (o2 is String) && (o3 is String))
            {
                VelteLix.PropFeature o = ((VelteLix.PropFeature)r).setEntry((String)o1, (String)o2, (String)o3);
                PropFeature m = new PropFeatureImpl(o);
                return m;
            }
            else if ((o1 is String) && (o2 is String) && (o3 is bool))
            {
                // A boxed bool is unboxed directly; a numeric 0 or 1 does not reach this branch.
                VelteLix.PropFeature o = ((VelteLix.PropFeature)r).setEntry((String)o1, (String)o2, (bool)o3);
                PropFeature m = new PropFeatureImpl(o);
                return m;
            }
            else if ((o1 is String) && (o2 is String) && (o3 is double))
            {
                // Only a boxed double matches here, so a single-precision value from the caller
                // does not.
                VelteLix.PropFeature o = ((VelteLix.PropFeature)r).setEntry((String)o1, (String)o2, (double)o3);
                PropFeature m = new PropFeatureImpl(o);
                return m;
            }
            else if ((o1 is String) && (o2 is String) && (o3 is int) || (o3 is System.Int16))
            {
                VelteLix.PropFeature o = ((VelteLix.PropFeature)r).setEntry((String)o1, (String)o2, Convert.ToInt32(o3));
                PropFeature m = new PropFeatureImpl(o);
                return m;
            }
            else
                throw new System.ArgumentException("Invalid argument type for function: FunctionFeature.setEntry");
        }

        // setIndex(String name, String value, int index)
        // setIndex(String name, String[] value, int index)
        // setIndex(String name, boolean value, int index)
        // setIndex(String name, boolean[] value, int index)
        // setIndex(String name, double value, int index)
        // setIndex(String name, double[] value, int index)
        // setIndex(String name, int value, int index)
        // setIndex(String name, int[] value, int index)
        // setIndex(String name, String value, int index1, int index2)
        // setIndex(String name, boolean value, int index1, int index2)
        // setIndex(String name, double value, int index1, int index2)
        // setIndex(String name, int value, int index1, int index2)
        // since 5.3.0
        //
        public PropFeature setIndex([Optional] object o1, [Optional] object o2, [Optional] object o3, [Optional] object o4)
        {
            // When o4 is Missing, the three-argument forms apply, with one index. When o4 is an
            // int or Int16, the four-argument forms apply, with two indices. The type of o2 then
            // picks the value overload. For example, setIndex("x", 2.5, 1) reaches the double
            // branch at 467, and setIndex("x", 2.5, 1, 0) reaches the branch at 503. Array values
            // exist only in the one-index forms, so a string[] with two indices throws
            // ArgumentException.
            if ((o1 is String) && (o2 is String) && ((o3 is int) || (o3 is System.Int16)) && (o4 is System.Reflection.Missing))
            {
                VelteLix.PropFeature o = ((VelteLix.PropFeature)r).setIndex((String)o1, (String)o2, Convert.ToInt32(o3));
                PropFeature m = new PropFeatureImpl(o);
                return m;
            }
            else if ((o1 is String) && (o2 is String[]) && ((o3 is int) || (o3 is System.Int16)) && (o4 is System.Reflection.Missing))
            {
                // A string array value with a single index; the array is passed on without
                // conversion.
                VelteLix.PropFeature o = ((VelteLix.PropFeature)r).setIndex((String)o1, (String[])o2, Convert.ToInt32(o3));
                PropFeature m = new PropFeatureImpl(o);
                return m;
            }
            else if ((o1 is String) && (o2 is bool) && ((o3 is int) || (o3 is System.Int16)) && (o4 is System.Reflection.Missing))
            {
                VelteLix.PropFeature o = ((VelteLix.PropFeature)r).setIndex((String)o1, (bool)o2, Convert.ToInt32(o3));
                PropFeature m = new PropFeatureImpl(o);
                return m;
            }
            else if ((o1 is String) && (o2 is bool[]) && ((o3 is int) || (o3 is System.Int16)) && (o4 is System.Reflection.Missing))
            {
                VelteLix.PropFeature o = ((VelteLix.PropFeature)r).setIndex((String)o1, (bool[])o2, Convert.ToInt32(o3));
                PropFeature m = new PropFeatureImpl(o);
                return m;
            }
            else if ((o1 is String) && (o2 is double) && ((o3 is int) || (o3 is System.Int16)) && (o4 is System.Reflection.Missing))
            {
                VelteLix.PropFeature o = ((VelteLix.PropFeature)r).setIndex((String)o1, (double)o2, Convert.ToInt32(o3));
                PropFeature m = new PropFeatureImpl(o);
                return m;
            }
            else if ((o1 is String) && (o2 is double[]) && ((o3 is int) || (o3 is System.Int16)) && (o4 is System.Reflection.Missing))
            {
                VelteLix.PropFeature o = ((VelteLix.PropFeature)r).setIndex((String)o1, (double[])o2, Convert.ToInt32(o3));
                PropFeature m = new PropFeatureImpl(o);
                return m;
            }
            else if ((o1 is String) && ((o2 is int) || (o2 is System.Int16)) && ((o3 is int) || (o3 is System.Int16)) && (o4 is System.Reflection.Missing))
            {
                // Here the value itself is numeric, so both o2 and o3 are widened to int before
                // the one-index overload is called.
                VelteLix.PropFeature o = ((VelteLix.PropFeature)r).setIndex((String)o1, Convert.ToInt32(o2), Convert.ToInt32(o3));
                PropFeature m = new PropFeatureImpl(o);
                return m;
            }
            else if ((o1 is String) && (o2 is int[]) && ((o3 is int) || (o3 is System.Int16)) && (o4 is System.Reflection.Missing))
            {
                VelteLix.PropFeature o = ((VelteLix.PropFeature)r).setIndex((String)o1, (int[])o2, Convert.ToInt32(o3));
                PropFeature m = new PropFeatureImpl(o);
                return m;
            }
            else if ((o1 is String) && (o2 is String) && ((o3 is int) || (o3 is System.Int16)) && ((o4 is int) || (o4 is System.Int16)))
            {
                // Two indices follow a string value, and both are widened from int or Int16.
                VelteLix.PropFeature o = ((VelteLix.PropFeature)r).setIndex((String)o1, (String)o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
                PropFeature m = new PropFeatureImpl(o);
                return m;
            }
            else if ((o1 is String) && (o2 is bool) && ((o3 is int) || (o3 is System.Int16)) && ((o4 is int) || (o4 is System.Int16)))
            {
                VelteLix.PropFeature o = ((VelteLix.PropFeature)r).setIndex((String)o1, (bool)o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
                PropFeature m = new PropFeatureImpl(o);
                return m;
            }
            else if ((o1 is String) && (o2 is double) && ((o3 is int) || (o3 is System.Int16)) && ((o4 is int) || (o4 is System.Int16)))
            {
                VelteLix.PropFeature o = ((VelteLix.PropFeature)r).setIndex((String)o1, (double)o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
                PropFeature m = new PropFeatureImpl(o);
                return m;
            }
            else if ((o1 is String) && ((o2 is int) || (o2 is System.Int16)) && ((o3 is int) || (o3 is System.Int16)) && ((o4 is int) || (o4 is System.Int16)))
            {
                // The all-numeric form: the value and both indices are widened to int.
                VelteLix.PropFeature o = ((VelteLix.PropFeature)r).setIndex((String)o1, Convert.ToInt32(o2), Convert.ToInt32(o3), Convert.ToInt32(o4));
                PropFeature m = new PropFeatureImpl(o);
                return m;
            }
            else
                throw new System.ArgumentException("Invalid argument type for function: FunctionFeature.setIndex");
        }

        // active(boolean flag)
        // since 4.2.0
        //
        public ModelEntity active(bool flag)
        {
            // This and the other ModelEntity setters return a ModelEntityImpl, so a chained call
            // can only use ModelEntity members afterward.
            VelteLix.ModelEntity o = ((VelteLix.ModelEntity)r).active(flag);
            ModelEntity m = new ModelEntityImpl(o);
            return m;
        }

        // author()
        // since 5.0
        //
        public String get_author()
        {
            // Reads the author as a string from the wrapped ModelEntity.
            String o = ((VelteLix.ModelEntity)r).author();
            return o;
        }

        // author(String name)
        // since 5.0
        //
        public ModelEntity author(String name)
        {
            // Returns the wrapped entity, not this wrapper, so chaining works on a new wrapper
            // object.
            VelteLix.ModelEntity o = ((VelteLix.ModelEntity)r).author(name);
            ModelEntity m = new ModelEntityImpl(o);
            return m;
        }

        // comments()
        // since 4.2.0
        //
        public String get_comments()
        {
            String o = ((VelteLix.ModelEntity)r).comments();
            return o;
        }

        // comments(String comment)
        // since 4.2.0
        //
        public ModelEntity comments(String comment)
        {
            VelteLix.ModelEntity o = ((VelteLix.ModelEntity)r).comments(comment);
            ModelEntity m = new ModelEntityImpl(o);
            return m;
        }

        // dateCreated()
        // since 5.0
        //
        public String dateCreated()
        {
            // Returns a string, while timeCreated below returns the same moment as a long.
            String o = ((VelteLix.ModelEntity)r).dateCreated();
            return o;
        }

        // dateModified()
        // since 5.0
        //
        public String dateModified()
        {
            String o = ((VelteLix.ModelEntity)r).dateModified();
            return o;
        }

        // docMarker()
        // since 5.1.0
        // docMarker(String tag)
        // since 5.1.0
        //
        public String docMarker([Optional] object o1)
        {
            // Missing selects the no-argument overload, and a string selects the tagged one. Any
            // other type, such as a number, throws ArgumentException.
            if ((o1 is System.Reflection.Missing))
            {
                String o = ((VelteLix.ModelEntity)r).docMarker();
                return o;
            }
            else if ((o1 is String))
            {
                String o = ((VelteLix.ModelEntity)r).docMarker((String)o1);
                return o;
            }
            else
                throw new System.ArgumentException("Invalid argument type for function: FunctionFeature.docMarker");
        }

        // help()
        // help(String tag)
        // since 5.0
        //
        public String help([Optional] object o1)
        {
            // Dispatches exactly like docMarker, using the same test for Missing.
            if ((o1 is System.Reflection.Missing))
            {
                String o = ((VelteLix.ModelEntity)r).help();
                return o;
            }
            else if ((o1 is String))
            {
                String o = ((VelteLix.ModelEntity)r).help((String)o1);
                return o;
            }
            else
                throw new System.ArgumentException("Invalid argument type for function: FunctionFeature.help");
        }

        // icon()
        // since 5.0
        //
        public String icon()
        {
            String o = ((VelteLix.ModelEntity)r).icon();
            return o;
        }

        // isActive()
        // since 4.2.0
        //
        public bool isActive()
        {
            // Pairs with active(flag) above, which is the call that changes this state.
            bool o = ((VelteLix.ModelEntity)r).isActive();
            return o;
        }

        // label()
        // since 4.2.0
        //
        public String get_label()
        {
            String o = ((VelteLix.ModelEntity)r).label();
            return o;
        }

        // label(String label)
        // since 4.2.0
        //
        public ModelEntity label(String label)
        {
            VelteLix.ModelEntity o = ((VelteLix.ModelEntity)r).label(label);
            ModelEntity m = new ModelEntityImpl(o);
            return m;
        }

        // lastModifiedBy()
        // since 5.0
        //
        public String lastModifiedBy()
        {
            String o = ((VelteLix.ModelEntity)r).lastModifiedBy();
            return o;
        }


        // name()
        // name(String name)
        // since 5.0
        //
        public String get_name()
        {
            String o = ((VelteLix.ModelEntity)r).name();
            return o;
        }
        /// <summary>
        /// Setter counterpart of get_name; it forwards arg0 unchanged and wraps the returned
        /// entity.
        /// </summary>
        public ModelEntity name(String arg0)
        {
            VelteLix.ModelEntity o = ((VelteLix.ModelEntity)r).name(arg0);
            ModelEntity m = new ModelEntityImpl(o);
            return m;
        }

        // resetAuthor(String name)
        // since 5.1.0
        //
        public ModelEntity resetAuthor(String name)
        {
            // Takes a name and returns the wrapped ModelEntity result, in the same way as
            // author(name).
            VelteLix.ModelEntity o = ((VelteLix.ModelEntity)r).resetAuthor(name);
            ModelEntity m = new ModelEntityImpl(o);
            return m;
        }

        // scope()
        // since 4.2.0
        //
        public String scope()
        {
            String o = ((VelteLix.ModelEntity)r).scope();
            return o;
        }

        // tag()
        // tag(String tag)
        // since 4.2.0
        //
        public String get_tag()
        {
            String o = ((VelteLix.ModelEntity)r).tag();
            return o;
        }
        /// <summary>
        /// Setter for the tag. It shares the ModelEntity cast and wrapping pattern with the other
        /// metadata setters.
        /// </summary>
        public ModelEntity tag(String tag)
        {
            VelteLix.ModelEntity o = ((VelteLix.ModelEntity)r).tag(tag);
            ModelEntity m = new ModelEntityImpl(o);
            return m;
        }

        // timeCreated()
        // since 5.0
        //
        public long timeCreated()
        {
            // The long value is passed through with no unit conversion here.
            long o = ((VelteLix.ModelEntity)r).timeCreated();
            return o;
        }

        // timeModified()
        // since 5.0
        //
        public long timeModified()
        {
            long o = ((VelteLix.ModelEntity)r).timeModified();
            return o;
        }

        // version()
        // version(String version)
        // since 5.0
        //
        public String get_version()
        {
            String o = ((VelteLix.ModelEntity)r).version();
            return o;
        }
        public ModelEntity version(String version)
        {
            VelteLix.ModelEntity o = ((VelteLix.ModelEntity)r).version(version);
            ModelEntity m = new ModelEntityImpl(o);
            return m;
        }

        /// <summary>
        /// Text comes from the wrapped object, so two wrappers around the same object print the
        /// same.
        /// </summary>
        public override String ToString()
        {
            return this.r.ToString();
        }

        /// <summary>
        /// The hash is taken from r, so it stays consistent with Equals, which also compares r.
        /// </summary>
        public override int GetHashCode()
        {
            return this.r.GetHashCode();
        }

        /// <summary>
        /// Every forwarding call builds a fresh wrapper, so comparing wrappers by reference would
        /// fail. Two wrappers are therefore equal when their wrapped objects are equal.
        /// </summary>
        public override bool Equals(Object obj)
        {
            // "as" gives null for a null argument or for any other type, including a
            // FunctionFeatureListImpl, so those cases return false.
            FunctionFeatureImpl s = obj as FunctionFeatureImpl;
            if (s == null)
                return false;
            return this.r.Equals(s.r);
        }

        // getContainer()
        // since 5.0
        //
        public PrimitiveModelEntity getContainer()
        {
            // Casts to VelteLix.PrimitiveModelEntity, and returns the container inside a
            // PrimitiveModelEntityImpl.
            VelteLix.PrimitiveModelEntity o = ((VelteLix.PrimitiveModelEntity)r).getContainer();
            PrimitiveModelEntity m = new PrimitiveModelEntityImpl(o);
            return m;
        }

        // getDisplayString()
        // since 5.0
        //
        public String getDisplayString()
        {
            // The display string is taken from the PrimitiveModelEntity view of r.
            String o = ((VelteLix.PrimitiveModelEntity)r).getDisplayString();
            return o;
        }
    }
}
