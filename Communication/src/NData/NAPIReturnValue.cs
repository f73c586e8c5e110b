using System;

namespace Rennetor.NData
{
    public class NAPIReturnValue
    {
        /// <summary>
        /// The class name of the return object.
        /// </summary>
        public string ClassName { get; set; }

        /// <summary>
        /// The model ID of the return object, can be -1 for n/a.
        /// </summary>
        public int ModelID { get; set; }

        /// <summary>
        /// The object ID of the return object, can be -1 for n/a.
        /// </summary>
        public int ObjectID { get; set; }

        /// <summary>
        /// The object location should be an array with a form like [5, 2]
        /// if we are getting an objstate{5}.matrix{2}.
        /// </summary>
        public int[] ObjectLocation { get; set; }

        /// <summary>
        /// If this is -1 the attribute there is something 'standard',
        /// but if it is a positive number the random ID specifies
        /// how to get the real attribute value with Binarys.
        /// </summary>
        public int BinaryID { get; set; }

        /// <summary>
        /// Value of the object. For simple objects (strings, floats, doubles, ints)
        /// there is no object info, only the value is sent. However, the server can imdicate
        /// that the client needs to ask for it with binaries, in which case this is set
        /// to null.
        /// </summary>
        public byte[] Value { get; set; }

        /// <summary>
        /// Store binary data in the attributes of the NAPIObject.
        /// </summary>
        public void StoreBinaryData(int ID, byte[] binaryData) {
            // Chunks with a different ID are ignored. Value is only built up for the ID this
            // object was given.
            if(BinaryID == ID) {
                // The first chunk is stored as given, not copied.
                if(Value == null) {
                    Value = binaryData;
                } else {
                    // Empty chunks are skipped so no new array is allocated for them.
                    if(binaryData.Length > 0) {
                        // Each later chunk is appended. For example, a 3-byte Value followed by a
                        // 2-byte chunk gives a new 5-byte array: old bytes at 0..2, new bytes at
                        // 3..4.
                        byte[] newArray = new byte[Value.Length +
                            binaryData.Length];
                        Array.Copy(Value, newArray,
                            Value.Length);
                        Array.Copy(binaryData, 0, newArray,
                            Value.Length, binaryData.Length);
                            Value = newArray;
                    }
                }
            }
        }

        /// <summary>
        /// The copy keeps the IDs but clears Value, so it can collect its data again from new
        /// chunks.
        /// </summary>
        public NAPIReturnValue GetCopy() {
            NAPIReturnValue c = (NAPIReturnValue) this.MemberwiseClone();
            c.Value = null;
            return c;
        }
    }
}
