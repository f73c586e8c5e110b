/*
 * Declares a dual COM interface for element data. dofs and nodes come back as two-dimensional int
 * arrays, the local coordinates as double matrices, and the local dof names as a string array.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.Expando;
using RallaVik;

namespace FenteVo {
    [Guid("7b988718-ec44-4724-a2a7-473385d012b8")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface XmeshInfoElements {
        int[,] dofs();
        double[,] localCoords();
        double[,] localDofCoords();
        string[] localDofNames();
        int[,] nodes();
        new string ToString();
        new int GetHashCode();
        new bool Equals(object obj);
        new PrimitiveModelEntity getContainer();
        new string getDisplayString();
    }
}
