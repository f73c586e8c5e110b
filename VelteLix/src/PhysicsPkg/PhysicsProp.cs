/*
 * Declares a store of named properties. Typed getters read a property by name, and the set and
 * setIndex overloads write strings, numbers, booleans and their arrays or matrices, either whole
 * or at one or two positions. Every writer returns PhysicsProp, so calls can chain. Many set
 * overloads carry new, so through this interface they return PhysicsProp rather than the type of
 * any inherited member with the same signature.
 */
using System;

namespace VelteLix.PhysicsPkg
{
    public interface PhysicsProp : ModelEntity, ParameterContainer
    {
        string getString(string pname);

        string[] getStringArray(String pname);

        String[][] getDblStringArray(String pname);

        String[][] getStringMatrix(String pname);

        double[] getDoubleArray(String name);

        double[][] getDoubleMatrix(String name);

        PhysicsProp set(string pname, string value);

        new PhysicsProp set(string pname, double value);

        new PhysicsProp set(string pname, int value);

        PhysicsProp set(string pname, string[] value);

        new PhysicsProp set(string pname, double[] value);

        new PhysicsProp set(string pname, int[] value);

        PhysicsProp set(string pname, String[][] value);

        new PhysicsProp set(String pname, double[][] value);

        new PhysicsProp set(String pname, int[][] value);

        /// <summary>
        /// Both set with a position and setIndex address one element, but the argument order
        /// differs: set("p", 2, "x") puts the position before the value, and setIndex("p", "x", 2)
        /// puts it after.
        /// </summary>
        PhysicsProp set(String pname, int pos, String value);

        new PhysicsProp set(String pname, int pos, double value);

        new PhysicsProp set(String pname, int pos, int value);

        PhysicsProp set(String pname, int pos, String[] value);

        new PhysicsProp set(String pname, int pos, double[] value);

        new PhysicsProp set(String pname, int pos, int[] value);

        /// <summary>
        /// The two-position forms address a single element of a two-level value, for example
        /// set("m", 0, 1, 3.5). The setIndex equivalent is setIndex("m", 3.5, 0, 1).
        /// </summary>
        new PhysicsProp set(String pname, int pos1, int pos2, String value);

        new PhysicsProp set(String pname, int pos1, int pos2, double value);

        new PhysicsProp set(String pname, int pos1, int pos2, int value);

        PhysicsProp setIndex(String name, String value, int index);

        PhysicsProp setIndex(String name, String value, int firstIndex, int secondIndex);

        PhysicsProp setIndex(String name, String[] value, int index);

        PhysicsProp setIndex(String name, double value, int index);

        PhysicsProp setIndex(String name, double value, int firstIndex, int secondIndex);

        PhysicsProp setIndex(String name, double[] value, int index);

        PhysicsProp setIndex(String name, int value, int index);

        PhysicsProp setIndex(String name, int value, int firstIndex, int secondIndex);

        PhysicsProp setIndex(String name, int[] value, int index);

        /// <summary>
        /// These query methods let a caller check a property's value type, its existence and its
        /// allowed values before calling set.
        /// </summary>
        String getValueType(String name);

        bool hasProperty(String name);

        String[] properties();

        String[] getAllowedPropertyValues(String name);

        new PhysicsProp set(String name, bool value);

        PhysicsProp setIndex(String name, bool value, int index);

        bool getBoolean(String name);
    }
}
