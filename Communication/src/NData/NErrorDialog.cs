/*
 * Dialog message that carries a single NException.
 */
namespace Rennetor.NData
{
    public class NErrorDialog : NDialog
    {
        public NException Exception { get; set; }
    }
}
