/*
 * Decodes a tagged binary format into .NET values and holds an encoder for each supported type.
 * Deserialize reads a 4-byte big-endian type code and one padding byte, then hands the stream to
 * the reader for that code. Each reader consumes the layout its matching writer produces,
 * advancing the shared MemoryStream position. Nested arrays recurse: a matrix is a row count
 * followed by each row in array form, and a 3D array is a count followed by matrices. For array
 * types a length of -1 reads back as null, and each reader that allocates from a length first
 * passes it through checkLength.
 */
using System;
using System.IO;
using System.Text;

namespace Rennetor.CommunicationUtil
{
    /// <summary>
    /// This class serializes and deserializes non-basic datatypes.
    /// All integers are transmitted in network byteorder, i.e. big endian,
    /// while C# is little endian per default.
    /// </summary>
    public class DataTypeSerializer
    {
        // Types used by serialization
        public const int STRING = 0;
        public const int STRINGARRAY = 1;
        public const int STRINGMATRIX = 2;
        public const int BOOLEAN = 3;
        public const int BOOLEANARRAY = 4;
        public const int BOOLEANMATRIX = 20;
        public const int INT = 5;
        public const int INTARRAY = 6;
        public const int INTMATRIX = 7;
        public const int INTTRIARRAY = 8;
        public const int INTQUADARRAY = 9;
        public const int BYTEARRAY = 10;
        public const int LONG = 11;
        public const int DOUBLE = 12;
        public const int DOUBLEARRAY = 13;
        public const int DOUBLEMATRIX = 14;
        public const int DOUBLETRIARRAY = 15;
        public const int DOUBLEQUADARRAY = 16;
        public const int FLOATARRAY = 17;
        public const int FLOATMATRIX = 18;
        public const int CHAR = 21;

        /// <summary>
        /// Markers of the argument arrays that API calls send: a null value is a lone void byte,
        /// as in Deserialize, and a boolean is the byte 1 for true.
        /// </summary>
        public const byte DATA_TYPE_VOID = 0;
        public const byte DATA_TYPE_NON_VOID = 1;
        public const byte DATA_TYPE_BOOLEAN_FALSE = 0;
        public const byte DATA_TYPE_BOOLEAN_TRUE = 1;
        public const byte DATA_TYPE_PRIMARY = 2;
        public const byte DATA_TYPE_PRIMARY_ARRAY = 3;

        /// <summary>
        /// Deserializes a byte array into an object.
        /// </summary>
        /// <param name="value">Value to deserialize</param>
        /// <returns>Deserialized object</returns>
        public static object Deserialize(byte[] value)
        {
            // A one-byte array holding 0 is the null encoding. Any other input must start with the
            // 5-byte header read next.
            if ((value.Length == 1) && (value[0] == 0))
                return null;
            MemoryStream stream = new MemoryStream(value);
            // The code is big-endian, so DOUBLE arrives as 00 00 00 0C, followed by the padding
            // byte skipped below.
            int type = readInt(stream);
            stream.ReadByte(); // Move read header over remaining padding byte
            switch (type)
            {
                case STRING:
                    return readString(stream);
                case STRINGARRAY:
                    return readStringArray(stream);
                case STRINGMATRIX:
                    return readStringMatrix(stream);
                case BOOLEAN:
                    // Any byte other than 1 yields false, including the -1 that ReadByte returns
                    // at the end of the stream.
                    return (stream.ReadByte() == 1);
                case BOOLEANARRAY:
                    return readBooleanArray(stream);
                case BOOLEANMATRIX:
                    return readBooleanMatrix(stream);
                case INT:
                    return readInt(stream);
                case INTARRAY:
                    return readIntArray(stream);
                case INTMATRIX:
                    return readIntMatrix(stream);
                case INTTRIARRAY:
                    return readInt3DArray(stream);
                case INTQUADARRAY:
                    return readInt4DArray(stream);
                case BYTEARRAY:
                    return readByteArray(stream);
                case LONG:
                    return readLong(stream);
                case DOUBLE:
                    return readDouble(stream);
                case DOUBLEARRAY:
                    return readDoubleArray(stream);
                case DOUBLEMATRIX:
                    return readDoubleMatrix(stream);
                case DOUBLETRIARRAY:
                    return readDouble3DArray(stream);
                case DOUBLEQUADARRAY:
                    return readDouble4DArray(stream);
                case FLOATARRAY:
                    return readFloatArray(stream);
                case FLOATMATRIX:
                    return readFloatMatrix(stream);
                case CHAR:
                    return readChar(stream);
                default:
                    // No partial value is returned for a code without a case here.
                    throw new Exception("Unknown data type.");
            }
        }

