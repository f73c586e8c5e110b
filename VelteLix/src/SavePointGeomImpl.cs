/*
 * Gives access to a save-point geom's selection and view collections. Each is reached through
 * APIEngine.RunMethod in two forms: with no arguments for the whole list, or with a tag after code
 * 0 for one entry.
 */
namespace VelteLix
{
    using VelteLix.Engine;

    public class SavePointGeomImpl : ModelEntityImpl, SavePointGeom, ModelEntity, PrimitiveModelEntity
    {
        internal SavePointGeomImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation)
        {
        }

        public SavePointSelectionList selection()
        {
            return (SavePointSelectionList) APIEngine.RunMethod(this, "selection", new object[0]);
        }

        public SavePointSelection selection(string tag)
        {
            return (SavePointSelection) APIEngine.RunMethod(this, "selection", new object[] { 0, tag });
        }

        /// <summary>
        /// The view pair mirrors the selection pair above and differs only in operation name and
        /// result types.
        /// </summary>
        public SavePointViewList view()
        {
            return (SavePointViewList) APIEngine.RunMethod(this, "view", new object[0]);
        }

        public SavePointView view(string tag)
        {
            return (SavePointView) APIEngine.RunMethod(this, "view", new object[] { 0, tag });
        }
    }
}
