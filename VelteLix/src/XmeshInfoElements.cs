/*
 * Exposes element data as jagged arrays: local coordinates, node and DOF index rows, and local DOF
 * names with their coordinates.
 */
using System;

namespace VelteLix
{
    public interface XmeshInfoElements : PrimitiveModelEntity
    {
        double[][] localCoords();

        int[][] nodes();

        String[] localDofNames();

        double[][] localDofCoords();

        int[][] dofs();
    }
}
