namespace VelteLix.Engine
{
    using VelteLix;
    using global::Rennetor.CommunicationUtil;
    using System;
    using System.IO;

    public class PrimitiveDataTypeSerializer : DataTypeSerializer
    {
        /// <summary>
        /// This tag only belongs to this serializer and is chosen far above the shared VALUE_ codes
        /// so it does not clash with them. Only Serialize knows it; Deserialize rejects it.
        /// </summary>
        public const int PRIMITIVE_MODEL_ENTITY = 1000;

        /// <summary>
        /// objects holds pairs: an int type code, then its value, for example {0, "a", 3, true}. An
        /// odd length makes the last objects[i + 1] throw. The count written is the number of
        /// pairs.
        /// </summary>
        public static byte[] Serialize(object[] objects)
        {
            MemoryStream mem = new MemoryStream();
            mem.WriteByte(DATA_TYPE_PRIMARY_ARRAY);
            writeInt(mem, objects.Length / 2);
            for (int i = 0; i < objects.Length; i += 2)
            {
                mem.WriteByte(DATA_TYPE_PRIMARY);
                // The code must be a boxed int; any other numeric type fails the unboxing cast.
                writeInt(mem, (int)objects[i]);
                // A null value is written as a void marker and no payload, whatever its type code.
                if (objects[i + 1] == null)
                {
                    mem.WriteByte(DATA_TYPE_VOID);
                }
                else
                {
                    mem.WriteByte(DATA_TYPE_NON_VOID);
                    // Each value must be the exact type its code names, or the cast throws. A code
                    // that is not listed throws only when its value is non-null.
                    switch ((int)objects[i])
                    {
                        case VALUE_STRING:
                            writeString(mem, (string)objects[i + 1]);
                            break;
                        case VALUE_STRING_ARRAY:
                            writeStringArray(mem, (string[])objects[i + 1]);
                            break;
                        case VALUE_STRING_MATRIX:
                            writeStringMatrix(mem, (string[][])objects[i + 1]);
                            break;
                        case VALUE_BOOLEAN:
                            mem.WriteByte((bool)objects[i + 1] ? DATA_TYPE_BOOLEAN_TRUE : DATA_TYPE_BOOLEAN_FALSE);
                            break;
                        case VALUE_BOOLEAN_ARRAY:
                            writeBooleanArray(mem, (bool[])objects[i + 1]);
                            break;
                        case VALUE_BOOLEAN_MATRIX:
                            writeBooleanMatrix(mem, (bool[][])objects[i + 1]);
                            break;
                        case VALUE_INT:
                            writeInt(mem, (int)objects[i + 1]);
                            break;
                        case VALUE_INT_ARRAY:
                            writeIntArray(mem, (int[])objects[i + 1]);
                            break;
                        case VALUE_INT_MATRIX:
                            writeIntMatrix(mem, (int[][])objects[i + 1]);
                            break;
                        case VALUE_INT_3D_ARRAY:
                            writeInt3DArray(mem, (int[][][])objects[i + 1]);
                            break;
                        case VALUE_INT_4D_ARRAY:
                            writeInt4DArray(mem, (int[][][][])objects[i + 1]);
                            break;
                        case VALUE_BYTE_ARRAY:
                            writeByteArray(mem, (byte[])objects[i + 1]);
                            break;
                        case VALUE_LONG:
                            writeLong(mem, (long)objects[i + 1]);
                            break;
                        case VALUE_DOUBLE:
                            writeDouble(mem, (double)objects[i + 1]);
                            break;
                        case VALUE_DOUBLE_ARRAY:
                            writeDoubleArray(mem, (double[])objects[i + 1]);
                            break;
                        case VALUE_DOUBLE_MATRIX:
                            writeDoubleMatrix(mem, (double[][])objects[i + 1]);
                            break;
                        case VALUE_DOUBLE_3D_ARRAY:
                            writeDouble3DArray(mem, (double[][][])objects[i + 1]);
                            break;
                        case VALUE_DOUBLE_4D_ARRAY:
                            writeDouble4DArray(mem, (double[][][][])objects[i + 1]);
                            break;
                        case VALUE_FLOAT_ARRAY:
                            writeFloatArray(mem, (float[])objects[i + 1]);
                            break;
                        case VALUE_FLOAT_MATRIX:
                            writeFloatMatrix(mem, (float[][])objects[i + 1]);
                            break;
                        case VALUE_CHAR:
                            writeChar(mem, (char)objects[i + 1]);
                            break;
                        case PRIMITIVE_MODEL_ENTITY:
                            writeModelEntity(mem, (PrimitiveModelEntityImpl)objects[i + 1]);
                            break;
                        default:
                            throw new Exception("Unknown data type.");
                    }
                }
            }
            return mem.ToArray();
        }

        /// <summary>
        /// Reads a single value, not the array that Serialize writes: an int type code, one marker
        /// byte that is skipped, then the payload.
        /// </summary>
        internal static object Deserialize(byte[] value)
        {
            // A lone void byte stands for a null result.
            if (value.Length == 1 && value[0] == DATA_TYPE_VOID)
            {
                return null;
            }
            MemoryStream mem = new MemoryStream(value);
            int dataType = readInt(mem);
            // This skips the void/non-void marker without checking it.
            mem.ReadByte();
            switch (dataType)
            {
                case VALUE_STRING:
                    return readString(mem);
                case VALUE_STRING_ARRAY:
                    return readStringArray(mem);
                case VALUE_STRING_MATRIX:
                    return readStringMatrix(mem);
                case VALUE_BOOLEAN:
                    return mem.ReadByte() == DATA_TYPE_BOOLEAN_TRUE;
                case VALUE_BOOLEAN_ARRAY:
                    return readBooleanArray(mem);
                case VALUE_BOOLEAN_MATRIX:
                    return readBooleanMatrix(mem);
                case VALUE_INT:
                    return readInt(mem);
                case VALUE_INT_ARRAY:
                    return readIntArray(mem);
                case VALUE_INT_MATRIX:
                    return readIntMatrix(mem);
                case VALUE_INT_3D_ARRAY:
                    return readInt3DArray(mem);
                case VALUE_INT_4D_ARRAY:
                    return readInt4DArray(mem);
                case VALUE_BYTE_ARRAY:
                    return readByteArray(mem);
                case VALUE_LONG:
                    return readLong(mem);
                case VALUE_DOUBLE:
                    return readDouble(mem);
                case VALUE_DOUBLE_ARRAY:
                    return readDoubleArray(mem);
                case VALUE_DOUBLE_MATRIX:
                    return readDoubleMatrix(mem);
                case VALUE_DOUBLE_3D_ARRAY:
                    return readDouble3DArray(mem);
                case VALUE_DOUBLE_4D_ARRAY:
                    return readDouble4DArray(mem);
                case VALUE_FLOAT_ARRAY:
                    return readFloatArray(mem);
                case VALUE_FLOAT_MATRIX:
                    return readFloatMatrix(mem);
                case VALUE_CHAR:
                    return readChar(mem);
                default:
                    throw new Exception("Unknown data type.");
            }
        }

        /// <summary>
        /// The entity is laid out as its model id, a non-void marker, its object id and its
        /// location array. The order must match what the server reads.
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
