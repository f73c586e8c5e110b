/*
 * Contract with one method that receives an NCadOperation to handle.
 */
namespace Communication.Communication {
    public interface ICadOperation {

        void HandleOperation(Rennetor.NData.NCadOperation nCadOperation);

    }
}
