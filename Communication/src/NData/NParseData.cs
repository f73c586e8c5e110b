using System;
using System.Collections.Generic;

namespace Rennetor.NData
{
    public class NParseData
    {
        public int IntValue { get; set; }

        public int[] IntArray { get; set; }

        public double DoubleValue { get; set; }

        public double[] DoubleArray { get; set; }

        public List<double[]> Double2DArray { get; set; }

        // For complex values, DoubleValue and IntValue are not
        // used, instead, the real and imaginary part is encoded
        // in the following fields 
        public double ComplexRe { get; set; }
        public double ComplexIm { get; set; }

        // Similarily for complex arrays, the RE and IM parts
        // End up here instead.
        public List<double[]> ComplexRe2DArray { get; set; }
        public List<double[]> ComplexIm2DArray { get; set; }

        /// <summary>
        /// Tells which value fields are filled, since a complex value uses the Complex fields in
        /// place of DoubleValue and IntValue.
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// The 2D lists start empty; the 1D arrays stay null.
        /// </summary>
        public NParseData()
        {
            Double2DArray = new List<double[]>();
            ComplexRe2DArray = new List<double[]>();
            ComplexIm2DArray = new List<double[]>();
        }
    }
}
