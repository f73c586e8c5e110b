/*
 * Enumerates client kinds with explicit codes; UNKNOWN is zero and so the default.
 */
namespace Rennetor.Communication {
    public enum ClientType {
        UNKNOWN = 0,
        DESKTOP = 1,
        JAVADESKTOP = 2,
        CADDESKTOP = 3,
        LLMATLAB = 4,
        LLEXCEL = 5,
        SERVICECLIENT = 6
    }
}
