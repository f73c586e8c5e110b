/*
 * Standalone handle that stores its own model, object and location identifiers and offers a single
 * move call that sends a tag and a new position. Equals and GetHashCode use only those stored
 * identifiers, while ToString asks the engine.
 */
using System;
using System.Linq;
using VelteLix;
using VelteLix.Engine;
using VelteLix.PhysicsPkg;

namespace VelteLix
{
    public class IListMoveImpl : IListMove
    {
        public int ModelID{get; private set;}
        public int ObjectID{get; private set;}
        public int[] ObjectLocation{get; private set;}
        internal IListMoveImpl(int ModelID, int ObjectID, int[] ObjectLocation)
        {
            this.ModelID = ModelID;
            this.ObjectID = ObjectID;
            this.ObjectLocation = ObjectLocation;
        }

        public void move(string tag, int newPosition)
        {
            APIEngine.RunMethod(this, "move", 0, tag, 5, newPosition);
        }

        public override bool Equals(object obj)
        {
            IListMoveImpl o = obj as IListMoveImpl;
            // Location arrays are compared element by element, so two handles built from separate
            // arrays with the same contents are equal.
            return o != null && ModelID == o.ModelID && ObjectID == o.ObjectID && ObjectLocation.SequenceEqual(o.ObjectLocation);
        }

        public override int GetHashCode()
        {
            // Multiplication binds tighter than XOR, so ModelID 1 and ObjectID 2 give 8191 ^ 2 =
            // 8189. ObjectLocation is left out, which still gives equal handles equal hashes.
            return 0x1fff * ModelID ^ ObjectID;
        }

        public override string ToString()
        {
            return (string) APIEngine.RunMethod(this, "toString");
        }
    }
}
