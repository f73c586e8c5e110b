/*
 * List of Material entities. The create overloads send one, two or three strings (tag, type,
 * component) in that order, and move sends a tag and a new position.
 */
using VelteLix;
using VelteLix.Engine;
using VelteLix.PhysicsPkg;

namespace VelteLix
{
    public class MaterialListImpl : ModelEntityListImpl<Material>, MaterialList
    {
        internal MaterialListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
        public Material create(string tag)
        {
            return (Material) APIEngine.RunMethod(this, "create", 0, tag);
        }

        public Material create(string tag, string type)
        {
            return (Material) APIEngine.RunMethod(this, "create", 0, tag, 0, type);
        }

        public Material create(string tag, string type, string component)
        {
            return (Material) APIEngine.RunMethod(this, "create", 0, tag, 0, type, 0, component);
        }

        /// <summary>
        /// Same argument shape as IListMoveImpl.move: a string tag, then an int position, and the
        /// reply is ignored.
        /// </summary>
        public void move(string tag, int newPosition)
        {
            APIEngine.RunMethod(this, "move", 0, tag, 5, newPosition);
        }
    }
}
