/*
 * Names four lock states. NONE comes first, so default(LockType) is NONE.
 */
namespace ExcelAddIn1
{
    public enum LockType
    {
        NONE,
        SOFTLOCK,
        HARDLOCK,
        INTERNAL
    }
}