        #region Basic Types (de)serialization

        protected static void writeInt(MemoryStream stream, int value)
        {

            // BitConverter gives host byte order, and reversing it yields network order on a
            // little-endian host. For example, 258 is written as 00 00 01 02.
            byte[] valB = BitConverter.GetBytes(value);
            Array.Reverse(valB);
            stream.Write(valB, 0, valB.Length);
        }

        /// <summary>
        /// Returns int, discards the first 4 byte value on stream.
        /// </summary>
        /// <param name="stream">Input stream</param>
        /// <returns>Read int</returns>
        protected static int readInt(MemoryStream stream)
        {
            byte[] valB = new byte[4];
            // The four big-endian bytes are reversed back to host order before conversion, undoing
            // writeInt, so 00 00 01 02 reads as 258.
            stream.Read(valB, 0, 4);
            Array.Reverse(valB);
            int res = BitConverter.ToInt32(valB, 0);
            return res;
        }

        protected static void writeLong(MemoryStream stream, long value)
        {
            // Same scheme as writeInt over eight bytes; readLong reverses it.
            byte[] a = BitConverter.GetBytes(value);
            Array.Reverse(a);
            stream.Write(a, 0, a.Length);
        }

        protected static long readLong(MemoryStream stream)
        {
            byte[] a = new byte[8];
            stream.Read(a, 0, 8);
            Array.Reverse(a);

            return BitConverter.ToInt64(a, 0);
        }

        protected static void writeDouble(MemoryStream stream, double value)
        {
            // The IEEE 754 bit pattern is sent big-endian, so 1.0 is written as 3F F0 00 00 00 00
            // 00 00.
            byte[] a = BitConverter.GetBytes(value);
            Array.Reverse(a);
            stream.Write(a, 0, a.Length);
        }

        protected static double readDouble(MemoryStream stream)
        {
            byte[] a = new byte[8];
            stream.Read(a, 0, 8);
            Array.Reverse(a);
            return BitConverter.ToDouble(a, 0);
        }

        protected static void writeFloat(MemoryStream stream, float value)
        {
            // Four bytes in big-endian order, mirrored by readFloat.
            byte[] a = BitConverter.GetBytes(value);
            Array.Reverse(a);
            stream.Write(a, 0, a.Length);
        }

        protected static float readFloat(MemoryStream stream)
        {
            byte[] a = new byte[4];
            stream.Read(a, 0, 4);
            Array.Reverse(a);
            return BitConverter.ToSingle(a, 0);
        }

