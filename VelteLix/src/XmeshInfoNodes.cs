/*
 * Exposes node coordinates in two forms, DOF names, and DOF indices as an int[][].
 */
using System;

namespace VelteLix
{
    public interface XmeshInfoNodes : PrimitiveModelEntity
    {
        double[][] coords();
        
        double[][] gCoords();

        String[] dofNames();

        int[][] dofs();
    }
}
