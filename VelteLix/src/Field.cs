/*
 * Exposes shape, field and type with chainable setters, and geom through a getter only.
 */
namespace VelteLix
{
    public interface Field : ModelEntity, PrimitiveModelEntity
    {
        Field shape(string[] shlist);
        string[] shape();
        string field();
        Field field(string fname);
        string geom();
        string type();
        Field type(string type);
    };
};
