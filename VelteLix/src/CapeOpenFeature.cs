/*
 * Redeclares members from FunctionFeature and PropFeature with CapeOpenFeature return types.
 * Lookup, creation and storePersistenceData results can then be used without casting back to the
 * base interfaces.
 */
namespace VelteLix
{
    public interface CapeOpenFeature : FunctionFeature, PropFeature, SelectionEntity, ModelEntity, PrimitiveModelEntity, SelectionContainer
    {
        //
        // VelteLix.CapeOpenFeature methods
        //
        CapeOpenFeatureList feature();
        CapeOpenFeature feature(string tag);

        //
        // VelteLix.FunctionFeature methods
        //

        CapeOpenFeature storePersistenceData();

        //
        // VelteLix.PropFeature methods
        //

        CapeOpenFeature create(string tag, string oper);
    }
}
