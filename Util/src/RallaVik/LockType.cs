/*
 * Three lock levels; NONE, being first, is the default value of the enum.
 */
namespace RallaVik {
    public enum LockType {
        NONE, SOFTLOCK, HARDLOCK
    }
}
