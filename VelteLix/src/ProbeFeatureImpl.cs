/*
 * Wraps a probe feature so that every member forwards a named operation to APIEngine.RunMethod and
 * casts the reply to the declared interface. Parameterless calls send an empty array, and calls
 * that take a tag or name send it as one pair after code 0. The class declares no fields, so it
 * keeps no state beyond what its base holds.
 */
namespace VelteLix
{
    using VelteLix.Engine;
    using VelteLix.PhysicsPkg;

    public class ProbeFeatureImpl : PropFeatureImpl, ProbeFeature, PropFeature, SelectionEntity, ModelEntity, PrimitiveModelEntity, SelectionContainer
    {
        internal ProbeFeatureImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation)
        {
        }

        /// <summary>
        /// Both feature overloads send the same operation name; only the argument array differs,
        /// empty for the whole list and one tagged string for a single entry.
        /// </summary>
        public ProbeFeatureList feature()
        {
            return (ProbeFeatureList) APIEngine.RunMethod(this, "feature", new object[0]);
        }

        public ProbeFeature feature(string tag)
        {
            return (ProbeFeature) APIEngine.RunMethod(this, "feature", new object[] { 0, tag });
        }

        /// <summary>
        /// Returns nothing, and nothing here catches exceptions, so any failure thrown by RunMethod
        /// reaches the caller unchanged.
        /// </summary>
        public void genResult(string solution)
        {
            APIEngine.RunMethod(this, "genResult", new object[] { 0, solution });
        }

        public LocalSelection selection(string name)
        {
            return (LocalSelection) APIEngine.RunMethod(this, "selection", new object[] { 0, name });
        }

        /// <summary>
        /// If the engine replies with an object that is not a ProbeFeature, the cast throws
        /// InvalidCastException; a null reply passes through as null.
        /// </summary>
        public ProbeFeature create(string tag, string oper)
        {
            return (ProbeFeature) APIEngine.RunMethod(this, "create", new object[] { 0, tag, 0, oper });
        }

        public FeatureInfoList featureInfo()
        {
            return (FeatureInfoList) APIEngine.RunMethod(this, "featureInfo", new object[0]);
        }

        public FeatureInfo featureInfo(string tag)
        {
            return (FeatureInfo) APIEngine.RunMethod(this, "featureInfo", new object[] { 0, tag });
        }
    }
}
