/*
 * Exposes a list of Physics entities whose operations run through the engine: each method packs
 * its arguments into a flat object array, passes it with an operation name to APIEngine.RunMethod,
 * and casts the reply to the declared type.
 */
namespace VelteLix
{
    using VelteLix.Engine;
    using VelteLix.PhysicsPkg;

    public class PhysicsListImpl : ModelEntityListImpl<Physics>, PhysicsList, ModelEntityList<Physics>, ModelEntity, PrimitiveModelEntity, IListMove
    {
        /// <summary>
        /// Internal, so only code in this assembly creates instances; the three identifiers pass
        /// unchanged to the base list.
        /// </summary>
        internal PhysicsListImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation)
        {
        }

        /// <summary>
        /// The four create overloads share one operation name and differ only in trailing pairs;
        /// each value follows an integer code that matches its C# type here, 0 for string, 1 for
        /// string[] and 2 for string[][].
        /// </summary>
        public Physics create(string tag, string physIntID)
        {
            return (Physics) APIEngine.RunMethod(this, "create", new object[] { 0, tag, 0, physIntID });
        }

        public Physics create(string tag, string physIntID, string geom)
        {
            return (Physics) APIEngine.RunMethod(this, "create", new object[] { 0, tag, 0, physIntID, 0, geom });
        }

        public Physics create(string tag, string physIntID, string geom, string[] defaultFieldNames)
        {
            return (Physics) APIEngine.RunMethod(this, "create", new object[] { 0, tag, 0, physIntID, 0, geom, 1, defaultFieldNames });
        }

        public Physics create(string tag, string physIntID, string geom, string[][] defaultFieldNames)
        {
            return (Physics) APIEngine.RunMethod(this, "create", new object[] { 0, tag, 0, physIntID, 0, geom, 2, defaultFieldNames });
        }

        public void move(string tag, int newPosition)
        {
            // The position goes after code 5, the code every int argument in these files uses.
            APIEngine.RunMethod(this, "move", new object[] { 0, tag, 5, newPosition });
        }
    }
}
