/*
 * Declares a dual COM interface for node data: coords and gCoords as double matrices, a dof int
 * matrix and dof names. None of these four data calls take arguments.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.Expando;
using RallaVik;

namespace FenteVo {
    [Guid("757b5e18-1981-4ee2-85b7-00788c2a5758")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface XmeshInfoNodes {
        double[,] coords();
        string[] dofNames();
        int[,] dofs();
        double[,] gCoords();
        new string ToString();
        new int GetHashCode();
        new bool Equals(object obj);
        new PrimitiveModelEntity getContainer();
        new string getDisplayString();
    }
}