        /// <summary>
        /// Writes length, i.e an int, of string and a bytearray consisting of
        /// UTF-8 representation of string.
        /// </summary>
        /// <param name="stream">Outputstream to write to</param>
        /// <param name="value">String to serialize</param>
        public static void writeString(MemoryStream stream, string value)
        {
            // The prefix counts UTF-8 bytes rather than characters, so "é" is written with length
            // 2. A null value makes GetBytes throw ArgumentNullException.
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(value);
            writeInt(stream, bytes.Length);
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Reads first an int describing the length of the upcoming
        /// UTF-8-encoded string, then the string itself.
        /// </summary>
        /// <param name="stream">Stream to read from</param>
        /// <returns>Deserialized string</returns>
        protected static string readString(MemoryStream stream)
        {
            int length = readInt(stream);
            // A negative length, or one longer than the bytes left, is rejected before the buffer
            // is allocated. Unlike in the array readers, -1 is not treated as null here.
            checkLength(stream, length, length);
            byte[] bytes = new byte[length];
            stream.Read(bytes, 0, length);
            return System.Text.Encoding.UTF8.GetString(bytes);
        }

        /// <summary>
        /// Writes an int describing the length of the array + a byte describing
        /// null or not before each string. Techeads do not support null directly.
        /// </summary>
        /// <param name="stream">Output stream to write to.</param>
        /// <param name="value">Strign array to serialize.</param>
        protected static void writeStringArray(MemoryStream stream, string[] value)
        {
            if (value == null)
            {
                // readStringArray turns this -1 back into null.
                writeInt(stream, -1);
                return;
            }
            writeInt(stream, value.Length); // size, null is represented by size = -1.
            foreach (string str in value)
            {
                // Each element carries its own marker, so ["a", null] becomes 00 00 00 02, 01, 00
                // 00 00 01, 61, 00.
                if (str == null)
                    stream.WriteByte(0); // null marker
                else
                {
                    stream.WriteByte(1);
                    byte[] bytes = System.Text.Encoding.UTF8.GetBytes(str);
                    
                    writeInt(stream, bytes.Length);
                    stream.Write(bytes, 0, bytes.Length);
                }
            }
        }

        protected static string[] readStringArray(MemoryStream stream)
        {
            int size = readInt(stream);
            if (size == -1)
                return null;
            // Every element takes at least its one marker byte, so the count may not exceed the
            // bytes left.
            checkLength(stream, size, size);
            string[] a = new string[size];
            for (int i = 0; i < a.Length; ++i)
            {
                // An element whose marker is anything but 1 stays null in the new array.
                if (stream.ReadByte() == 1)
                    a[i] = readString(stream);
            }
            return a;
        }

        protected static void writeStringMatrix(MemoryStream stream, string[][] value)
        {
            if (value == null)
            {
                writeInt(stream, -1);
                return;
            }

            writeInt(stream, value.Length);
            foreach (string[] valarr in value)
            {
                // A null row goes through writeStringArray and is written as its own -1.
                writeStringArray(stream, valarr);
            }
        }

        protected static string[][] readStringMatrix(MemoryStream stream)
        {
            int n = readInt(stream);
            if (n == -1)
                return null;
            // Each row needs at least its 4-byte count. The long cast keeps n * 4 from overflowing
            // int; for example, n = 600000000 gives 2400000000.
            checkLength(stream, n, (long)n * 4);
            string[][] a = new string[n][];
            for (int i = 0; i < a.Length; ++i)
            {
                a[i] = readStringArray(stream);
            }
            return a;
        }

        protected static void writeChar(MemoryStream stream, char value)
        {
            // A char is one UTF-16 code unit, sent as two big-endian bytes.
            byte[] bytes = BitConverter.GetBytes(value);
            Array.Reverse(bytes);
            stream.Write(bytes, 0, bytes.Length);
        }

        protected static char readChar(MemoryStream stream)
        {
            byte[] bytes = new byte[2];
            stream.Read(bytes, 0, 2);
            Array.Reverse(bytes);
            return BitConverter.ToChar(bytes, 0);
        }

        protected static void writeBooleanArray(MemoryStream stream, bool[] value)
        {
            if (value == null)
            {
                writeInt(stream, -1);
                return;
            }

            writeInt(stream, value.Length);
            // Eight flags fit in each byte, rounded up, so 10 values need (10 + 7) / 8 = 2 bytes.
            int numByte = (value.Length + 7) / 8;
            int k = 0;
            for (int i = 0; i < numByte; ++i)
            {
                int b = 0;
                int bit = 1;
                int hi = Math.Min(k + 8, value.Length);
                // Flag k goes into bit k mod 8, lowest bit first, so [true, false, true] packs to
                // the byte 5. Unused high bits of the last byte stay 0.
                for (; k < hi; ++k)
                {
                    if (value[k])
                        b |= bit;
                    bit <<= 1;
                }
                stream.WriteByte((byte)b);
            }
        }

        protected static void writeBooleanMatrix(MemoryStream stream, bool[][] value)
        {
            if (value == null)
            {
                writeInt(stream, -1);
                return;
            }
            writeInt(stream, value.Length);
            foreach (bool[] arr in value)
            {
                writeBooleanArray(stream, arr);
            }
        }

        protected static bool[] readBooleanArray(MemoryStream stream)
        {
            int length = readInt(stream);
            if (length == -1)
                return null;
            // The packed payload is the length divided by 8 and rounded up. The long cast keeps
            // length + 7 from overflowing near int.MaxValue.
            checkLength(stream, length, ((long)length + 7) / 8);
            bool[] a = new bool[length];
            int numByte = (length + 7) / 8;
            int k = 0;
            for (int i = 0; i < numByte; ++i)
            {
                // checkLength has already ensured enough bytes remain for every iteration, so b is
                // not -1 here.
                int b = stream.ReadByte();
                int hi = Math.Min(k + 8, length);
                // Bits are taken lowest first, reversing the packing in writeBooleanArray. hi
                // stops the last byte at the array length, so padding bits are ignored.
                for (; k < hi; ++k)
                {
                    a[k] = ((b & 1) != 0);
                    b >>= 1;
                }
            }

            return a;
        }

        protected static bool[][] readBooleanMatrix(MemoryStream stream)
        {
            int n = readInt(stream);
            if (n == -1)
                return null;
            // Each row is at least a 4-byte length, which is the bound checked here.
            checkLength(stream, n, (long)n * 4);
            bool[][] a = new bool[n][];
            for (int i = 0; i < a.Length; ++i)
            {
                a[i] = readBooleanArray(stream);
            }
            return a;
        }

        protected static void writeIntArray(MemoryStream stream, int[] value)
        {
            if (value == null)
            {
                writeInt(stream, -1);
                return;
            }
            writeInt(stream, value.Length);
            foreach (int i in value)
            {
                // Elements are plain 4-byte big-endian ints with no per-element marker, unlike
                // string arrays.
                writeInt(stream, i);
            }
        }

        protected static int[] readIntArray(MemoryStream stream)
        {
            int n = readInt(stream);
            if (n == -1)
                return null;
            // n elements take exactly n * 4 bytes.
            checkLength(stream, n, (long)n * 4);
            int[] a = new int[n];
            for (int i = 0; i < a.Length; ++i)
            {
                a[i] = readInt(stream);
            }
            return a;
        }

        protected static void writeIntMatrix(MemoryStream stream, int[][] value)
        {
            if (value == null)
            {
                writeInt(stream, -1);
                return;
            }
            writeInt(stream, value.Length);
            foreach (int[] i in value)
            {
                // A null row is passed on and written by writeIntArray as -1.
                writeIntArray(stream, i);
            }
        }

        protected static int[][] readIntMatrix(MemoryStream stream)
        {
            int n = readInt(stream);
            if (n == -1)
                return null;
            // Each row contributes at least its 4-byte count, even when the row is null or empty.
            checkLength(stream, n, (long)n * 4);
            int[][] a = new int[n][];
            for (int i = 0; i < a.Length; ++i)
            {
                a[i] = readIntArray(stream);
            }
            return a;
        }

        protected static void writeInt3DArray(MemoryStream stream, int[][][] value)
        {
            if (value == null)
            {
                writeInt(stream, -1);
                return;
            }
            writeInt(stream, value.Length);
            foreach (int[][] array in value)
            {
                // Each layer is a count followed by the next lower layer. For example, two entries
                // that each hold one empty int array serialize as 2, then 1, 0, then 1, 0.
                writeIntMatrix(stream, array);
            }
        }

        protected static int[][][] readInt3DArray(MemoryStream stream)
        {
            int n = readInt(stream);
            if (n == -1)
                return null;
            // Only the 4-byte count of each element is guaranteed, so this bound covers the outer
            // count alone. Deeper counts are checked as they are read.
            checkLength(stream, n, (long)n * 4);
            int[][][] a = new int[n][][];
            for (int i = 0; i < a.Length; ++i)
            {
                a[i] = readIntMatrix(stream);
            }
            return a;
        }

        protected static void writeInt4DArray(MemoryStream stream, int[][][][] value)
        {
            if (value == null)
            {
                writeInt(stream, -1);
                return;
            }
            writeInt(stream, value.Length);
            foreach (int[][][] array in value)
            {
                writeInt3DArray(stream, array);
            }
        }

        protected static int[][][][] readInt4DArray(MemoryStream stream)
        {
            int n = readInt(stream);
            if (n == -1)
                return null;
            // The same outer-only bound applies here; the nested readInt3DArray calls check their
            // own counts.
            checkLength(stream, n, (long)n * 4);
            int[][][][] a = new int[n][][][];
            for (int i = 0; i < a.Length; ++i)
            {
                a[i] = readInt3DArray(stream);
            }
            return a;
        }

        protected static void writeDoubleArray(MemoryStream stream, double[] value)
        {
            if (value == null)
            {
                writeInt(stream, -1);
                return;
            }
            writeInt(stream, value.Length);
            foreach (double i in value)
            {
                double v = i;
                // Each value takes 8 bytes through writeDouble.
                writeDouble(stream, v);
            }
        }

        protected static double[] readDoubleArray(MemoryStream stream)
        {
            int n = readInt(stream);
            if (n == -1)
                return null;
            // Doubles take 8 bytes each, hence the factor 8 here against 4 in the matrix readers.
            checkLength(stream, n, (long)n * 8);
            double[] a = new double[n];
            for (int i = 0; i < a.Length; ++i)
            {
                a[i] = readDouble(stream);
            }
            return a;
        }

        protected static void writeDoubleMatrix(MemoryStream stream, double[][] value)
        {
            if (value == null)
            {
                writeInt(stream, -1);
                return;
            }
            writeInt(stream, value.Length);
            foreach (double[] i in value)
            {
                writeDoubleArray(stream, i);
            }
        }

        protected static double[][] readDoubleMatrix(MemoryStream stream)
        {
            int n = readInt(stream);
            if (n == -1)
                return null;
            // The factor is 4 because it bounds the rows' counts, not their doubles.
            checkLength(stream, n, (long)n * 4);
            double[][] a = new double[n][];
            for (int i = 0; i < a.Length; ++i)
            {
                a[i] = readDoubleArray(stream);
            }
            return a;
        }

        protected static void writeDouble3DArray(MemoryStream stream, double[][][] value)
        {
            if (value == null)
            {
                writeInt(stream, -1);
                return;
            }
            writeInt(stream, value.Length);
            foreach (double[][] array in value)
            {
                // Rows nest through writeDoubleMatrix and then writeDoubleArray.
                writeDoubleMatrix(stream, array);
            }
        }

        protected static double[][][] readDouble3DArray(MemoryStream stream)
        {
            int n = readInt(stream);
            if (n == -1)
                return null;
            // Only the outer count is bounded here; readDoubleMatrix checks each inner count.
            checkLength(stream, n, (long)n * 4);
            double[][][] a = new double[n][][];
            for (int i = 0; i < a.Length; ++i)
            {
                a[i] = readDoubleMatrix(stream);
            }
            return a;
        }

        protected static void writeDouble4DArray(MemoryStream stream, double[][][][] value)
        {
            if (value == null)
            {
                writeInt(stream, -1);
                return;
            }
            writeInt(stream, value.Length);
            foreach (double[][][] darray in value)
            {
                writeDouble3DArray(stream, darray);
            }
        }

        protected static double[][][][] readDouble4DArray(MemoryStream stream)
        {
            int n = readInt(stream);
            if (n == -1)
                return null;
            // Same outer-only bound; each nested layer validates its own count as it is read.
            checkLength(stream, n, (long)n * 4);
            double[][][][] a = new double[n][][][];
            for (int i = 0; i < a.Length; ++i)
            {
                a[i] = readDouble3DArray(stream);
            }
            return a;
        }

        protected static void writeByteArray(MemoryStream stream, byte[] value)
        {
            // The array must be non-null, since its Length is read directly. The bytes follow the
            // length unchanged.
            int length = value.Length;
            writeInt(stream, length);
            stream.Write(value, 0, length);
        }

        protected static byte[] readByteArray(MemoryStream stream)
        {
            int n = readInt(stream);
            // A length of -1 is read as null, as in the other array readers.
            if (n == -1)
                return null;
            checkLength(stream, n, n);
            byte[] bytes = new byte[n];
            // checkLength guarantees that n bytes remain, so this read fills the whole buffer.
            stream.Read(bytes, 0, n);
            return bytes;
        }

        protected static void writeFloatArray(MemoryStream stream, float[] value)
        {
            if (value == null)
            {
                writeInt(stream, -1);
                return;
            }
            writeInt(stream, value.Length);
            foreach (float i in value)
            {
                float v = i;
                // Each float takes 4 bytes through writeFloat.
                writeFloat(stream, v);
            }
        }

        protected static float[] readFloatArray(MemoryStream stream)
        {
            int n = readInt(stream);
            if (n == -1)
                return null;
            // Floats take 4 bytes each, so this bound is exact.
            checkLength(stream, n, (long)n * 4);
            float[] a = new float[n];
            for (int i = 0; i < a.Length; ++i)
            {
                a[i] = readFloat(stream);
            }
            return a;
        }

        protected static void writeFloatMatrix(MemoryStream stream, float[][] value)
        {
            if (value == null)
            {
                writeInt(stream, -1);
                return;
            }
            writeInt(stream, value.Length);
            foreach (float[] i in value)
            {
                writeFloatArray(stream, i);
            }
        }

        protected static float[][] readFloatMatrix(MemoryStream stream)
        {
            int n = readInt(stream);
            if (n == -1)
                return null;
            // This bounds only the rows' 4-byte counts, not their floats.
            checkLength(stream, n, (long)n * 4);
            float[][] a = new float[n][];
            for (int i = 0; i < a.Length; ++i)
            {
                a[i] = readFloatArray(stream);
            }
            return a;
        }

        /// <summary>
        /// Verifies that a length read from the stream is non-negative and that
        /// the stream holds at least the bytes that such a value occupies.
        /// </summary>
        private static void checkLength(MemoryStream stream, int count, long requiredBytes)
        {
            // For example, a 10-byte stream at position 8 with an int array count of 1 needs 4
            // bytes but has 2, so the read throws before allocating. A count of -1 is turned into
            // null by the array readers before reaching here, but in readString it throws.
            if (count < 0 || requiredBytes > stream.Length - stream.Position)
                throw new InvalidDataException("Invalid length " + count + " in serialized data.");
        }

        #endregion

    }
}
