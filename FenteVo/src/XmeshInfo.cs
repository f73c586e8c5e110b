/*
 * Declares a dual COM interface that reports mesh data: field names with per-field dof counts, the
 * total dof count, geometries, mesh cases and types, and entry points to the dof, element and node
 * interfaces. elements, meshTypes and nodes accept omitted optional arguments.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.Expando;
using RallaVik;

namespace FenteVo {
    [Guid("5373d8f0-5df2-4273-9be7-a884ce6305ab")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface XmeshInfo {
        XmeshInfoDofs dofs();
        XmeshInfoElements elements([Optional] object o1, [Optional] object o2);
        int[] fieldNDofs();
        string[] fieldNames();
        string[] geoms();
        string[] meshCases();
        string[] meshTypes([Optional] object o1);
        int nDofs();
        XmeshInfoNodes nodes([Optional] object o1);
        new string ToString();
        new int GetHashCode();
        new bool Equals(object obj);
        new PrimitiveModelEntity getContainer();
        new string getDisplayString();
    }
}
