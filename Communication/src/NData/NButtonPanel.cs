/*
 * Adds no members to NContainer; it differs from it only by its type.
 */
namespace Rennetor.NData
{
    public class NButtonPanel : NContainer
    {
    }
}
