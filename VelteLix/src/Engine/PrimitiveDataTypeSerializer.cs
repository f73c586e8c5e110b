/*
 * Converts API call arguments into the byte layout sent as command attachments, and converts
 * single returned values back. Serialize takes a flat array of alternating type codes and values.
 * It writes an array header, then one tagged entry per pair, using writer helpers and type
 * constants inherited from DataTypeSerializer. Deserialize reads one value that starts with its
 * type code and a status byte. This class can write a model entity, as its model ID, object ID and
 * location, but cannot read one back.
 */
namespace VelteLix.Engine
{
    using VelteLix;
    using global::Rennetor.CommunicationUtil;
    using System;
    using System.IO;

    public class PrimitiveDataTypeSerializer : DataTypeSerializer
    {
        /// <summary>
        /// Type code for a model entity argument, added here alongside the inherited codes;
        /// Deserialize has no case for it.
        /// </summary>
        public const int PRIMITIVE_MODEL_ENTITY = 1000;

        /// <summary>
        /// objects must have even length: element 2k is a boxed int type code and element 2k+1 is
        /// its value or null. For example, {STRING, "a", INT, 5} produces a count of 2 followed by
        /// two entries.
        /// </summary>
        public static byte[] Serialize(object[] objects)
        {
            MemoryStream mem = new MemoryStream();
            // Layout: array marker and pair count, then for each pair a primary marker, the type
            // code, a void or non-void marker, and the payload.
            mem.WriteByte(DATA_TYPE_PRIMARY_ARRAY);
            // The count is of pairs, not elements, so 4 objects give 2; with an odd length the
            // loop reads past the end at i + 1 and throws.
            writeInt(mem, objects.Length / 2);
            for (int i = 0; i < objects.Length; i += 2)
            {
                mem.WriteByte(DATA_TYPE_PRIMARY);
                // Unboxing with (int) requires a boxed int; a code boxed as any other type throws
                // InvalidCastException.
                writeInt(mem, (int)objects[i]);
                // A null value is written as only its code and the void marker, with no payload,
                // whatever its type.
                if (objects[i + 1] == null)
                {
                    mem.WriteByte(DATA_TYPE_VOID);
                }
                else
                {
                    mem.WriteByte(DATA_TYPE_NON_VOID);
                    // Each case unboxes or casts the value to the exact type for its code, so a
                    // mismatched value throws InvalidCastException and the call returns nothing.
                    switch ((int)objects[i])
                    {
                        case STRING:
                            writeString(mem, (string)objects[i + 1]);
                            break;
                        case STRINGARRAY:
                            writeStringArray(mem, (string[])objects[i + 1]);
                            break;
                        case STRINGMATRIX:
                            writeStringMatrix(mem, (string[][])objects[i + 1]);
                            break;
                        case BOOLEAN:
                            // A boolean needs no separate payload; its marker byte is the value.
                            mem.WriteByte((bool)objects[i + 1] ? DATA_TYPE_BOOLEAN_TRUE : DATA_TYPE_BOOLEAN_FALSE);
                            break;
                        case BOOLEANARRAY:
                            writeBooleanArray(mem, (bool[])objects[i + 1]);
                            break;
                        case BOOLEANMATRIX:
                            writeBooleanMatrix(mem, (bool[][])objects[i + 1]);
                            break;
                        case INT:
                            writeInt(mem, (int)objects[i + 1]);
                            break;
                        case INTARRAY:
                            writeIntArray(mem, (int[])objects[i + 1]);
                            break;
                        case INTMATRIX:
                            writeIntMatrix(mem, (int[][])objects[i + 1]);
                            break;
                        case INTTRIARRAY:
                            writeInt3DArray(mem, (int[][][])objects[i + 1]);
                            break;
                        case INTQUADARRAY:
                            writeInt4DArray(mem, (int[][][][])objects[i + 1]);
                            break;
                        case BYTEARRAY:
                            writeByteArray(mem, (byte[])objects[i + 1]);
                            break;
                        case LONG:
                            writeLong(mem, (long)objects[i + 1]);
                            break;
                        case DOUBLE:
                            writeDouble(mem, (double)objects[i + 1]);
                            break;
                        case DOUBLEARRAY:
                            writeDoubleArray(mem, (double[])objects[i + 1]);
                            break;
                        case DOUBLEMATRIX:
                            writeDoubleMatrix(mem, (double[][])objects[i + 1]);
                            break;
                        case DOUBLETRIARRAY:
                            writeDouble3DArray(mem, (double[][][])objects[i + 1]);
                            break;
                        case DOUBLEQUADARRAY:
                            writeDouble4DArray(mem, (double[][][][])objects[i + 1]);
                            break;
                        case FLOATARRAY:
                            writeFloatArray(mem, (float[])objects[i + 1]);
                            break;
                        case FLOATMATRIX:
                            writeFloatMatrix(mem, (float[][])objects[i + 1]);
                            break;
                        case CHAR:
                            writeChar(mem, (char)objects[i + 1]);
                            break;
                        // An entity is written through writeModelEntity as IDs plus a location
                        // array.
                        case PRIMITIVE_MODEL_ENTITY:
                            writeModelEntity(mem, (PrimitiveModelEntityImpl)objects[i + 1]);
                            break;
                        // An unknown code fails the whole call, so no partial array is returned.
                        default:
                            throw new Exception("Unknown data type.");
                    }
                }
            }
            // ToArray returns only the bytes written, not the stream's spare buffer capacity.
            return mem.ToArray();
        }

