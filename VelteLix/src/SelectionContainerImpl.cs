/*
 * Holds the model ID, object ID and location path that identify an engine-side object, and
 * compares instances by those values; ToString asks the engine for the text.
 */
using System;
using System.Linq;
using VelteLix.Engine;

namespace VelteLix
{
    public class SelectionContainerImpl : SelectionContainer
    {
        public int ModelID { get; private set; }
        public int ObjectID { get; private set; }
        public int[] ObjectLocation { get; private set; }

        internal SelectionContainerImpl(int ModelID, int ObjectID, int[] ObjectLocation)
        {
            this.ModelID = ModelID;
            this.ObjectID = ObjectID;
            this.ObjectLocation = ObjectLocation;
        }

        public override bool Equals(object obj)
        {
            var that = obj as SelectionContainerImpl;
            // Location arrays are compared element by element, not by reference.
            return that != null && ModelID == that.ModelID && ObjectID == that.ObjectID && ObjectLocation.SequenceEqual(that.ObjectLocation);
        }

        public override int GetHashCode()
        {
            int hash = 0;

            // ObjectLocation is left out, so values equal under Equals still share a hash; e.g.
            // ModelID 2, ObjectID 5 gives 16382 ^ 5 = 16379.
            hash = hash ^ (ModelID * 8191);
            hash = hash ^ (ObjectID);

            return hash;
        }

        public override string ToString()
        {
            // The text comes from running "toString" in the engine on the object these IDs
            // identify.
            return (string)APIEngine.RunMethod(this, "toString");
        }
    }
}
