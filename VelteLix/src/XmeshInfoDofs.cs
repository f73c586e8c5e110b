/*
 * Exposes only getters for DOF data: integer arrays for geometry numbers, nodes, name indices and
 * solution-vector indices, plus coordinate matrices. coords can be chosen by an xd geometry tag.
 */
using System;

namespace VelteLix
{
    public interface XmeshInfoDofs : PrimitiveModelEntity
    {
        int[] geomNums();

        int[] nodes();

        double[][] coords();

        double[][] coords(String xdGeomTag);

        double[][] gCoords();

        String[] dofNames();

        int[] nameInds();

        int[] solVectorInds();
    }
}
