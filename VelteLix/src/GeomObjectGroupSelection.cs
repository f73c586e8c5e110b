/*
 * Object selection with group support. Object-level set, add, remove, all and clear return this
 * type for chaining, while addGroup, setGroup and removeGroup take detail integers that group,
 * groupObject and groupEntities read back.
 */
namespace VelteLix
{
    public interface GeomObjectGroupSelection : GeomObjectSelection, AbstractSelection, ModelEntity, PrimitiveModelEntity
    {
        GeomObjectGroupSelection init();
        GeomObjectGroupSelection init( int dim);
        GeomObjectGroupSelection set(params string[] onames);
        GeomObjectGroupSelection add(params string[] onames);
        GeomObjectGroupSelection remove(params string[] onames);
        GeomObjectGroupSelection all(string oname);
        GeomObjectGroupSelection set(string oname, int entity);
        /// <summary>
        /// set(oname, entity) has no params array, so a call with exactly one entity binds to it in
        /// normal form rather than to this expanded params overload; two or more entities bind
        /// here.
        /// </summary>
        GeomObjectGroupSelection set(string oname, int entity, params int[] entities);
        GeomObjectGroupSelection set(string oname, int[] entities);
        GeomObjectGroupSelection add(string oname, int entity, params int[] entities);
        GeomObjectGroupSelection add(string oname, int[] entities);
        GeomObjectGroupSelection remove(string oname, int entity, params int[] entities);
        GeomObjectGroupSelection remove(string oname, int[] entities);
        GeomObjectGroupSelection clear(string oname);
        string[] groupNames();
        /// <summary>
        /// params on the group methods allows a call with no detail values at all.
        /// </summary>
        GeomObjectGroupSelection addGroup(params int[] details);
        GeomObjectGroupSelection setGroup(params int[] details);
        GeomObjectGroupSelection removeGroup(params int[] details);
        int[] group();
        string groupObject(int detail);
        int[] groupEntities(int detail);
        int size();
    };
};
