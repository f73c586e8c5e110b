/*
 * Movable list of GeomSequence entries with three create overloads: a tag with an int sdim, a tag
 * with a type and sdim, or a geometry tag, a mesh tag and a file name. load and link take a tag
 * array, a file name and an array of part tags in the file.
 */
using System;
using System.Collections;

namespace VelteLix
{
    public interface GeomList : ModelEntityList<GeomSequence>, ModelEntity, PrimitiveModelEntity, System.Collections.Generic.IEnumerable<GeomSequence>, System.Collections.IEnumerable, IListMove
    {
        GeomSequence create(System.String  tag, int  sdim);
        GeomSequence create(System.String  geomTag,  System.String  meshTag,  System.String  fileName);
        /// <summary>
        /// run on the list returns void, unlike GeomSequence.run(fTag), which returns the sequence.
        /// </summary>
        void run();
        GeomSequence create(System.String  tag,  System.String  type, int  sdim);
        void load(System.String [] tags, System.String  filename, System.String [] partTagsInFile);
        void link(System.String [] tags, System.String  filename, System.String [] partTagsInFile);
    }
}
