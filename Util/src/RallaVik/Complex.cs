/*
 * Holds a fixed pair of doubles as a complex number and gives its parts and its modulus. It also
 * turns jagged arrays of such numbers into jagged arrays of real or imaginary parts, and ToString
 * builds a short a+bi text that leaves out zero parts.
 */
using System;
using System.Text;

namespace RallaVik
{
    /// <summary>
    /// A complex number with a real and an imaginary part.
    /// </summary>
    public class Complex
    {
        private double re;
        private double im;

        public Complex(double re, double im)
        {
            this.re = re;
            this.im = im;
        }

        public Complex(double re)
            : this(re, 0.0)
        {
        }

        public double real()
        {
            return re;
        }

        public double imag()
        {
            return im;
        }

        public double abs()
        {
            // The modulus is the square root of the sum of squares, e.g. 3+4i gives sqrt(9+16) =
            // 5.
            return Math.Sqrt(re * re + im * im);
        }

        /// <summary>
        /// Extracts the real parts of a two-dimensional array of complex numbers.
        /// </summary>
        public static double[][] real(Complex[][] complex)
        {
            // A null outer array gives an empty result and a null row gives an empty row, so the
            // result mirrors the input's shape with nulls turned into zero-length arrays.
            double[][] result = new double[complex != null ? complex.Length : 0][];
            for (int i = 0; i < result.Length; i++)
            {
                result[i] = new double[complex[i] != null ? complex[i].Length : 0];
                for (int j = 0; j < result[i].Length; j++)
                {
                    result[i][j] = complex[i][j].real();
                }
            }
            return result;
        }

        /// <summary>
        /// Extracts the imaginary parts of a two-dimensional array of complex numbers.
        /// </summary>
        public static double[][] imag(Complex[][] complex)
        {
            // Same shape rules as real(Complex[][]), reading the imaginary part instead.
            double[][] result = new double[complex != null ? complex.Length : 0][];
            for (int i = 0; i < result.Length; i++)
            {
                result[i] = new double[complex[i] != null ? complex[i].Length : 0];
                for (int j = 0; j < result[i].Length; j++)
                {
                    result[i][j] = complex[i][j].imag();
                }
            }
            return result;
        }

        public override string ToString()
        {
            if (re == 0.0 && im == 0.0)
            {
                return "0";
            }
            StringBuilder str = new StringBuilder();
            // Each nonzero part is written with the current culture's double formatting, and a
            // zero real part is left out, so 0-2i prints as "-2i".
            if (re != 0.0)
            {
                str.Append(re);
            }
            if (im != 0.0)
            {
                // The plus is written whenever a real part was written, and the sign of im follows
                // it, so 3-2i prints as "3+-2i".
                if (re != 0.0 || double.IsNaN(re))
                {
                    str.Append('+');
                }
                str.Append(im).Append('i');
            }
            return str.ToString();
        }
    }
}