        /// <summary>
        /// value holds one encoded result: an int type code, one status byte, then the payload, or
        /// a single void byte for null.
        /// </summary>
        internal static object Deserialize(byte[] value)
        {
            // This check must come before readInt, because a one-byte null result has no type code
            // to read.
            if (value.Length == 1 && value[0] == DATA_TYPE_VOID)
            {
                return null;
            }
            MemoryStream mem = new MemoryStream(value);
            int dataType = readInt(mem);
            // The status byte after the type code is skipped unchecked, and the payload is read
            // right after it.
            mem.ReadByte();
            switch (dataType)
            {
                case STRING:
                    return readString(mem);
                case STRINGARRAY:
                    return readStringArray(mem);
                case STRINGMATRIX:
                    return readStringMatrix(mem);
                case BOOLEAN:
                    // Any byte other than the true marker reads as false.
                    return mem.ReadByte() == DATA_TYPE_BOOLEAN_TRUE;
                case BOOLEANARRAY:
                    return readBooleanArray(mem);
                case BOOLEANMATRIX:
                    return readBooleanMatrix(mem);
                case INT:
                    return readInt(mem);
                case INTARRAY:
                    return readIntArray(mem);
                case INTMATRIX:
                    return readIntMatrix(mem);
                case INTTRIARRAY:
                    return readInt3DArray(mem);
                case INTQUADARRAY:
                    return readInt4DArray(mem);
                case BYTEARRAY:
                    return readByteArray(mem);
                case LONG:
                    return readLong(mem);
                case DOUBLE:
                    return readDouble(mem);
                case DOUBLEARRAY:
                    return readDoubleArray(mem);
                case DOUBLEMATRIX:
                    return readDoubleMatrix(mem);
                case DOUBLETRIARRAY:
                    return readDouble3DArray(mem);
                case DOUBLEQUADARRAY:
                    return readDouble4DArray(mem);
                case FLOATARRAY:
                    return readFloatArray(mem);
                case FLOATMATRIX:
                    return readFloatMatrix(mem);
                case CHAR:
                    return readChar(mem);
                // PRIMITIVE_MODEL_ENTITY lands here too, along with any code not listed.
                default:
                    throw new Exception("Unknown data type.");
            }
        }

        /// <summary>
        /// Writes the entity as model ID, a non-void marker, object ID, then the location through
        /// writeIntArray, in that fixed order.
        /// </summary>
        private static void writeModelEntity(MemoryStream stream, PrimitiveModelEntityImpl primitiveModelEntity)
        {
            writeInt(stream, primitiveModelEntity.ModelID);
            stream.WriteByte(DATA_TYPE_NON_VOID);
            writeInt(stream, primitiveModelEntity.ObjectID);
            writeIntArray(stream, primitiveModelEntity.ObjectLocation);
        }
    }
}
