/*
 * Abstract base with no members; NErrorDialog and NRequestDialog derive from it.
 */
namespace Rennetor.NData
{
    public abstract class NDialog
    {
        protected NDialog()
        {
        }
    }
}
