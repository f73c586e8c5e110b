/*
 * Selection contract over geometry object names and entity indices. It offers init with an
 * optional dimension, set, add, remove, all and clear per object or per object array, and named to
 * bind or read a named selection tag.
 */
namespace VelteLix
{
    public interface GeomObjectSelection : AbstractSelection, ModelEntity, PrimitiveModelEntity
    {
        GeomObjectSelection init();
        GeomObjectSelection init( int dim);
        /// <summary>
        /// params string[] lets set, add and remove take any number of object names, including
        /// none.
        /// </summary>
        GeomObjectSelection set(params string[] onames);
        GeomObjectSelection add(params string[] onames);
        GeomObjectSelection remove(params string[] onames);
        GeomObjectSelection all(string oname);
        GeomObjectSelection set(string oname, int entity);
        /// <summary>
        /// The int entity plus params int[] shape forces at least one index at the call site, while
        /// the int[] overloads also accept an empty array.
        /// </summary>
        GeomObjectSelection set(string oname, int entity, params int[] entities);
        GeomObjectSelection set(string oname, int[] entities);
        GeomObjectSelection set(string [] onames,int[][] entities);
        GeomObjectSelection add(string oname, int[] entities);
        GeomObjectSelection add(string oname, int entity, params int[] entities);
        GeomObjectSelection remove(string oname, int entity, params int[] entities);
        GeomObjectSelection remove(string oname, int[] entities);
        GeomObjectSelection clear(string oname);
        GeomObjectSelection named(string selTag);
        string named();
    		 GeomObjectSelection add(string[] arg1, int[][] arg2);
		 GeomObjectSelection all(string[] arg1);
		 GeomObjectSelection clear(string[] arg1);
		 GeomObjectSelection remove(string[] arg1, int[][] arg2);
    }
}
