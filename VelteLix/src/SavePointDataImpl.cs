/*
 * Gives access to a save point's geom entries through APIEngine.RunMethod: no arguments returns
 * the whole list, and a tag after code 0 returns one entry.
 */
namespace VelteLix
{
    using VelteLix.Engine;

    public class SavePointDataImpl : ModelEntityImpl, SavePointData, ModelEntity, PrimitiveModelEntity
    {
        internal SavePointDataImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation)
        {
        }

        public SavePointGeomList geom()
        {
            return (SavePointGeomList) APIEngine.RunMethod(this, "geom", new object[0]);
        }

        public SavePointGeom geom(string tag)
        {
            return (SavePointGeom) APIEngine.RunMethod(this, "geom", new object[] { 0, tag });
        }
    }
}
