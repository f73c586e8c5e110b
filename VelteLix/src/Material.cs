/*
 * Material feature with info entries, property groups by name, a materialType with a chainable
 * setter, and an XDLocalSelection. Child lookup is typed as Material and MaterialList.
 */
namespace VelteLix
{
    public interface Material : PropFeature, SelectionEntity, ModelEntity, PrimitiveModelEntity, SelectionContainer, StudyContainer
    {
        //
        // VelteLix.MaterialFeature methods
        //

        InformationList info();
        Information info(string name);
        MaterialModelList propertyGroup();
        MaterialModel propertyGroup(string group);
        string materialType();
        Material materialType(string name);
        XDLocalSelection selection();
        MaterialList feature();
        Material feature(string tag);
    }
}
