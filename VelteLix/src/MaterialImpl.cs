/*
 * Wraps a Material feature built on PropFeatureImpl. It reaches child collections (info entries,
 * property groups and sub-features), each returned whole or picked by name, plus the material type
 * string and its selection. A getter and its setter share a name and differ only in argument
 * count. Every call casts the APIEngine.RunMethod reply to the declared type.
 */
using VelteLix;
using VelteLix.Engine;
using VelteLix.PhysicsPkg;

namespace VelteLix
{
    public class MaterialImpl : PropFeatureImpl, Material
    {
        internal MaterialImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation) { }
        public InformationList info()
        {
            return (InformationList) APIEngine.RunMethod(this, "info");
        }

        public Information info(string name)
        {
            return (Information) APIEngine.RunMethod(this, "info", 0, name);
        }

        public MaterialModelList propertyGroup()
        {
            return (MaterialModelList) APIEngine.RunMethod(this, "propertyGroup");
        }

        public MaterialModel propertyGroup(string group)
        {
            return (MaterialModel) APIEngine.RunMethod(this, "propertyGroup", 0, group);
        }

        public string materialType()
        {
            return (string) APIEngine.RunMethod(this, "materialType");
        }

        /// <summary>
        /// Setting the type returns the reply as Material, while materialType() returns the type as
        /// a string.
        /// </summary>
        public Material materialType(string name)
        {
            return (Material) APIEngine.RunMethod(this, "materialType", 0, name);
        }

        public XDLocalSelection selection()
        {
            return (XDLocalSelection) APIEngine.RunMethod(this, "selection");
        }

        /// <summary>
        /// Returns the child features as a MaterialList, the list type whose create builds Material
        /// entities; feature(tag) returns one of them.
        /// </summary>
        public MaterialList feature()
        {
            return (MaterialList) APIEngine.RunMethod(this, "feature");
        }

        public Material feature(string tag)
        {
            return (Material) APIEngine.RunMethod(this, "feature", 0, tag);
        }
    }
}
