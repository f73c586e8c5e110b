// Stand-in for the solver server (not to be had here): encodes values in the binary format that
// 001's DataTypeSerializer.Deserialize reads.
using System;
using System.IO;
using Rennetor.CommunicationUtil;

namespace RennetorServer
{
    public class ValueEncoder : DataTypeSerializer
    {
        /// <summary>
        /// A 4-byte big-endian type code, one padding byte, then the value; null is a lone zero
        /// byte.
        /// </summary>
        public static byte[] Encode(object value)
        {
            if (value == null)
                return new byte[] { 0 };
            var stream = new MemoryStream();
            Action<int> type = code => { writeInt(stream, code); stream.WriteByte(0); };
            if (value is string) { type(STRING); writeString(stream, (string)value); }
            else if (value is string[]) { type(STRINGARRAY); writeStringArray(stream, (string[])value); }
            else if (value is string[][]) { type(STRINGMATRIX); writeStringMatrix(stream, (string[][])value); }
            else if (value is bool) { type(BOOLEAN); stream.WriteByte((bool)value ? (byte)1 : (byte)0); }
            else if (value is bool[]) { type(BOOLEANARRAY); writeBooleanArray(stream, (bool[])value); }
            else if (value is int) { type(INT); writeInt(stream, (int)value); }
            else if (value is int[]) { type(INTARRAY); writeIntArray(stream, (int[])value); }
            else if (value is int[][]) { type(INTMATRIX); writeIntMatrix(stream, (int[][])value); }
            else if (value is long) { type(LONG); writeLong(stream, (long)value); }
            else if (value is double) { type(DOUBLE); writeDouble(stream, (double)value); }
            else if (value is double[]) { type(DOUBLEARRAY); writeDoubleArray(stream, (double[])value); }
            else if (value is double[][]) { type(DOUBLEMATRIX); writeDoubleMatrix(stream, (double[][])value); }
            else throw new CommandException("Cannot encode a value of type " + value.GetType().Name);
            return stream.ToArray();
        }
    }
}
