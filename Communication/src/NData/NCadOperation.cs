/*
 * Empty base type that the CAD operation data classes derive from.
 */
namespace Rennetor.NData {

    public class NCadOperation {

    }
}
