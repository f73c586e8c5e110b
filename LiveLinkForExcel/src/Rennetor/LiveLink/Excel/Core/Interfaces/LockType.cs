/*
 * Names four lock states, with NONE at the default value zero; ILockDialogView exposes this type
 * as its LockType.
 */
namespace Rennetor.LiveLink.Excel.Core.Interfaces
{
    public enum LockType
    {
        NONE,
        SOFTLOCK,
        HARDLOCK,
        INTERNAL
    }
}
