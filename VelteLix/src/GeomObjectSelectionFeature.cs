/*
 * Object selection that adds a show flag with a boolean getter and a chainable setter.
 */
namespace VelteLix
{
    public interface GeomObjectSelectionFeature : GeomObjectSelection, AbstractSelection, ModelEntity, PrimitiveModelEntity
    {
        GeomObjectSelectionFeature show(bool newShow);
        bool show();
    };
};
