/*
 * Declares a dual COM interface returning per-dof data. Coordinates come back as two-dimensional
 * double arrays, and names, name indices, nodes, geometry numbers and solution-vector indices come
 * back as one-dimensional arrays.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.Expando;
using RallaVik;

namespace FenteVo {
    [Guid("c4d7c11f-4f57-4179-97aa-0b9667bf571c")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface XmeshInfoDofs {
        /// <summary>
        /// coords takes one optional argument, while gCoords takes none.
        /// </summary>
        double[,] coords([Optional] object o1);
        string[] dofNames();
        double[,] gCoords();
        int[] geomNums();
        int[] nameInds();
        int[] nodes();
        int[] solVectorInds();
        new string ToString();
        new int GetHashCode();
        new bool Equals(object obj);
        new PrimitiveModelEntity getContainer();
        new string getDisplayString();
    }
}
