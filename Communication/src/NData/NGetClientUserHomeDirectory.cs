/*
 * NFileTransfer subclass with no fields of its own.
 */
namespace Rennetor.NData
{
    public class NGetClientUserHomeDirectory : NFileTransfer
    {
        public NGetClientUserHomeDirectory()
        {

        }
    }
}
