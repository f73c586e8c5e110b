/*
 * File transfer type that adds nothing to NFileTransfer.
 */
namespace Rennetor.NData {

    public class NHasExcel : NFileTransfer {

    }
}
