/*
 * Declares the smallest COM dual interface here: string conversion, equality, hashing, the
 * containing entity and a display string. Most other interfaces in this namespace repeat these
 * five members at their end.
 */
using System.Runtime.InteropServices;

namespace FenteVo
{
    [Guid("1e736fb9-e249-4faa-8e63-7b00557d518a"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface PrimitiveModelEntity
    {
        string ToString();

        int GetHashCode();

        bool Equals(object obj);

        PrimitiveModelEntity getContainer();

        string getDisplayString();
    }
}
