/*
 * Carries one model value in whichever typed field applies: single ints, bools, strings and
 * doubles, flat arrays, and lists of arrays for row-by-row data. The constructor makes every array
 * and list field empty instead of null, so readers can loop over them directly. StringValue is the
 * only reference field left null.
 */
using System;
using System.Collections.Generic;

namespace Rennetor.NData {
    public class NModelData {
        public int IntegerValue { get; set; }
        public int[] IntegerArray { get; set; }
        public bool BooleanValue { get; set; }
        public bool[] BooleanArray { get; set; }
        public float[] FloatArray { get; set; }
        public String StringValue { get; set; }
        public String[] StringArray { get; set; }
        public double DoubleValue { get; set; }
        public List<String[]> DoubleStringArray { get; set; }
        public List<double[]> DoubleDoubleArray { get; set; }
        public List<int[]> DoubleIntArray { get; set; }
        public List<bool[]> DoubleBooleanArray { get; set; }
        public double[] DoubleArray { get; set; }

        public NModelData() {
            DoubleStringArray = new List<string[]>();
            DoubleDoubleArray = new List<double[]>();
            DoubleIntArray = new List<int[]>();
            DoubleBooleanArray = new List<bool[]>();
            IntegerArray = new int[0];
            BooleanArray = new bool[0];
            FloatArray = new float[0];
            StringArray = new string[0];
            DoubleArray = new double[0];
        }
    }
}
