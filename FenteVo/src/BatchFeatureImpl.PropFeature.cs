/*
 * Exposes property access on the batch feature by casting the wrapped r to VelteLix.PropFeature
 * and forwarding each call. Single values and one-dimensional arrays pass through as they are.
 * Matrix getters run the result through ConvertUtils.ja2a to give the declared rectangular array,
 * and set runs rectangular arrays through ConvertUtils.a2ja before forwarding. Methods with
 * [Optional] object parameters pick an underlying overload from the runtime types of their
 * arguments, treat omitted arguments as System.Reflection.Missing, and throw ArgumentException
 * when no combination matches. Calls that return a PropFeature are wrapped in a new
 * PropFeatureImpl.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
namespace FenteVo {
    public partial class BatchFeatureImpl : BatchFeature {
        public string[] getAllowedPropertyValues(string name){
            return ((VelteLix.PropFeature)r).getAllowedPropertyValues(name);
        }
        public bool getBoolean(string name){
            return ((VelteLix.PropFeature)r).getBoolean(name);
        }
        public bool[] getBooleanArray(string name){
            return ((VelteLix.PropFeature)r).getBooleanArray(name);
        }
        public bool[, ] getBooleanMatrix(string name){
            // ja2a converts the value returned by getBooleanMatrix into the bool[,] that this
            // method declares; the double, int and string matrix getters do the same for their own
            // types.
            return ConvertUtils.ja2a(((VelteLix.PropFeature)r).getBooleanMatrix(name));
        }
        public double getDouble(string name){
            return ((VelteLix.PropFeature)r).getDouble(name);
        }
        public double[] getDoubleArray(string name){
            return ((VelteLix.PropFeature)r).getDoubleArray(name);
        }
        public double[, ] getDoubleMatrix(string name){
            return ConvertUtils.ja2a(((VelteLix.PropFeature)r).getDoubleMatrix(name));
        }
        public int getEntryKeyIndex(string name, string key){
            return ((VelteLix.PropFeature)r).getEntryKeyIndex(name, key);
        }
        public string[] getEntryKeys(string name){
            return ((VelteLix.PropFeature)r).getEntryKeys(name);
        }
        public int getInt(string name){
            return ((VelteLix.PropFeature)r).getInt(name);
        }
        public int[] getIntArray(string name){
            return ((VelteLix.PropFeature)r).getIntArray(name);
        }
        public int[, ] getIntMatrix(string name){
            return ConvertUtils.ja2a(((VelteLix.PropFeature)r).getIntMatrix(name));
        }
        /// <summary>
        /// Accepted shapes are (name), (name, string), (name, int) and (name, int, int); an int
        /// argument may also be a boxed Int16, which Convert.ToInt32 widens. For example,
        /// getString("p", (short)2) takes the third branch and forwards getString("p", 2). A long,
        /// a null, or three strings match no branch and throw ArgumentException.
        /// </summary>
        public string getString([Optional]object o1, [Optional]object o2, [Optional]object o3){
            if ((o1 is string) && (o2 is Missing) && (o3 is Missing))
                return ((VelteLix.PropFeature)r).getString((string)o1);
            if ((o1 is string) && (o2 is string) && (o3 is Missing))
                return ((VelteLix.PropFeature)r).getString((string)o1, (string) o2);
            if ((o1 is string) && (o2 is int || o2 is Int16) && (o3 is Missing))
                return ((VelteLix.PropFeature)r).getString((string)o1, Convert.ToInt32(o2));
            if ((o1 is string) && (o2 is int || o2 is Int16) && (o3 is int || o3 is Int16))
                return ((VelteLix.PropFeature)r).getString((string)o1, Convert.ToInt32(o2), Convert.ToInt32(o3));
            throw new System.ArgumentException("Invalid argument type for function: " + "BatchFeature.getString");
        }
        public string[] getStringArray(string name){
            return ((VelteLix.PropFeature)r).getStringArray(name);
        }
        public string[, ] getStringMatrix(string name){
            return ConvertUtils.ja2a(((VelteLix.PropFeature)r).getStringMatrix(name));
        }
        public string getType(){
            return ((VelteLix.PropFeature)r).getType();
        }
        public string getValueType(string name){
            return ((VelteLix.PropFeature)r).getValueType(name);
        }
        public bool hasProperty(string name){
            return ((VelteLix.PropFeature)r).hasProperty(name);
        }
        public bool hasSelection(){
            return ((VelteLix.PropFeature)r).hasSelection();
        }
        /// <summary>
        /// The result is wrapped as a PropFeatureImpl, not a BatchFeatureImpl, so later calls on it
        /// go through that wrapper.
        /// </summary>
        public PropFeature move(string name, int firstIndex, int lastIndex, int newPosition){
            VelteLix.PropFeature tmp = ((VelteLix.PropFeature)r).move(name, firstIndex, lastIndex, newPosition);
            return new PropFeatureImpl(tmp);
        }
        public string[] properties(){
            return ((VelteLix.PropFeature)r).properties();
        }
        public PropFeature remove(string name, int index){
            VelteLix.PropFeature tmp = ((VelteLix.PropFeature)r).remove(name, index);
            return new PropFeatureImpl(tmp);
        }
        /// <summary>
        /// Unlike the other members here, this casts r to VelteLix.SelectionEntity rather than
        /// PropFeature.
        /// </summary>
        public LocalSelection selection(){
            VelteLix.LocalSelection tmp = ((VelteLix.SelectionEntity)r).selection();
            return new LocalSelectionImpl(tmp);
        }
        public AbstractSelection get_selection(string name){
            // Returns the named selection wrapped as an AbstractSelectionImpl; the get_ prefix
            // separates it from the no-argument selection() above.
            VelteLix.AbstractSelection tmp = ((VelteLix.PropFeature)r).selection(name);
            return new AbstractSelectionImpl(tmp);
        }
        /// <summary>
        /// The value's type picks the overload: string, bool, double and int scalars, their
        /// one-dimensional arrays, and their rectangular arrays, which are first converted with
        /// ConvertUtils.a2ja. Branches test the exact boxed type, so a boxed int never takes the
        /// double branch, and a float, long or byte matches nothing. Only the int scalar also
        /// accepts Int16; short[] is rejected. Both arguments are required, so a missing or null o1
        /// or o2 throws ArgumentException.
        /// </summary>
        public void set([Optional]object o1, [Optional]object o2){
            if ((o1 is string) && (o2 is string))
                ((VelteLix.PropFeature)r).set((string)o1, (string) o2);
            else if ((o1 is string) && (o2 is string[]))
                ((VelteLix.PropFeature)r).set((string)o1, (string[]) o2);
            else if ((o1 is string) && (o2 is string[, ]))
                ((VelteLix.PropFeature)r).set((string)o1, ConvertUtils.a2ja((string[, ]) o2));
            else if ((o1 is string) && (o2 is bool))
                ((VelteLix.PropFeature)r).set((string)o1, (bool) o2);
            else if ((o1 is string) && (o2 is bool[]))
                ((VelteLix.PropFeature)r).set((string)o1, (bool[]) o2);
            else if ((o1 is string) && (o2 is bool[, ]))
                ((VelteLix.PropFeature)r).set((string)o1, ConvertUtils.a2ja((bool[, ]) o2));
            else if ((o1 is string) && (o2 is double))
                ((VelteLix.PropFeature)r).set((string)o1, (double) o2);
            else if ((o1 is string) && (o2 is double[]))
                ((VelteLix.PropFeature)r).set((string)o1, (double[]) o2);
            else if ((o1 is string) && (o2 is double[, ]))
                ((VelteLix.PropFeature)r).set((string)o1, ConvertUtils.a2ja((double[, ]) o2));
            else if ((o1 is string) && (o2 is int || o2 is Int16))
                ((VelteLix.PropFeature)r).set((string)o1, Convert.ToInt32(o2));
            else if ((o1 is string) && (o2 is int[]))
                ((VelteLix.PropFeature)r).set((string)o1, (int[]) o2);
            else if ((o1 is string) && (o2 is int[, ]))
                ((VelteLix.PropFeature)r).set((string)o1, ConvertUtils.a2ja((int[, ]) o2));
            else
                throw new System.ArgumentException("Invalid argument type for function: " + "BatchFeature.set");
        }
        /// <summary>
        /// Takes a property name, a key and a value, and the value's boxed type chooses among the
        /// string, bool, double and int (or Int16) overloads. For example, setEntry("p", "k", 1.0)
        /// forwards to the double overload, while setEntry("p", "k", 1) forwards to the int one.
        /// Any other value type, or null, throws ArgumentException.
        /// </summary>
        public PropFeature setEntry([Optional]object o1, [Optional]object o2, [Optional]object o3){
            if ((o1 is string) && (o2 is string) && (o3 is string))
            {
                // Each branch returns a new PropFeatureImpl wrapper around the result, never this
                // BatchFeatureImpl.
                VelteLix.PropFeature tmp = ((VelteLix.PropFeature)r).setEntry((string)o1, (string) o2, (string) o3);
                return new PropFeatureImpl(tmp);
            }
            if ((o1 is string) && (o2 is string) && (o3 is bool))
            {
                VelteLix.PropFeature tmp = ((VelteLix.PropFeature)r).setEntry((string)o1, (string) o2, (bool) o3);
                return new PropFeatureImpl(tmp);
            }
            if ((o1 is string) && (o2 is string) && (o3 is double))
            {
                VelteLix.PropFeature tmp = ((VelteLix.PropFeature)r).setEntry((string)o1, (string) o2, (double) o3);
                return new PropFeatureImpl(tmp);
            }
            if ((o1 is string) && (o2 is string) && (o3 is int || o3 is Int16))
            {
                VelteLix.PropFeature tmp = ((VelteLix.PropFeature)r).setEntry((string)o1, (string) o2, Convert.ToInt32(o3));
                return new PropFeatureImpl(tmp);
            }
            throw new System.ArgumentException("Invalid argument type for function: " + "BatchFeature.setEntry");
        }
        /// <summary>
        /// Three-argument forms take a name, a value and one index, and require o4 to be omitted;
        /// they cover string, bool, double and int scalars and their one-dimensional arrays.
        /// Four-argument forms take two indices and cover scalars only, so an array together with a
        /// fourth argument throws. Every index may be int or Int16 and is widened with
        /// Convert.ToInt32.
        /// </summary>
        public PropFeature setIndex([Optional]object o1, [Optional]object o2, [Optional]object o3, [Optional]object o4){
            if ((o1 is string) && (o2 is string) && (o3 is int || o3 is Int16) && (o4 is Missing))
            {
                VelteLix.PropFeature tmp = ((VelteLix.PropFeature)r).setIndex((string)o1, (string) o2, Convert.ToInt32(o3));
                return new PropFeatureImpl(tmp);
            }
            if ((o1 is string) && (o2 is string[]) && (o3 is int || o3 is Int16) && (o4 is Missing))
            {
                VelteLix.PropFeature tmp = ((VelteLix.PropFeature)r).setIndex((string)o1, (string[]) o2, Convert.ToInt32(o3));
                return new PropFeatureImpl(tmp);
            }
            if ((o1 is string) && (o2 is bool) && (o3 is int || o3 is Int16) && (o4 is Missing))
            {
                VelteLix.PropFeature tmp = ((VelteLix.PropFeature)r).setIndex((string)o1, (bool) o2, Convert.ToInt32(o3));
                return new PropFeatureImpl(tmp);
            }
            if ((o1 is string) && (o2 is bool[]) && (o3 is int || o3 is Int16) && (o4 is Missing))
            {
                VelteLix.PropFeature tmp = ((VelteLix.PropFeature)r).setIndex((string)o1, (bool[]) o2, Convert.ToInt32(o3));
                return new PropFeatureImpl(tmp);
            }
            if ((o1 is string) && (o2 is double) && (o3 is int || o3 is Int16) && (o4 is Missing))
            {
                VelteLix.PropFeature tmp = ((VelteLix.PropFeature)r).setIndex((string)o1, (double) o2, Convert.ToInt32(o3));
                return new PropFeatureImpl(tmp);
            }
            if ((o1 is string) && (o2 is double[]) && (o3 is int || o3 is Int16) && (o4 is Missing))
            {
                VelteLix.PropFeature tmp = ((VelteLix.PropFeature)r).setIndex((string)o1, (double[]) o2, Convert.ToInt32(o3));
                return new PropFeatureImpl(tmp);
            }
            // This branch is reached only for a boxed int or Int16 value; a boxed double such as
            // 2.0 has already been taken by the double branch above.
            if ((o1 is string) && (o2 is int || o2 is Int16) && (o3 is int || o3 is Int16) && (o4 is Missing))
            {
                VelteLix.PropFeature tmp = ((VelteLix.PropFeature)r).setIndex((string)o1, Convert.ToInt32(o2), Convert.ToInt32(o3));
                return new PropFeatureImpl(tmp);
            }
            if ((o1 is string) && (o2 is int[]) && (o3 is int || o3 is Int16) && (o4 is Missing))
            {
                VelteLix.PropFeature tmp = ((VelteLix.PropFeature)r).setIndex((string)o1, (int[]) o2, Convert.ToInt32(o3));
                return new PropFeatureImpl(tmp);
            }
            // The two-index forms begin here, with o4 carrying the second index, which is passed
            // last.
            if ((o1 is string) && (o2 is string) && (o3 is int || o3 is Int16) && (o4 is int || o4 is Int16))
            {
                VelteLix.PropFeature tmp = ((VelteLix.PropFeature)r).setIndex((string)o1, (string) o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
                return new PropFeatureImpl(tmp);
            }
            if ((o1 is string) && (o2 is bool) && (o3 is int || o3 is Int16) && (o4 is int || o4 is Int16))
            {
                VelteLix.PropFeature tmp = ((VelteLix.PropFeature)r).setIndex((string)o1, (bool) o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
                return new PropFeatureImpl(tmp);
            }
            if ((o1 is string) && (o2 is double) && (o3 is int || o3 is Int16) && (o4 is int || o4 is Int16))
            {
                VelteLix.PropFeature tmp = ((VelteLix.PropFeature)r).setIndex((string)o1, (double) o2, Convert.ToInt32(o3), Convert.ToInt32(o4));
                return new PropFeatureImpl(tmp);
            }
            if ((o1 is string) && (o2 is int || o2 is Int16) && (o3 is int || o3 is Int16) && (o4 is int || o4 is Int16))
            {
                VelteLix.PropFeature tmp = ((VelteLix.PropFeature)r).setIndex((string)o1, Convert.ToInt32(o2), Convert.ToInt32(o3), Convert.ToInt32(o4));
                return new PropFeatureImpl(tmp);
            }
            // This is also reached when o1 is not a string, since every branch requires a string
            // name.
            throw new System.ArgumentException("Invalid argument type for function: " + "BatchFeature.setIndex");
        }
    }
} // end of namespace FenteVo
