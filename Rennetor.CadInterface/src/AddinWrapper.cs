/*
 * Holds the InventorInterface instance given to the constructor and exposes it read-only through
 * the Addin property.
 */
namespace Rennetor.CadInterface
{
    public class AddinWrapper
    {
        private InventorInterface _Addin;
        public AddinWrapper(InventorInterface addin)
        {
            _Addin = addin;
        }

        public InventorInterface Addin
        {
            get
            {
                return _Addin;
            }
        }
    }
}
