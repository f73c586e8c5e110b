/*
 * Function feature contract with importData, exportData to a named file and discardData, a model
 * setter, and a list of function names. Child lookup and creation are typed as FunctionFeature.
 */
namespace VelteLix
{
    public interface FunctionFeature : PropFeature, SelectionEntity, ModelEntity, PrimitiveModelEntity, SelectionContainer
    {
        //
        // VelteLix.FunctionFeature methods
        //

        FunctionFeatureList feature();
        FunctionFeature feature(string tag);
        FunctionFeature model(string model);
        void importData();
        void exportData(string filename);
        void discardData();
        string[] functionNames();

        //
        // VelteLix.PropFeature methods
        //

        FunctionFeature create(string tag, string oper);
    }
}
