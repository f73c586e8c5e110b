/*
 * Event contract with condition, period and start expressions, each read as a string and set
 * through a chainable overload, plus the Init list returned by reinit.
 */
namespace VelteLix
{
    public interface Event : ModelEntity, PrimitiveModelEntity
    {
        Event condition(System.String  expr);
        System.String  condition();
        Event period(System.String  expr);
        System.String  period();
        InitList reinit();
        Init reinit(System.String  tag);
        Event start(System.String  expr);
        System.String  start();
    };
};
