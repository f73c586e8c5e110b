/*
 * Holds a title and a body string, each with a getter and a chainable setter.
 */
namespace VelteLix
{
    public interface Information : ModelEntity, PrimitiveModelEntity
    {
        string title();
        string body();
        Information title(string title);
        Information body(string text);
    }
}
