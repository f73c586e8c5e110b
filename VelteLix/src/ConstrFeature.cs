/*
 * Feature that is both a parameter and a selection entity; its selection accessors return
 * XDLocalSelection, with an overload that picks one by name.
 */
namespace VelteLix
{
    public interface ConstrFeature : ParameterEntity, SelectionEntity, ModelEntity, PrimitiveModelEntity, SelectionContainer, ParameterContainer, StudyContainer
    {
        //
        // VelteLix.ConstrFeature methods
        //

        XDLocalSelection selection();
        XDLocalSelection selection(System.String  name);
    };
};
