/*
 * Declares a dual COM interface exposing only ToString, GetHashCode, Equals, getContainer and
 * getDisplayString.
 */
using System;
using System.Runtime.InteropServices;

namespace FenteVo {
    [Guid("b62369c5-cd51-4607-8e1a-a096c38bba68")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]    public interface SavePoint {
        string ToString();
        int GetHashCode();
        bool Equals(object obj);
        PrimitiveModelEntity getContainer();
        string getDisplayString();
    }
}
