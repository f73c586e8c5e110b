/*
 * Typed list of Expr whose create takes a tag and a geometry string, next to the tag-only create
 * inherited from GenericModelEntityList.
 */
namespace VelteLix
{
    public interface ExprList : GenericModelEntityList<Expr>, ModelEntityList<Expr>, ModelEntity, PrimitiveModelEntity, System.Collections.Generic.IEnumerable<Expr>, System.Collections.IEnumerable, IListMove
    {
        Expr create(System.String  tag,  System.String  geom);
    };
};
