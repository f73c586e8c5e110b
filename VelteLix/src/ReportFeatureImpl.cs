/*
 * Forwards each report-feature operation to APIEngine.RunMethod as a name plus a flat array of
 * code-value pairs and casts the reply. The class declares no fields of its own.
 */
namespace VelteLix
{
    using VelteLix.Engine;

    public class ReportFeatureImpl : ResultBaseFeatureImpl, ReportFeature, ResultBaseFeature, PropFeature, SelectionEntity, ModelEntity, PrimitiveModelEntity, SelectionContainer
    {
        internal ReportFeatureImpl(int ModelID, int ObjectID, int[] ObjectLocation) : base(ModelID, ObjectID, ObjectLocation)
        {
        }

        public ReportFeatureList feature()
        {
            return (ReportFeatureList) APIEngine.RunMethod(this, "feature", new object[0]);
        }

        public ReportFeature feature(string tag)
        {
            return (ReportFeature) APIEngine.RunMethod(this, "feature", new object[] { 0, tag });
        }

        public void run()
        {
            // Discards whatever RunMethod returns; only exceptions carry a failure back.
            APIEngine.RunMethod(this, "run", new object[0]);
        }

        public ReportFeature create(string tag, string type)
        {
            // Sends tag then type, each after code 0, under the same create name the list class
            // uses.
            return (ReportFeature) APIEngine.RunMethod(this, "create", new object[] { 0, tag, 0, type });
        }
    }
}
